/*
 * Builds a scrollable list of caught fish under a Scrolling component. For each caught entry it
 * creates a button, a name label and a length label, stacks them downward by fixed offsets,
 * records those positions as the end points of their entry and exit animations, and appends the
 * button to the scroller's menu items. Tapping a button named "Fish" plus an index stores that
 * index as the selected fish and asks the data handler to open the description screen. DestroyAll
 * rebuilds the whole list from the data handler's current lists.
 */
using UnityEngine;

public class FishScrollingHandler : MonoBehaviour {



       HabitatScreenDataHandler mHabitatDataHandler;

       public GUIItemButton[] _SlotButtons;
       public GUIText[] _FishNames;
       public GUIText[] _FishLengths;

       public GameObject _ButtonPrefab,_NameText,_FishLenghtText;
       public Vector3 _InitialPositionOfButton,_DifferenceInButtonPos;

       /// <summary>
       /// Scratch references reused by each CreateGuiPropsForThisFish call; they hold only the last
       /// row built.
       /// </summary>
       GameObject mButtonRef;
       GameObject mNameTextRef;
       GameObject mFishLengthRef;

       public Vector3 _InitialPositionOfNamerText, _DifferenceInNamePos;
       public Vector3 _InitialPositionOfLengthrText, _DifferenceInLengthPos;

       MenuItemEntryAnim entry;
       MenuItemExitAnim exit;

       float mPageHeight;
       void Start()
       {
         
           mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
           SetCrossHairFishNames();
           StartCreatingUiEvent();
          
       }
       void StartCreatingUiEvent()
       {
          
           print(mHabitatDataHandler._CatchedFishNames.Count);
           for (int i = 0; i < mHabitatDataHandler._CatchedFishNames.Count; i++)
           {
               CreateGuiPropsForThisFish(mHabitatDataHandler._CatchedFishNames[i], i);
           }
          
           setHeightAndWidthOfScroller(mHabitatDataHandler._CatchedFishNames.Count);
       
       
       }


       void CreateGuiPropsForThisFish(string FishName,int Fishindex)
       {
           mButtonRef =  Instantiate(_ButtonPrefab) as GameObject;
           mNameTextRef = Instantiate(_NameText) as GameObject;
           mFishLengthRef = Instantiate(_FishLenghtText) as GameObject;


           mButtonRef.transform.parent = transform;
           mNameTextRef.transform.parent = transform;
           mFishLengthRef.transform.parent = transform;
   
           // Row i sits i offsets below the first row. For example, with a first position of
           // (0,2,0) and an offset of (0,0.5,0), row 3 lands at (0,0.5,0).
           mButtonRef.transform.localPosition = _InitialPositionOfButton - (_DifferenceInButtonPos * Fishindex);
           mNameTextRef.transform.localPosition = _InitialPositionOfNamerText - (_DifferenceInNamePos * Fishindex);
           mFishLengthRef.transform.localPosition = _InitialPositionOfLengthrText - (_DifferenceInLengthPos * Fishindex);
   
           // End positions are taken after placement, so the animations finish at each row's
           // laid-out spot.
           SetEntryAndExitEndPositions(mButtonRef);
           SetEntryAndExitEndPositions(mNameTextRef);
           SetEntryAndExitEndPositions(mFishLengthRef);
           
           
          
           
           // SelectFish finds the row again by this name, so it must stay "Fish" plus the
           // caught-list position.
           mButtonRef.name = "Fish"+Fishindex;
           // Name and weight come from species-indexed arrays, reached through _CatchedFishIndex.
           mNameTextRef.guiText.text = mHabitatDataHandler._FishNames[mHabitatDataHandler._CatchedFishIndex[Fishindex]];
           mFishLengthRef.guiText.text = mHabitatDataHandler._CatchedFishLength[mHabitatDataHandler._CatchedFishIndex[Fishindex]] + "Lbs";
           // Taps on the button go to the Scrolling manager on this object.
           mButtonRef.GetComponent<GUIItemButton>()._guiItemsManager = transform.GetComponent<Scrolling>();
           AddMenuItem(mButtonRef);
       }

       public void AddMenuItem(GameObject tObj)
       {
           // Each call builds a new array one longer and copies every existing item into it, so
           // building n rows copies about n²/2 references in all.
           GameObject[] _MenuItem = transform.GetComponent<Scrolling>()._menuItems;
           transform.GetComponent<Scrolling>()._menuItems = new GameObject[_MenuItem.Length + 1];
           for (int i = 0; i < _MenuItem.Length; i++)
           {
               transform.GetComponent<Scrolling>()._menuItems[i] = _MenuItem[i];
           }
           transform.GetComponent<Scrolling>()._menuItems[_MenuItem.Length] = tObj;
           tObj.GetComponent<GUIItemButton>().setCamera(transform.GetComponent<Scrolling>()._CameraToShow);
          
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
           Scrolling tempScroller = transform.GetComponent<Scrolling>();
           // Up to five rows give zero height, and each extra row adds 0.2. For example, 8 fish
           // give 0.6, while 3 fish give -0.4, which is clamped to 0.
           tempScroller._Bounds.height = (lenghtOfList - 5f) * 0.2f;

           if (tempScroller._Bounds.height < 0)
           {
               tempScroller._Bounds.height = 0f;
           }
         
       }

        /// <summary>
        /// Destroys every child row and rebuilds from the current caught list. Destroy takes effect
        /// at the end of the frame, so old and new rows coexist until then; the menu items hold only
        /// the new rows.
        /// </summary>
        public void DestroyAll()
    {
       
        foreach (Transform child in transform)
        {
          Destroy(child.gameObject);
          
        }
        transform.GetComponent<Scrolling>()._menuItems = new GameObject[0];
        StartCreatingUiEvent();
    }

       public void SetCrossHairFishNames()
       {
       }
       public void SelectFish(GUIItem item)
       {

           for (int i = 0; i < mHabitatDataHandler._CatchedFishNames.Count; i++)
           {
               print("i i");
               // Every index is checked, so a name that matches nothing leaves the selection
               // unchanged but still plays the click.
               if (item.name == "Fish" + i)
               {
                   print("i i");
                   mHabitatDataHandler._FishSelectedIndex = i;
                   FishDescription();
               }
           }
            GameManager._instances._SoundSFX.SetSfx("Click");

       }

       void FishDescription()
       {
           // The selected position must lie inside the caught list before the description screen
           // loads.
           if (mHabitatDataHandler._FishSelectedIndex < mHabitatDataHandler._CatchedFishIndex.Count)
           {
               mHabitatDataHandler.LoadFishDescription();
           }
       }
}
