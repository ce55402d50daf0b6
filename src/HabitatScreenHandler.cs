/*
 * Builds the habitat tank list and routes its buttons. Start spawns the background and two popup
 * screen managers, first destroying any left on the HabitatScreenDataHandler from an earlier
 * opening. It then registers the new managers and itself there, so other screens can reach back
 * here. SetCurrentValues hides every row, then shows the rows of unlocked tanks with their
 * capacity and fish count. SelectTank turns a button name into a tank index stored in the data
 * handler. It then opens fish selection or a popup, which turns off scrolling and main input and
 * sets the unlock-screen flag.
 */
using UnityEngine;

public class HabitatScreenHandler : MonoBehaviour {
	
	public GameObject _TankBGScreen;
	
	public GameObject _HabitatScreenManager;
	public GameObject _HabitatPopupScreenManager;
	public GameObject _HabitatPopupScreenManager2;
	ScreenManager mHabitatScreenManager;
	ScreenManager HabitatPopupScreenManager;
	ScreenManager HabitatPopupScreenManager2;
	
	UiManager mUiManager;
	GameObject mHabitatScreenManagerObj;
	GameObject HabitatPopupScreenManagerObj;
	GameObject HabitatPopupScreenManagerObj2;
	
	/// <summary>
	/// Per-tank row widgets, all indexed by the same tank index. SetCurrentValues loops over
	/// _TotalFishesCount.Length, so the other arrays need at least that many entries.
	/// </summary>
	public GUIText[] _CurrentFishesCount;
	public GUIText[] _TotalFishesCount;
	
	public GUIItemButton[] _AddSlotButtons;
	public GUIText[] _AddSlotText;
	public GUIItemButton[] _ViewButtons;
	public GUIItemButton[] _UnlockButtons;
	
	HabitatScreenDataHandler mHabitatatDataHandler;
	/// <summary>
	/// Running sum of tank capacities, reset at tank 0 in SetFishTankValues. It is right only if
	/// rows are handled in order from 0 upward.
	/// </summary>
	int mTotalSlots;
	GameObject mTankBG;
	
	/// <summary>
	/// Set when a tank button leaves this list for another screen or popup. DeletaAllScreenManagers
	/// then keeps the popup managers.
	/// </summary>
	bool mIsBack;
	
	// Use this for initialization
	void Start () {
	
		mTankBG = (GameObject)Instantiate(_TankBGScreen);
		mUiManager = UiManager._instance;
		
		mHabitatatDataHandler = mUiManager.GetComponent<HabitatScreenDataHandler>();
		// The data handler outlives this screen and still holds the managers from the last
		// opening. Destroying them first leaves just one pair. A destroyed Unity object also tests
		// false here.
		if(mHabitatatDataHandler._HabitatScreenManager)
		{
			Destroy(mHabitatatDataHandler._HabitatScreenManager.gameObject);
		}
		
		if(mHabitatatDataHandler._HabitatScreenManager3)
		{
			Destroy(mHabitatatDataHandler._HabitatScreenManager3.gameObject);
		}		
		
		HabitatPopupScreenManagerObj = (GameObject)Instantiate(_HabitatPopupScreenManager);
		HabitatPopupScreenManager = HabitatPopupScreenManagerObj.GetComponent<ScreenManager>();
		
		HabitatPopupScreenManagerObj2 = (GameObject)Instantiate(_HabitatPopupScreenManager2);
		HabitatPopupScreenManager2 = HabitatPopupScreenManagerObj2.GetComponent<ScreenManager>();
		
		// TankSelectionBGGUIItemsManager destroys both managers through these two fields when the
		// screen is left.
		mHabitatatDataHandler._HabitatScreenManager = HabitatPopupScreenManager;
		mHabitatatDataHandler._HabitatScreenManager3 = HabitatPopupScreenManager2;
		mHabitatatDataHandler._HabitatScreenHandler = this;
		mUiManager._IsFromMainScreen = false;
		
		// The rows are drawn on opening; SetCurrentValues fills fish and tank status first.
		SetCurrentValues();
	}
	
