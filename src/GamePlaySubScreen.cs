/*
 * Opens the store from gameplay. Each listed button (Rod, Reel, Thread, Lure and Store) loads the
 * null scene, records Store and starts the exit. After the exit animation,
 * OnExitAnimationCompleted loads StoreScreen, marks it as coming from gameplay, deactivates the
 * level bar and resets gameplay state.
 */
using UnityEngine;

public class GamePlaySubScreen : GUIItemsManager {

	private enum eSelectedState  {
		None,
		MyGear,
		Store,
	}
	private eSelectedState mSelectedState = eSelectedState.None;
	private ScreenManager _SubScreenManager;
	private GameObject mSliderManager;
	private ScreenManager _MainScreenManager;
	// Use this for initialization
	void Start () {
		Init();
		// This is cached here and used after the exit animation, so Start must run first.
		_MainScreenManager = GameManager._instances._MainScreenManager; 
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.gameObject.name)
			{
				case "Rod":
				GameManager._instances.LoadNullScene();
				mSelectedState = eSelectedState.Store;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				break;
				
				case "Reel":
				GameManager._instances.LoadNullScene();
				mSelectedState = eSelectedState.Store;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				break;
			
			    case "Thread":
				GameManager._instances.LoadNullScene();
				mSelectedState = eSelectedState.Store;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				break;
			
			    case "Lure":
				GameManager._instances.LoadNullScene();
				mSelectedState = eSelectedState.Store;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				break;
				
		    	case "Store":
				GameManager._instances.LoadNullScene();
					mSelectedState = eSelectedState.Store;
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				break;
				
			}
			// The click plays for any tap while Settled, including names with no case.
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	public override void OnExitAnimationCompleted ()
	{	
		// None falls to default and loads nothing.
		switch(mSelectedState)
		{
		case eSelectedState.MyGear:
			_MainScreenManager.LoadScreen("MyGearScreen");
			GameManager._instances._ISGearScreenFromGamePlay=true;
			GameManager._instances.mLevelProgressBarController.DeactivateLevelBar();
			EventHandler._instances.resetAllGamePlay();

			break;
		case eSelectedState.Store:
			_MainScreenManager.LoadScreen("StoreScreen");
			GameManager._instances._IsStoreFromGameplay=true;
			GameManager._instances.mLevelProgressBarController.DeactivateLevelBar();
			EventHandler._instances.resetAllGamePlay();

			break;
		default:
			break;
		}
	}
}
