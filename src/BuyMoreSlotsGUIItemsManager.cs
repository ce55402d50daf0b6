/*
 * Popup that offers extra fish slots for the tank chosen in HabitatScreenDataHandler. Start fills
 * the texts from the handler's arrays. Both buttons and the back key record a choice, start the
 * exit animation and queue SelfDestroy, and the choice is acted on in OnExitAnimationCompleted. A
 * purchase is stored as one digit per tank in the SlotsStatus preference, and CheckTankStatus
 * later adds that digit to the tank's base slot count.
 */
using UnityEngine;
public class BuyMoreSlotsGUIItemsManager : GUIItemsManager
{
    enum eSelectedType 
    {
        None,Back,Buy
    }
    

    public GameObject _HabitatCam;
    eSelectedType mSelectedType;




    public GUIText _CurrentFishesCount, _TotalFishesSlots,_Cost,_ExtraSlots;

    HabitatScreenDataHandler mHabitatatDataHandler;

    GameObject mCam;
    // Use this for initialization
    void Start()
    {
        mCam = (GameObject)Instantiate(_HabitatCam);
        Init();
         
        
        mHabitatatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
        int tempTankIndex = mHabitatatDataHandler._SelectedTankIndex;
        _CurrentFishesCount.text = mHabitatatDataHandler._CurrentFishesCount[tempTankIndex] + " / ";
        _TotalFishesSlots.text = mHabitatatDataHandler._TankMaxSlots[tempTankIndex] + "";
        // The extra-slot amount and the cost always come from element 0, whatever tank is
        // selected.
        _ExtraSlots.text = "add " + mHabitatatDataHandler._ExtraSlots[0] + " more Slots";
        _Cost.text = mHabitatatDataHandler._ExtraSlotsCost[0] + "";
    }

      public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "BackButton")
            {
              
                mSelectedType = eSelectedType.Back;
                State = eGUI_ITEMS_MANAGER_STATE.Exiting;
                // The choice is only recorded here; coins and slots change in
                // OnExitAnimationCompleted.
                onExitCompleteCallBack = SelfDestroy;
            }
            else if (item.name == "BuyButton")
            {
                mSelectedType = eSelectedType.Buy;
                State = eGUI_ITEMS_MANAGER_STATE.Exiting;
                onExitCompleteCallBack = SelfDestroy;
                
            }
            GameManager._instances._SoundSFX.SetSfx("Click");
        }
    }


    public override void OnExitAnimationCompleted()
    {
        // Main input is re-enabled first, so that the coin screen below can turn it off again.
        GameManager._instances._MainScreenManager.EnableInput();
        switch (mSelectedType)
        {
            case eSelectedType.Back:
                  mHabitatatDataHandler.EnableHabitatScreenManagerInput();
                Destroy(mCam);
                break;
                case eSelectedType.Buy:
                     // If the player lacks the coins, the coin screen opens instead and nothing is
                     // stored. Coins are taken only when the slots are added.
                     if (ScoresManager._instance._TotalCoins >= mHabitatatDataHandler._ExtraSlotsCost[0])
                     {
                         string tempSlotsStatus = PlayerPrefs.GetString("SlotsStatus");
                         int tempCheckStatus;
                         char[] tempSlotsStatusArray;
                         tempSlotsStatusArray = tempSlotsStatus.ToCharArray();
                         // SlotsStatus holds one digit per tank and is read at the selected tank.
                         // The string must be at least that long and hold a digit at that
                         // position, or the index or int.Parse throws.
                         tempCheckStatus = int.Parse(tempSlotsStatusArray[mHabitatatDataHandler._SelectedTankIndex].ToString());
                                                 
                         // Extra slots can be bought only for a tank whose digit is 0; otherwise
                         // no coins are taken and the string is left as it is. Example: "000" with
                         // tank 1 selected becomes "020", and CheckTankStatus then gives that tank
                         // 2 more slots.
                         if (tempCheckStatus == 0)
                         {
                             ScoresManager._instance.UpdateCoins(-mHabitatatDataHandler._ExtraSlotsCost[0]);
                             tempSlotsStatusArray[mHabitatatDataHandler._SelectedTankIndex] = '2';
                             string finalString ="";
                             // The characters are joined back into a string so it can be saved.
                             for (int j = 0; j < tempSlotsStatusArray.Length; j++ )
                             {
                                 finalString += tempSlotsStatusArray[j];
                             }
                             PlayerPrefs.SetString("SlotsStatus", finalString);
                         }
                         // The slot count is refreshed even when nothing was bought.
                         mHabitatatDataHandler._HabitatScreenHandler.UpdateSlotsCount();
                         mHabitatatDataHandler.EnableHabitatScreenManagerInput();
                        
                     }
                     else
                     {
                         // The flag tells the coin screen it was opened from the habitat, and main
                         // input stays off while that screen shows.
                         GameManager._instances._IsCoinScreenFromHabitat = true;
                         GameManager._instances._MainScreenManager.DisableInput();
                         GameManager._instances.LoadHabitatCoinsScreen();
                         mHabitatatDataHandler.EnableHabitatScreenManagerInput();
                     }
                      Destroy(mCam);
                break;
                
            default:
                break;
        }
        // Runs for every choice: the unlock popup flag is cleared.
        mHabitatatDataHandler._IsUnlockTankScreenActived = false;
    }


    void SelfDestroy()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// The back key works like the Back button but plays no click sound.
    /// </summary>
    public override void OnBackButton()
    {
        mSelectedType = eSelectedType.Back;
        State = eGUI_ITEMS_MANAGER_STATE.Exiting;
        onExitCompleteCallBack = SelfDestroy;
    }
}
