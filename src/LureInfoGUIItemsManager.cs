/*
 * Popup for one lure, chosen by UiManager's clicked index, showing its image, name, strength,
 * speed and cost with Buy and Equip buttons. Start marks the shop popup active and disables
 * main-screen input, and OnExitAnimationCompleted undoes both on every exit path. Start picks one
 * of three layouts: the equipped lure with no buttons, the store screen with Buy or Equip
 * depending on a per-lure unlock flag, or elsewhere with Equip only. Buying with enough coins
 * deducts the cost and swaps the buttons in place. Without enough coins the popup exits. Equip and
 * the back button both leave through BackCallBack.
 */
using UnityEngine;
using System;
using System.Text;

public class LureInfoGUIItemsManager : GUIItemsManager
{
	public GUIText _Name;
	public Texture2D _DisabledTextures;
	
	public GUIItemImage _LureImage;
	
	public GUIText _Strength;
 	public GUIText _Speed;
	public GUIText _Cost;
	
	public GUIItemButton _EquipeButton;
	public GUIItemButton _BuyButton;
	
	private StringBuilder mUnlockedReelsString;
	private string str;
	
	private cLuresDataHandler mLureDataHandler;

	/// <summary>
	/// Read and cleared in OnExitAnimationCompleted, so the coins store opens only after this
	/// popup's exit animation.
	/// </summary>
	private bool mBuySelected = false;
	
	/// <summary>
	/// Set in the first two Start branches. The coin deduction in the buy handler uses it, and the
	/// Buy button is only made visible in the store branch, where it is set.
	/// </summary>
	private int mUnlockedIndex;
	//----------------------------------------------------------------------
	private void Start()
	{
		Init();
		
		GameManager._instances._IsShopPopupActivated =  true;
		GameManager._instances._MainScreenManager.DisableInput();
		
		mLureDataHandler = GameManager._instances._LuresDataHandler;
		str = PlayerPrefsDataHandler._instance._GetUnlockedLures;
		
		mUnlockedReelsString = new StringBuilder(str);
		
		// The equipped check comes first, so an equipped lure shows neither button even on the
		// store screen.
		if(PlayerPrefsDataHandler._instance._GetLuresEqipedIndex == UiManager._instance._ClickedButtonIndex) // in case of equiped lure
		{
			_BuyButton.gameObject.SetActive(false);
			_EquipeButton.gameObject.SetActive(false);
			mUnlockedIndex = UiManager._instance._ClickedButtonIndex;
			_LureImage.guiTexture.texture = mLureDataHandler._LureRendereres[mUnlockedIndex];
			_Name.text = mLureDataHandler._LureRendereres[mUnlockedIndex].name;
			_Strength.text = mLureDataHandler._LureStrengths[mUnlockedIndex]+"";
			_Speed.text = mLureDataHandler._LureSpeeds[mUnlockedIndex]+"";
			_Cost.text = mLureDataHandler._LureUnlockedCost[mUnlockedIndex]+"";
		}
		else if(UiManager._instance._ISStoreScreenActived)
		{
			if(UiManager._instance._StoreLureScroller!= null)
			{
				// The store scroller is turned off while the popup is open. Every exit path that
				// leaves the store screen turns it back on.
				UiManager._instance._StoreLureScroller.enabled = false;
			}
			
			// The flag key is "IsLureUnlock" followed by the index. A missing key reads 0, so the
			// lure starts out needing purchase.
			if(PlayerPrefs.GetInt("IsLureUnlock"+UiManager._instance._ClickedButtonIndex) == 1)
			{
				_BuyButton.gameObject.SetActive(false);
				_EquipeButton.gameObject.SetActive(true);
			}
			else
			{
				_BuyButton.gameObject.SetActive(true);
				_EquipeButton.gameObject.SetActive(false);
			}
			
			mUnlockedIndex = UiManager._instance._ClickedButtonIndex;
			_LureImage.guiTexture.texture = mLureDataHandler._LureRendereres[mUnlockedIndex];
			_Name.text = mLureDataHandler._LureRendereres[mUnlockedIndex].name;
			_Strength.text = mLureDataHandler._LureStrengths[mUnlockedIndex]+"";
			_Speed.text = mLureDataHandler._LureSpeeds[mUnlockedIndex]+"";
			_Cost.text = mLureDataHandler._LureUnlockedCost[mUnlockedIndex]+"";
		}
		else
		{
			_EquipeButton.gameObject.SetActive(true);
			_BuyButton.gameObject.SetActive(false);
			// SetLureInfo does not touch the cost label, so outside the store the cost text keeps
			// whatever it had.
			SetLureInfo();
		}		
	}
	
