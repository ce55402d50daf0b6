/*
 * Drives the button overlay of the environment selection screen in two steps. A tap, accepted only
 * while the manager is Settled, records the destination, plays a click, resets the swipe
 * controller and starts the exit animation with SelfDestroy as its completion callback. When the
 * exit animation ends, OnExitAnimationCompleted loads the recorded screen. Back either resumes
 * gameplay or returns to the main screen, depending on GameManager._IsEnvSelectionFromGamePlay.
 */
using UnityEngine;

public class EnvironmentSubGuiitemsManager : GUIItemsManager {

	private enum eSelectedState  {
		None,
		Settings,
		Store,
		Collection,
		Habitat,
		Back,
	}
	/// <summary>
	/// OnSelectedEvent writes this and OnExitAnimationCompleted reads it, so the choice survives
	/// the exit animation. An unmatched button name still starts the exit but leaves the state as
	/// it was, and from None no screen loads.
	/// </summary>
	private eSelectedState mSelectedState = eSelectedState.None;
	
	private ScreenManager mMainScreenManager;

	GameManager mGamemanager;
	public EnvironmentSelectionGUIItemsManager _EnvironmentSelectionRef;
	// Use this for initialization
	void Start () {
		Init();
		mGamemanager = GameManager._instances;
		// These are cached only here, so OnExitAnimationCompleted depends on Start having run
		// first.
		mMainScreenManager = mGamemanager._MainScreenManager;
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.name)
			{
			case "SettingsButton":
				mSelectedState = eSelectedState.Settings;
				break;
			case "HabitatButton":
				UiManager._instance._IsFromMainScreen=true;
				mSelectedState = eSelectedState.Habitat;
				break;
			case "ShopButton":
				mSelectedState = eSelectedState.Store;
				break;
			case "CollectionButton":
				mSelectedState = eSelectedState.Collection;
				break;
			case "Back":
				GameManager._instances._EnvironmentSelectionRef.GetComponent<EnvSwipingController>().Reset();
				mSelectedState = eSelectedState.Back;
				break;
			default:
				Debug.Log("Default");
				break;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");

			_EnvironmentSelectionRef.GetComponent<EnvSwipingController>().Reset();
			State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			onExitCompleteCallBack = SelfDestroy;
		}
	}

	public override void OnExitAnimationCompleted ()
	{
		switch(mSelectedState)
		{
			case eSelectedState.Collection :
			mGamemanager.IsScreenCommingFromEnvSelection = true;
			mMainScreenManager.LoadScreen("CollectionScreen");
			break;
			case eSelectedState.Habitat :
			mGamemanager.IsScreenCommingFromEnvSelection = true;
			mMainScreenManager.LoadScreen("HabitatScreen");
			break;
			case eSelectedState.Settings :
			mGamemanager.IsScreenCommingFromEnvSelection = true;
			mMainScreenManager.LoadScreen("SettingsScreen");
			break;
			case eSelectedState.Store :
			mGamemanager.IsScreenCommingFromEnvSelection = true;
			mMainScreenManager.LoadScreen("StoreScreen");
			break;
			case eSelectedState.Back:
				// GuiScroll instantiated the indicator object on its own, so it is destroyed
				// explicitly before the selection object itself. The environment is then
				// re-applied and gameplay restarted, and the energy check runs only when no energy
				// is left.
				if(GameManager._instances._IsEnvSelectionFromGamePlay)
				{
				GameManager._instances._EnvironmentSelectionRef.GetComponent<GuiScroll>().DestroyIndigators();//added in order to remove the indigators in env selcetion screen
				EnvironmentActivateHandler._Instance.SetEnvironment(EnvironmentActivateHandler._Instance._CurrentEnvId);
				
				EventHandler._instances.GameStartTrigger();
				GameManager._instances.LoadGamePlaySubScreens();
				GameManager._instances.mLevelProgressBarController.ActivateLevelBar(false);
				if (EnergySystemHandler.Instance.GetEnergyCountAlone <= 0) {
					GameManager._instances._LevelEditor.CheckEnergyStatus ();
				}
				GameManager._instances._IsEnvSelectionFromGamePlay = false;
				Destroy (GameManager._instances._EnvironmentSelectionRef.gameObject);
			}
				else
				{
				GameManager._instances._MainScreenManager.LoadScreen("MainScreen");
			}
			break;
	}
}
	void SelfDestroy()
	{
		Destroy(this.gameObject);
	}
}
