using UnityEngine;

/// <summary>
/// Popup that sells every caught fish from the selected tank's offset onward.
/// </summary>
public class SellAllFishGUIItemsManager : GUIItemsManager {
	
	public GUIText _CostText;
	public GUIText _FishName;
	
	HabitatScreenDataHandler mHabitatDataHandler;
	int index;
	int mTotalCost;
	
	int mStartIndex;
	int mEndIndex;
	
	// Use this for initialization
	void Start () {
	
		Init();
		
		mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
		
		for(int i = 0; i < mHabitatDataHandler.GetTotalUnlockedTanks; i++)
		{
			// Offset is the selected index times that tank's capacity, so tank 2 with capacity 5
			// starts at 10. Each fish is priced by its species, and the total restarts on every
			// pass so it is counted once.
			int mIndex = mHabitatDataHandler._SelectedTankIndex * mHabitatDataHandler._finalMaxSlots[mHabitatDataHandler._SelectedTankIndex];
			mStartIndex = mIndex;
			mTotalCost = 0;

			for(int j = mIndex; j < mHabitatDataHandler._CatchedFishIndex.Count; j++)
			{
				mTotalCost += mHabitatDataHandler._CatchedFishCost[mHabitatDataHandler._CatchedFishIndex[j]];
			}
			
			_CostText.text = string.Empty + mTotalCost ;
		}
		
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "SellAllButton")
			{
				// Uses the total from Start. Coins are paid before the fish are deleted.
				ScoresManager._instance.UpdateCoins(mTotalCost);
				SelAllFishes();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			else if(item.name == "BackButton")
			{
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	public override void OnBackButton ()
	{
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
		
	}
	
	void SelAllFishes()
	{
		mHabitatDataHandler.DeletallFishes();
	}
	
	public override void OnExitAnimationCompleted ()
	{
		
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
