/*
 * Detail popup for the fish picked in the scrolling list. It shows that species' image, name and
 * price. Sell credits the price, removes one fish of that name through the data handler and closes
 * the popup; Back re-enables the list's input and closes it.
 */
using UnityEngine;

public class FishDescriptionGUIItemManager : GUIItemsManager
{
    public GUIItemImage _FishImg;
    public GUIText _CostText;
    public GUIText _fishName;

    HabitatScreenDataHandler mHabitatDataHandler;
    int mIndex;
   
	// Use this for initialization
	void Start ()
    {
        Init();
        mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
        // _FishSelectedIndex is a position in the caught list, and _CatchedFishIndex maps it to
        // the species index used for every array below.
        mIndex = mHabitatDataHandler._CatchedFishIndex[mHabitatDataHandler._FishSelectedIndex];
        _CostText.text = mHabitatDataHandler._CatchedFishCost[mIndex] + "";
        _FishImg.guiTexture.texture = mHabitatDataHandler._FishRenderers[mIndex];
        _fishName.text = mHabitatDataHandler._FishNames[mIndex];
	}

    public override void OnSelectedEvent(GUIItem item)
    {
          if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "SellButton")
            {
                ScoresManager._instance.UpdateCoins(mHabitatDataHandler._CatchedFishCost[mIndex]);
                // Removal is keyed by the displayed name, so one fish of that species is taken off
                // and the list and background are rebuilt.
                mHabitatDataHandler.RemoveallFishes(_fishName.text);
                State = eGUI_ITEMS_MANAGER_STATE.Exiting;
                onExitCompleteCallBack = SelfDestroy;
                
            }
            else if (item.name == "BackButton")
            {
                mHabitatDataHandler._HabitatScreenManager3.EnableInput();
                State = eGUI_ITEMS_MANAGER_STATE.Exiting;
                onExitCompleteCallBack = SelfDestroy;
             
            }
         
            GameManager._instances._SoundSFX.SetSfx("Click");
        }
    }

    public override void OnBackButton()
    {
        mHabitatDataHandler._HabitatScreenManager3.EnableInput();
        State = eGUI_ITEMS_MANAGER_STATE.Exiting;
        onExitCompleteCallBack = SelfDestroy;
    }
    public override void OnExitAnimationCompleted()
    {
    }


    void SelfDestroy()
    {
        Destroy(gameObject);
    }

   
}
