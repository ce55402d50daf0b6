/*
 * Shows the result popup after a catch. Start fills in the fish name and weight, hides saving for
 * a treasure object and activates one of three popups by rarity. Sell, Save and Release each award
 * coins, restart the game and exit, and Save also adds the fish to the habitat tank. Brag only
 * captures a screenshot and keeps the popup open. The entry animation shows a full-screen ad and
 * advances the level bar, and the exit may open an environment unlock screen.
 */
using UnityEngine;

public class FishCaughtGUIItemsManager : GUIItemsManager {

	private enum eSelectedState  {
		None,
		Save,
		Release,
		Sell,
	}
	private eSelectedState mSelectedState = eSelectedState.None;
	public GUIText _FishName;
	public GUIText _FishWeight;
	public GUIText _FishWeightLeft;
	public GUIText _FishPreviousWeight;
	public GUIItemImage[] _PopUp;

	public GUIItemButton _SaveButton;
	public GUIText _SaveText;

	bool mIsUnlockInfoIsLoaded;
	LevelEditor mLevelEditor;
	// Use this for initialization
	void Start ()
	{
		Init();
		if(GameManager._instances._IsFirstTime)
		{
			GameManager._instances.DisableHelpTutorial();
		}
		mLevelEditor = GameManager._instances._LevelEditor;
		_FishName.text = EventHandler._instances._CurrentFishName;
		_FishName.text = GameManager._instances._LevelEditor._currentFishName;
		if (mLevelEditor._FishType == LevelEditor.eFishType.TreasureObject) {
			_FishWeight.text = "BETTER LUCK NEXT TIME";
			_FishWeightLeft.text=string.Empty;
			_SaveButton.gameObject.SetActive(false);
			_SaveText.gameObject.SetActive(false);
				} else {
			// The weight is shown with two decimals, so 3.456 reads "3.46 Lbs".
			_FishWeight.text = EventHandler._instances._CurrentFishWeight.ToString ("0.00") + " Lbs";
				}

		UiManager._instance.GetComponent<HabitatScreenDataHandler>()._fishCaughrScreenRef = this;
		// _PopUp needs at least three entries, in the order common, rare, very rare. Other fish
		// types, treasure included, leave all three as they are.
		switch(mLevelEditor. _FishType)
		{
			case  LevelEditor.eFishType.Common:
				_PopUp [0].gameObject.SetActive(true);
				_PopUp [1].gameObject.SetActive(false);
				_PopUp [2].gameObject.SetActive(false);
				break;
			case  LevelEditor.eFishType.Rare:
				_PopUp [1].gameObject.SetActive(true);
				_PopUp [2].gameObject.SetActive(false);
				_PopUp [0].gameObject.SetActive(false);
				break;
			case LevelEditor.eFishType.VeryRare:
				_PopUp [2].gameObject.SetActive(true);
				_PopUp [1].gameObject.SetActive(false);
				_PopUp [0].gameObject.SetActive(false);
				break;
			        default:
				break;
		}

	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			// Buttons are matched by their GameObject name, and any other name only plays the
			// click.
			switch(item.gameObject.name)
			{
				case "BragButton":
				ExternalInterfaceHandler.Instance.CaptureScreenShot();
				break;
				
				case "SellButton":
					GameManager._instances.InstantiateCoins (mLevelEditor._coinsValueRange);
					EventHandler._instances.RestartGameTrigger ();
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = SelfDestroy;
					break;
				case "SaveButton":
					GameManager._instances.InstantiateCoins (mLevelEditor._coinsValueRange);
					EventHandler._instances.RestartGameTrigger ();
					UiManager._instance.GetComponent<HabitatScreenDataHandler> ().AddFishToTank (mLevelEditor._currentFishName);
					
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = SelfDestroy;
					break;
				case "ReleaseButton":
					GameManager._instances.InstantiateCoins (mLevelEditor._coinsValueRange);
					EventHandler._instances.RestartGameTrigger ();
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
						onExitCompleteCallBack = SelfDestroy;
					break;
					
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}

	}

	public void StartFishing()
	{

	}
	public override void OnEntryAnimationCompleted ()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
		GameManager._instances.mLevelProgressBarController.IncrementLevelBar();
	}
	public override void OnExitAnimationCompleted ()
	{
		// Levels 5, 10 … 75 unlock an environment, once per LevelChanged flag. Level 10 matches i
		// = 2, bumps UnlockedEnvironment (the value GuiScroll reads to choose its starting page)
		// and clears the flag so the unlock cannot repeat.
		for (int i = 1; i < 16; i++) {
			if(5 * i == GameManager._instances.mLevelProgressBarController._LevelNo && PlayerPrefs.GetInt("LevelChanged") == 1)
			{
				mIsUnlockInfoIsLoaded=true;
				PlayerPrefs.SetInt("UnlockedEnvironment",PlayerPrefs.GetInt("UnlockedEnvironment") + 1);
				GameManager._instances.LoadEnvUnlockInfoScreen (i);
				PlayerPrefs.SetInt("LevelChanged",0);
				break;
			}
		}
		// The energy check is skipped when the unlock screen took over.
		if (!mIsUnlockInfoIsLoaded && EnergySystemHandler.Instance.GetEnergyCountAlone <= 0) {			
				mLevelEditor.CheckEnergyStatus ();
		}
	}
	void SelfDestroy()
	{
		Destroy(this.gameObject); 
	}
}
