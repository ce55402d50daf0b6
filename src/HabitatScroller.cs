/*
 * Sprite-based version of the caught-fish list, built on CScrollView. At start it registers itself
 * with the data handler as mFishScrollingHandler, then instantiates one button prefab per caught
 * entry, fills the prefab's Name and Length text meshes and stacks the buttons downward by a fixed
 * offset. Selection events go through the base class first and then to SelectFish, which stores
 * the tapped position and opens the description screen. The data handler calls DestroyAll after
 * sales to rebuild the rows.
 */
using UnityEngine;
public class HabitatScroller : CScrollView
{

    HabitatScreenDataHandler mHabitatDataHandler;



     public GameObject _ButtonPrefab;
       public Vector3 _InitialPositionOfButton,_DifferenceInButtonPos;

       GameObject mButtonRef;
       GameObject mNameTextRef;
       GameObject mFishLengthRef;

       MenuItemEntryAnim entry;
       MenuItemExitAnim exit;

       float mPageHeight;
       void Start()
       {
           InitScroll();
           mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
           
           mHabitatDataHandler.mFishScrollingHandler = this;
           StartCreatingUiEvent();
       }

       public override void OnSelectedEvent(GUIItem item)
       {
           
           base.OnSelectedEvent(item);
        
            SelectFish(item);
        
       }
       void StartCreatingUiEvent()
       {
        
           for (int i = 0; i < mHabitatDataHandler._CatchedFishNames.Count; i++)
           {
               CreateGuiPropsForThisFish(mHabitatDataHandler._CatchedFishNames[i], i);
           }
          
           setHeightAndWidthOfScroller(mHabitatDataHandler._CatchedFishNames.Count);
       
       
       }


       void CreateGuiPropsForThisFish(string FishName,int Fishindex)
       {
           mButtonRef =  Instantiate(_ButtonPrefab) as GameObject ;
           // The prefab must have children named Name and Length; FindChild returns null
           // otherwise, and reading .gameObject then throws.
           mNameTextRef = mButtonRef.transform.FindChild("Name").gameObject;
           mFishLengthRef = mButtonRef.transform.FindChild("Length").gameObject;

           mButtonRef.transform.parent = transform;
   
           // Row i sits i offsets below the first row.
           mButtonRef.transform.localPosition = _InitialPositionOfButton - (_DifferenceInButtonPos * Fishindex);
       

           SetEntryAndExitEndPositions(mButtonRef);

           // SelectFish matches this name, so it must stay "Fish" plus the caught-list position.
           mButtonRef.name = "Fish"+Fishindex;
           mNameTextRef.GetComponent<TextMesh>().text = mHabitatDataHandler._FishNames[mHabitatDataHandler._CatchedFishIndex[Fishindex]];
           // The weight text comes from the species index, with "Lbs" appended.
           mFishLengthRef.GetComponent<TextMesh>().text = mHabitatDataHandler._CatchedFishLength[mHabitatDataHandler._CatchedFishIndex[Fishindex]] + "Lbs";
           AddMenuItem(mButtonRef);
           // The button's manager is set after the button is added to the menu items, so taps on
           // it come back to this scroller.
           mButtonRef.GetComponent<SpriteItemButton>()._guiItemsManager = transform.GetComponent<HabitatScroller>();
       }

       public void AddMenuItem(GameObject tObj)
       {
           GameObject[] _MenuItem = transform.GetComponent<HabitatScroller>()._menuItems;
           // Each call copies every existing item into a new array one longer; unlike
           // FishScrollingHandler.AddMenuItem, no camera is set here.
           transform.GetComponent<HabitatScroller>()._menuItems = new GameObject[_MenuItem.Length + 1];
           for (int i = 0; i < _MenuItem.Length; i++)
           {
               transform.GetComponent<HabitatScroller>()._menuItems[i] = _MenuItem[i];
           }
           transform.GetComponent<HabitatScroller>()._menuItems[_MenuItem.Length] = tObj;
       }


       void SetEntryAndExitEndPositions(GameObject obj)
       {
           entry = obj.GetComponent<MenuItemEntryAnim>();
           if (entry != null)
           {
               entry._EndPos = obj.transform.localPosition;
           }
           else
           {
               Debug.LogError("Entry Script Not Found");
           }
           entry = null;
           
           exit = obj.GetComponent<MenuItemExitAnim>();
           if (exit != null)
           {
               exit._EndPos = obj.transform.localPosition;
           }
           else
           {
               Debug.LogError("Exit Script Not Found");
           }
           exit = null;
       }


       void setHeightAndWidthOfScroller(float lenghtOfList)
       {
           HabitatScroller tempScroller = transform.GetComponent<HabitatScroller>();
            // Adds one unit of height per row beyond five: 8 fish give 3, and 3 fish give -2,
            // which is clamped to 0.
            tempScroller._Bounds.height = (lenghtOfList - 5f);

           if (tempScroller._Bounds.height < 0)
           {
               tempScroller._Bounds.height = 0f;
           }
         
       }

       public void SelectFish(GUIItem item)
       {

           for (int i = 0; i < mHabitatDataHandler._CatchedFishNames.Count; i++)
           {
               // All positions are checked; an unmatched name changes nothing, but the click still
               // plays.
               if (item.name == "Fish" + i)
               {
                   mHabitatDataHandler._FishSelectedIndex = i;
                   FishDescription();
               }
           }
            GameManager._instances._SoundSFX.SetSfx("Click");

       }
       /// <summary>
       /// Rebuilds the rows from the caught list. The old children disappear only at the end of the
       /// frame; the menu items hold only the new rows.
       /// </summary>
       public void DestroyAll()
    {
       
        foreach (Transform child in transform)
        {
          Destroy(child.gameObject);
          
        }
        transform.GetComponent<HabitatScroller>()._menuItems = new GameObject[0];
        StartCreatingUiEvent();
    }

       void FishDescription()
       {
           // The selected position must lie within the caught list before the description screen
           // opens.
           if (mHabitatDataHandler._FishSelectedIndex < mHabitatDataHandler._CatchedFishIndex.Count)
           {
               mHabitatDataHandler.LoadFishDescription();
           }
       }
}