	void SetCurrentValues()
	{
		mHabitatatDataHandler.GetFishStatus();
		mHabitatatDataHandler.CheckTankStatus();
	
		// Hides every row's widgets except its unlock button. Locked tanks keep only that button.
		for(int i = 0;  i < _TotalFishesCount.Length; i++)
		{
			_ViewButtons[i].gameObject.SetActive(false);
			_AddSlotButtons[i].gameObject.SetActive(false);
			_CurrentFishesCount[i].gameObject.SetActive(false);
			_TotalFishesCount[i].gameObject.SetActive(false);
			
		}
		
		for(int i = 0; i < mHabitatatDataHandler.GetTotalUnlockedTanks; i++)
		{
			_UnlockButtons[i].gameObject.SetActive(false);
			_ViewButtons[i].gameObject.SetActive(true);
			_AddSlotButtons[i].gameObject.SetActive(true);
			_CurrentFishesCount[i].gameObject.SetActive(true);
			_TotalFishesCount[i].gameObject.SetActive(true);
			
			// If no capacities are loaded yet, the shown rows keep their old text.
			if(mHabitatatDataHandler._finalMaxSlots.Count > 0)
			{
				_TotalFishesCount[i].text = mHabitatatDataHandler._finalMaxSlots[i] + string.Empty;
				SetFishTankValues(i);
				
				// Called once per unlocked row; each call reads the same saved status, so the
				// result is the same.
				DisableAddSlotsButton();
			}
			
			
		}
	}
	
