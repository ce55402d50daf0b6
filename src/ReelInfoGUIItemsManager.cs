using UnityEngine;

/// <summary>
/// Popup for one reel, the item at _ClickedButtonIndex of the reel lists. In the store a reel not
/// yet bought shows its cost and the buy button; a bought reel shows the equip button.
/// </summary>
public class ReelInfoGUIItemsManager : GUIItemsManager
{
	public GUIText _Name;
	
	public GUIItemImage _ReelImage;
	
	public GUIText _Strength;
 	public GUIText _Speed;
	public GUIText _Cost;
	
	public GUIItemButton _EquipeButton;
	public GUIItemButton _BuyButton;
	
	private cReelDataHandler mReelDataHandler;

	private bool mBuySelected = false;
	
	private int mReelIndex;
	//----------------------------------------------------------------------
	private void Start()
	{
		Init();
		
		// Main-screen input is blocked while the popup is open and restored in
		// OnExitAnimationCompleted.
		GameManager._instances._MainScreenManager.DisableInput();
		
		mReelDataHandler = GameManager._instances._ReelDataHandler;
		mReelIndex = UiManager._instance._ClickedButtonIndex;
		
		// The unlocked string holds one digit per reel. A '0' means not bought, which can only be
		// seen in the store.
		bool tempIsBought = PlayerPrefsDataHandler._instance._GetUnlockedReels[mReelIndex] != '0';
		_BuyButton.gameObject.SetActive(!tempIsBought);
		_EquipeButton.gameObject.SetActive(tempIsBought);
		
		_ReelImage.guiTexture.texture = mReelDataHandler._ReelRendereres[mReelIndex];
		_Name.text = mReelDataHandler._ReelRendereres[mReelIndex].name;
		_Strength.text = mReelDataHandler._ReelStrengths[mReelIndex]+"";
		_Speed.text = mReelDataHandler._ReelSpeeds[mReelIndex]+"";
		// My gear shows no cost text.
		if(UiManager._instance._ISStoreScreenActived)
		{
			_Cost.text = mReelDataHandler._ReelUnlockedCost[mReelIndex]+"";
		}
	}
	
	//----------------------------------------------------------------------	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				BackCallBack();
			}
			else if(item.name == "EquipeButton")
			{
				// The index is saved before the reel is put on the rod and the popup closes.
				PlayerPrefs.SetInt("ReelsEqipedIndex", mReelIndex);
				EquipedAssetsHandler._instance.UpdateEquipedAsset();
				BackCallBack();
			}
			else if(item.name == "BuyButton")
			{
				if(ScoresManager._instance.GetTotalCoins >= mReelDataHandler._ReelUnlockedCost[mReelIndex])
				{
					ScoresManager._instance.UpdateCoins(-(int)mReelDataHandler._ReelUnlockedCost[mReelIndex]);
					mReelDataHandler.SetUnlockedReels(mReelIndex);
					GameManager._instances._StoreReelSelectionHandler.SetUnlockRod(mReelIndex, false);
					
					// Buttons are swapped so the reel can be equipped without reopening the popup.
					_BuyButton.gameObject.SetActive(false);
					_EquipeButton.gameObject.SetActive(true);
				}
				else
				{
					// Without enough coins the popup closes, and mBuySelected makes the exit
					// handler open the coins store.
					mBuySelected = true;
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				}
			}
			
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	//----------------------------------------------------------------------
	public override void OnExitAnimationCompleted()
	{
		// The list behind and the main screen take input again, whichever button closed the popup.
		UiManager._instance.EnableStoreScreenManagerInput();
		if(mBuySelected)
		{
			UiManager._instance.LoadStoreCoinsScreen();
			mBuySelected = false;
		}
		
		GameManager._instances._MainScreenManager.EnableInput();
	}
	
	
	//----------------------------------------------------------------------
	public override void OnBackButton()
	{		
		BackCallBack();
	}
	
	private void BackCallBack()
	{
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	
	private void SelfDestroy()
	{
		Destroy (gameObject);
	}
}
