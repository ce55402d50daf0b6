/*
 * Shows the caught fish as a background showcase. On start it instantiates a camera and a
 * backdrop, spawns one fish object per caught entry at a random spot, registers itself with the
 * shared HabitatScreenDataHandler and asks it to load the scrolling list. The data handler later
 * calls DestroyOneFish and DestroyAllBacgroundFishes when fish are sold, so _AddedFishes must stay
 * in the same order as the caught list. Everything it created is destroyed once its exit animation
 * completes.
 */
using UnityEngine;
using System.Collections.Generic;

public class AquariumFishSelectionGuiManager : GUIItemsManager
{

    public GameObject _Camera;
    public GameObject _ShowCaseBG;
    public Vector3 _ShowcaseBGPos;

    HabitatScreenDataHandler mHabitatDataHandler;
    GameObject mShowcaseBG,mCam;
   
 
    float mMinPos = -14f;
    float mMaxPos = 14f;
    List<GameObject> _AddedFishes = new List<GameObject>();
    void Start()
    {
        Init();
       
      mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
    

        mShowcaseBG = (GameObject)Instantiate(_ShowCaseBG);
        mCam = (GameObject)Instantiate(_Camera);

        // Registration must happen before any sale, because RemoveallFishes and DeletallFishes
        // reach this object through mHabitatBGScreenRef.
        mHabitatDataHandler.mHabitatBGScreenRef = this;
        InstantiateFishes();
        mHabitatDataHandler.LoadFishScrollingScreen();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        // Buttons act only after the manager has settled, and the click sound also plays for names
        // that no branch handles.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {

         
            if (item.name == "BackButton1")
            {
                mHabitatDataHandler.HabitatScreen();
            }
            else if (item.name == "BackButton2")
            {
            }
            else if (item.name == "SellAllMaxFishButton")
            {
                // The sell-all screen opens only when at least one fish is caught.
                if (mHabitatDataHandler._CatchedFishIndex.Count > 0)
                {
                    mHabitatDataHandler.LoadSellAllFishesScreen();
                }
            }
            else if (item.name == "SellAllFishesButton")
            {
                if (mHabitatDataHandler._CatchedFishIndex.Count > 0)
                {
                    mHabitatDataHandler.LoadSellAllFishesScreen();
                }
            }
            
            GameManager._instances._SoundSFX.SetSfx("Click");
        }
    }


    public override void OnExitAnimationCompleted()
    {
        Destroy(mCam);
        Destroy(mShowcaseBG);
        for (int i = 0; i < _AddedFishes.Count; i++)
        {
            Destroy(_AddedFishes[i].gameObject);
        }
        _AddedFishes.Clear();
    }


    void InstantiateFishes()
    {
        for (int i = 0; i < mHabitatDataHandler._CatchedFishNames.Count; i++)
        {


            GameObject tempObj = (GameObject)Instantiate(mHabitatDataHandler._Fishes[i]);
            // x and y are each drawn from -14 to 14, and z is fixed at 25.
            tempObj.transform.position = new Vector3(Random.Range(mMinPos, mMaxPos), Random.Range(mMinPos, mMaxPos), 25);
            _AddedFishes.Add(tempObj);
        }
    }

    public override void OnBackButton()
    {
       mHabitatDataHandler.HabitatScreen();
    }

  public  void DestroyAllBacgroundFishes()
    {
     
      for (int i = 0; i < _AddedFishes.Count; i++)
      {
          Destroy(_AddedFishes[i].gameObject);
      }
      _AddedFishes.Clear();
    }

    /// <summary>
    /// index is a position in the caught list. Destroy takes effect at the end of the frame, so the
    /// entry can still be read here to remove its object from the list.
    /// </summary>
    public void DestroyOneFish(int index)
    {
        Destroy(_AddedFishes[index].gameObject);
        _AddedFishes.Remove(_AddedFishes[index].gameObject);
        
    }
}