	/// <summary>
	/// Button names carry a 1-based tank number, and the stored index is that number minus one. For
	/// example, "ViewButton3" gives index 2 and "TankUnlockButton2" gives 1. The unlock names start
	/// at 2, so index 0 has no unlock button. An unmatched name only plays the click.
	/// </summary>
	public void SelectTank(GUIItem item)
	{
		if(item.name == "AddSlotButton1")
		{
			mHabitatatDataHandler._SelectedTankIndex = 0;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton1")
		{
			mHabitatatDataHandler._SelectedTankIndex = 0;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
			
		}
		else if(item.name == "AddSlotButton2")
		{
			mHabitatatDataHandler._SelectedTankIndex = 1;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton2")
		{
			mHabitatatDataHandler._SelectedTankIndex = 1;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		else if(item.name == "AddSlotButton3")
		{
			mHabitatatDataHandler._SelectedTankIndex = 2;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton3")
		{
			mHabitatatDataHandler._SelectedTankIndex = 2;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		else if(item.name == "AddSlotButton4")
		{
			mHabitatatDataHandler._SelectedTankIndex = 3;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton4")
		{
			mHabitatatDataHandler._SelectedTankIndex = 3;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		else if(item.name == "AddSlotButton5")
		{
			mHabitatatDataHandler._SelectedTankIndex = 4;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton5")
		{
			mHabitatatDataHandler._SelectedTankIndex = 4;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		
		else if(item.name == "AddSlotButton6")
		{
			mHabitatatDataHandler._SelectedTankIndex = 5;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton6")
		{
			mHabitatatDataHandler._SelectedTankIndex = 5;
			mIsBack = true;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		else if(item.name == "AddSlotButton7")
		{
			mHabitatatDataHandler._SelectedTankIndex = 6;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton7")
		{
			mIsBack = true;
			mHabitatatDataHandler._SelectedTankIndex = 6;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		else if(item.name == "AddSlotButton8")
		{
			mHabitatatDataHandler._SelectedTankIndex = 7;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton8")
		{
			mIsBack = true;
			mHabitatatDataHandler._SelectedTankIndex = 7;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		
		else if(item.name == "AddSlotButton9")
		{
			mHabitatatDataHandler._SelectedTankIndex = 8;
			BuyMoreSlots();
			
		}
		else if(item.name == "ViewButton9")
		{
			mHabitatatDataHandler._SelectedTankIndex = 8;
			mHabitatatDataHandler.LoadFishSelectionScreen();
		}
		
		
		else if(item.name == "TankUnlockButton2")
		{
			mHabitatatDataHandler._SelectedTankIndex = 1;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton3")
		{
			mHabitatatDataHandler._SelectedTankIndex = 2;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton4")
		{
			mHabitatatDataHandler._SelectedTankIndex = 3;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton5")
		{
			mHabitatatDataHandler._SelectedTankIndex = 4;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton6")
		{
			mHabitatatDataHandler._SelectedTankIndex = 5;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton7")
		{
			mHabitatatDataHandler._SelectedTankIndex = 6;
			UnlockTank();
			
		}
		
		else if(item.name == "TankUnlockButton8")
		{
			mHabitatatDataHandler._SelectedTankIndex = 7;
			UnlockTank();
			
		}
		else if(item.name == "TankUnlockButton9")
		{
			mHabitatatDataHandler._SelectedTankIndex = 8;
			UnlockTank();
		}
	
		// Plays for every call, matched or not.
		GameManager._instances._SoundSFX.SetSfx("Click");
	}
	
	/// <summary>
	/// Shows the rows of all unlocked tanks again, including one just bought. SetCurrentValues
	/// redraws every row, and here it runs once per unlocked tank when capacities are loaded.
	/// </summary>
	public void ResetNewUnlockTank()
	{
		
		for(int i =0; i < mHabitatatDataHandler.GetTotalUnlockedTanks; i++)
		{
			_UnlockButtons[i].gameObject.SetActive(false);
			_ViewButtons[i].gameObject.SetActive(true);
			_AddSlotButtons[i].gameObject.SetActive(true);
			_CurrentFishesCount[i].gameObject.SetActive(true);
			_TotalFishesCount[i].gameObject.SetActive(true);
			
			if(mHabitatatDataHandler._finalMaxSlots.Count > 0)
			{
				_TotalFishesCount[i].text = " " +  mHabitatatDataHandler._finalMaxSlots[i] ;
				SetCurrentValues();
			}
			
			
		}
	}
	
	/// <summary>
	/// "SlotsStatus" holds one digit per tank. A nonzero digit hides that tank's add-slot button
	/// and label. For example, "0100" hides only tank 1's. The string needs a digit for each
	/// add-slot button. A zero digit doesn't show anything again.
	/// </summary>
	void DisableAddSlotsButton()
	{
		string mStatus = PlayerPrefs.GetString("SlotsStatus");
		char[] mData = mStatus.ToCharArray();
		int mValue;
		for(int i = 0; i < _AddSlotButtons.Length; i++)
		{
			
			mValue = int.Parse( mData[i].ToString());
			
			
			if(mValue != 0)
			{
				_AddSlotButtons[i].gameObject.SetActive(false);
				_AddSlotText[i].gameObject.SetActive(false);
			}	
			
		}
	}
	
	/// <summary>
	/// SetCurrentValues calls DisableAddSlotsButton only when capacities exist. This second call
	/// covers the case where the capacity list is empty.
	/// </summary>
	public void UpdateSlotsCount()
	{
		SetCurrentValues();
		DisableAddSlotsButton();
	}
	
	/// <summary>
	/// The flag and the disabled input and scrolling block the list and the background back button
	/// while the popup is open.
	/// </summary>
	void BuyMoreSlots()
	{
		
		mIsBack = true;
		GetComponent<Scrolling>().enabled = false;
		
		HabitatPopupScreenManager.LoadScreen("BuyMoreSlotsScreen");
		
		GameManager._instances._MainScreenManager.DisableInput();
		mHabitatatDataHandler._IsUnlockTankScreenActived = true;
	}
	
	/// <summary>
	/// Same blocking as BuyMoreSlots. BuyTankGUIItemsManager clears the flag and turns input back
	/// on when its popup closes.
	/// </summary>
	void UnlockTank()
	{
		mIsBack = true;
		GetComponent<Scrolling>().enabled = false;
		
		HabitatPopupScreenManager.LoadScreen("BuyTankScreen");
		
		GameManager._instances._MainScreenManager.DisableInput();
		mHabitatatDataHandler._IsUnlockTankScreenActived = true;
	}
	
	/// <summary>
	/// The background is always destroyed. The popup managers are kept when mIsBack is set, so a
	/// screen opened from a tank button keeps them.
	/// </summary>
	public void DeletaAllScreenManagers()
	{
		Destroy(mTankBG);
		
		if(!mIsBack)
		{
			Destroy(HabitatPopupScreenManagerObj);
			Destroy(HabitatPopupScreenManagerObj2);
		}
	}
	
	/// <summary>
	/// Writes the "n /" count text for one tank. Tank 0 shows the smaller of caught fish and its
	/// capacity and saves that to "Tank0Fishes". The tanks are drawn in order, and mTotalSlots
	/// adds up the capacities up to this tank. Example with capacities 5 and 8 and 12 caught: tank 1
	/// shows 12 - 5 = "7 /".
	/// </summary>
	void SetFishTankValues(int pTankIndex)
	{
		
		switch(pTankIndex)
		{
		case 0:
			// Tank 0 restarts the running total, so each redraw sums capacities from scratch.
			mTotalSlots = mHabitatatDataHandler._finalMaxSlots[pTankIndex];
			
			if( mHabitatatDataHandler._CatchedFishIndex.Count <= mHabitatatDataHandler._finalMaxSlots[pTankIndex])
			{
				_CurrentFishesCount[pTankIndex].text  = mHabitatatDataHandler._CatchedFishIndex.Count +" /";
				
				PlayerPrefs.SetInt("Tank0Fishes", mHabitatatDataHandler._CatchedFishIndex.Count);
			}
			else
			{
				_CurrentFishesCount[pTankIndex].text  = mHabitatatDataHandler._finalMaxSlots[pTankIndex] +" /";
				PlayerPrefs.SetInt("Tank0Fishes", mHabitatatDataHandler._finalMaxSlots[pTankIndex]);
			}
			break;
			
		case 1:
			mTotalSlots = mTotalSlots + mHabitatatDataHandler._finalMaxSlots[pTankIndex];
			
			// With fewer caught fish than the earlier tanks hold, this tank's text is left
			// unchanged.
			if(mHabitatatDataHandler._CatchedFishIndex.Count >= mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])
			{
				// Caught fish exceed all capacities up to this tank, so the tank is full. Example:
				// capacities 5 and 8 with 15 caught gives 15 > 13, and tank 1 shows "8 /".
				if(mHabitatatDataHandler._CatchedFishIndex.Count > mTotalSlots)
				{
					_CurrentFishesCount[pTankIndex].text = mHabitatatDataHandler._finalMaxSlots[pTankIndex] + " /";
				}
				else{
					_CurrentFishesCount[pTankIndex].text  = (mHabitatatDataHandler._CatchedFishIndex.Count - (mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])) +" /";
				}
			}
			break;
		
		case 2:
			
			// Same steps as case 1, adding this tank's capacity to the running total.
			mTotalSlots = mTotalSlots + mHabitatatDataHandler._finalMaxSlots[pTankIndex];
			
			if(mHabitatatDataHandler._CatchedFishIndex.Count >= mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])
			{
				if(mHabitatatDataHandler._CatchedFishIndex.Count > mTotalSlots)
				{
					_CurrentFishesCount[pTankIndex].text = mHabitatatDataHandler._finalMaxSlots[pTankIndex] + " /";
				}
				else{
					_CurrentFishesCount[pTankIndex].text  = (mHabitatatDataHandler._CatchedFishIndex.Count - (mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])) +" /";
				}
			}
			break;
		
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
			
			// Cases 3 to 9 share the case 1 logic. Index 9 is reached only if the row arrays have
			// ten entries.
			mTotalSlots = mTotalSlots + mHabitatatDataHandler._finalMaxSlots[pTankIndex];
			
			if(mHabitatatDataHandler._CatchedFishIndex.Count >= mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])
			{
				if(mHabitatatDataHandler._CatchedFishIndex.Count > mTotalSlots)
				{
					_CurrentFishesCount[pTankIndex].text = mHabitatatDataHandler._finalMaxSlots[pTankIndex] + " /";
				}
				else{
					_CurrentFishesCount[pTankIndex].text  = (mHabitatatDataHandler._CatchedFishIndex.Count - (mTotalSlots - mHabitatatDataHandler._finalMaxSlots[pTankIndex])) +" /";
				}
			}
			break;
			
		}
		
	}
	
}
