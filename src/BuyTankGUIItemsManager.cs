/*
 * Shows the popup that confirms unlocking the tank chosen on the habitat screen, with its price
 * read from the shared HabitatScreenDataHandler. Buy, Back and the device back button each record
 * a choice, start the exit animation and queue self-destruction. The choice is acted on only in
 * OnExitAnimationCompleted. With enough coins, a purchase takes the cost and unlocks the next
 * tank. With too few, the coin screen is loaded instead. For both Back and Buy, habitat input
 * comes back and the cloned camera is destroyed.
 */
using UnityEngine;

public class BuyTankGUIItemsManager : GUIItemsManager {
	
	public GameObject _HabitatCam;
	
	enum eSelectedType{None, Back, Buy};
	
	eSelectedType mSelectedType;
	public GUIText _BuyCostText;
	
	HabitatScreenDataHandler mHabitatatDataHandler;
	int index;
	GameObject mCam;
	
	// Use this for initialization
	void Start () {
		
		// Kept in mCam so OnExitAnimationCompleted can destroy this copy.
		mCam = (GameObject)Instantiate(_HabitatCam);
		
		Init();
		
		mHabitatatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
		// Read once at Start, so the price shown and the price charged use the same index.
		index = mHabitatatDataHandler._SelectedTankIndex;
		
		_BuyCostText.text = mHabitatatDataHandler._TankUnlockCost[index] + string.Empty;
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Clicks during the enter or exit animation are ignored, so a choice can't be made twice.
		if(this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			
			if(item.name == "BackButton")
			{
				mSelectedType = eSelectedType.Back;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			else if(item.name == "BuyButton")
			{
				mSelectedType = eSelectedType.Buy;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	public override void OnBackButton ()
	{
		mSelectedType = eSelectedType.Back;
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	
	
	public override void OnExitAnimationCompleted ()
	{
		// Main input comes back first, so that the coin screen below can turn it off again.
		GameManager._instances._MainScreenManager.EnableInput();
		switch (mSelectedType){
		
		case eSelectedType.Back:
				mHabitatatDataHandler.EnableHabitatScreenManagerInput();
				Destroy(mCam);
				break;
		
		case eSelectedType.Buy:
			
			// Example: with 300 coins and a cost of 250, 50 coins are left and the next tank
			// unlocks. With 200 coins, nothing is spent and the coin screen opens.
			if(ScoresManager._instance._TotalCoins >= mHabitatatDataHandler._TankUnlockCost[index])
			{
				ScoresManager._instance.UpdateCoins(-mHabitatatDataHandler._TankUnlockCost[index]);
				
				mHabitatatDataHandler.EnableHabitatScreenManagerInput();
				mHabitatatDataHandler.UnLockNextTank();
			}
			else
			{
				GameManager._instances._MainScreenManager.DisableInput();
				GameManager._instances.LoadHabitatCoinsScreen();
				mHabitatatDataHandler.EnableHabitatScreenManagerInput();
			}
			
			// Turns scrolling back on after HabitatScreenHandler turned it off when it opened this
			// popup.
			mHabitatatDataHandler._HabitatScreenHandler.GetComponent<Scrolling>().enabled = true;
			Destroy(mCam);
			break;
		}
		
		// Runs for every choice, clearing the flag so the selection back button works again.
		mHabitatatDataHandler._IsUnlockTankScreenActived = false;
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
