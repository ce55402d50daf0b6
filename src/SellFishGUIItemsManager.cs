/*
 * Confirms selling the fish at _FishSelectedIndex, showing its price from the shared data handler.
 * Sell adds that price to the coins, then exits and destroys the popup.
 */
using UnityEngine;
using CFDummiesEnum;

public class SellFishGUIItemsManager : GUIItemsManager {
	
	public GUIText _CostText;
	public GUIText _FishName;
	
	HabitatScreenDataHandler mHabitatDataHandler;
	int index;
	
	// Use this for initialization
	void Start () {
	
		Init();
		
		mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
		index = mHabitatDataHandler._FishSelectedIndex;
		
		_FishName.text = "Would u Like to Sell Fish";
		_CostText.text = "Selling Price is" + mHabitatDataHandler._FishSellingCost[index];
		
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Only the Sell item is handled; any other click in Settled just plays the sound.
		if(this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Sell")
			{
				ScoresManager._instance.UpdateCoins(mHabitatDataHandler._FishSellingCost[index]);
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