	private void SetLureInfo()
	{
		int clickedButtonIndex = UiManager._instance._ClickedButtonIndex;
		_LureImage.guiTexture.texture = mLureDataHandler._LureRendereres[clickedButtonIndex];
		_Name.text = mLureDataHandler._LureRendereres[clickedButtonIndex].name;
		_Strength.text = mLureDataHandler._LureStrengths[clickedButtonIndex]+"";
		_Speed.text = mLureDataHandler._LureSpeeds[clickedButtonIndex]+"";
	}
	
	//----------------------------------------------------------------------	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				if(UiManager._instance._ISStoreScreenActived) 
				{
					if(UiManager._instance._StoreLureScroller != null)
					{
						UiManager._instance._StoreLureScroller.enabled = true;
					}
					// Unlike BackCallBack, this path does not re-enable store input here.
					// OnExitAnimationCompleted does that once the exit finishes.
					EquipedAssetsHandler._instance.UpdateStoreEquipedIndex();
				}
				EquipedAssetsHandler._instance.UpdateEquipedAsset();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			else if(item.name == "EquipeButton")
			{
				// The equipped index is saved before the lure is instantiated and before the popup
				// exits.
				PlayerPrefs.SetInt("LuresEqipedIndex", UiManager._instance._ClickedButtonIndex);		

				EventHandler._instances._throwThread.LureInstantiation();
				BackCallBack();
			}
			else if(item.name == "BuyButton")
			{
				// Having exactly the cost is enough, because the comparison is greater-or-equal.
				if(ScoresManager._instance.GetTotalCoins >= mLureDataHandler._LureUnlockedCost[UiManager._instance._ClickedButtonIndex])
				{
					mLureDataHandler.SetUnlockedLures(UiManager._instance._ClickedButtonIndex);
					// The cost is passed as a negative amount so that UpdateCoins subtracts it.
					ScoresManager._instance.UpdateCoins(-(int)mLureDataHandler._LureUnlockedCost[mUnlockedIndex]);
					PlayerPrefs.SetInt("IsLureUnlock"+UiManager._instance._ClickedButtonIndex, 1);
					
					
					if(GameManager._instances._StoreLureSelectionHandler != null)
					{
						// The store's selection list is updated only when a store lure selection
						// handler exists.
						GameManager._instances._StoreLureSelectionHandler.SetUnlockRod(UiManager._instance._ClickedButtonIndex, false);
					}
					
					// The popup stays open with Equip showing, so the newly bought lure can be
					// equipped straight away.
					_BuyButton.gameObject.SetActive(false);
					_EquipeButton.gameObject.SetActive(true);
				}
				else
				{
					// Without enough coins the popup closes and is destroyed, and mBuySelected
					// makes the exit handler open the coins store.
					mBuySelected = true;
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = SelfDestroy;
				}
			}
		}
	}
	
	//----------------------------------------------------------------------
	public override void OnExitAnimationCompleted()
	{
		// Runs on every exit, whether by back, equip, or a failed purchase.
		UiManager._instance.EnableStoreScreenManagerInput();
		if(mBuySelected)
		{
			if(UiManager._instance._StoreLureScroller != null)
			{
				UiManager._instance._StoreLureScroller.enabled = true;
			}
			UiManager._instance.LoadStoreCoinsScreen();
			mBuySelected = false;
		}
		
		// Undoes the shop-popup flag and input lock set in Start.
		GameManager._instances._IsShopPopupActivated =  false;
		GameManager._instances._MainScreenManager.EnableInput();
	}
	
	
	//----------------------------------------------------------------------
	public override void OnBackButton()
	{		
		BackCallBack();
	}
	
	private void BackCallBack()
	{
		// The scroller and store-equipped index are refreshed only when the store screen is
		// active. The equipped asset is refreshed on every call.
		if(UiManager._instance._ISStoreScreenActived) 
		{
			if(UiManager._instance._StoreLureScroller != null)
			{
				UiManager._instance._StoreLureScroller.enabled = true;
			}
			EquipedAssetsHandler._instance.UpdateStoreEquipedIndex();
		}
		EquipedAssetsHandler._instance.UpdateEquipedAsset();
		
		UiManager._instance.EnableStoreScreenManagerInput();
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	
	private void SelfDestroy()
	{
		Destroy (gameObject);
	}
}
