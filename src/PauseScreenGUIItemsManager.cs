/*
 * Pause menu with two ways out. Home and the device back button reset gameplay, hide the rod and
 * level bar, deactivate the environment and start the exit animation with self-destruction as its
 * completion callback; when the animation ends, the main screen is loaded. Resume hands control
 * back to gameplay without starting an exit.
 */
using UnityEngine;
using AnimatedItemsMangerList;

public class PauseScreenGUIItemsManager : GUIItemsManager {
	eSelectedState mSelectedState;

   
	// Use this for initialization
	void Start () {
		Init();
	} // end Start()
	
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "HomeButton")
			{
				EventHandler._instances.resetAllGamePlay();
                EventHandler._instances._rodmoment.gameObject.SetActive(false);
                GameManager._instances.mLevelProgressBarController.DeactivateLevelBar();
				// Recorded so that OnExitAnimationCompleted, which runs after the animation, knows
				// to load the main screen.
				mSelectedState = eSelectedState.Home;
                EnvironmentActivateHandler._Instance.DeactivateEnvironment();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			else if(item.name == "ResumeButton")
			{
				// Neither State nor mSelectedState changes on this path.
				EventHandler._instances._gameResume();
				GameManager._instances.LoadGamePlaySubScreens();
			}

			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	
	public override void OnExitAnimationCompleted ()
	{
		// Only Home acts here; Resume and None do nothing.
		switch(mSelectedState)
		{
		case eSelectedState.Home:
				GameManager._instances._MainScreenManager.LoadScreen("MainScreen");
				break;
		case eSelectedState.Resume:
				break;
		default:
				break;
		}
	}

    /// <summary>
    /// Behaves like the Home button.
    /// </summary>
    public override void OnBackButton()
    {
        EventHandler._instances.resetAllGamePlay();
        EventHandler._instances._rodmoment.gameObject.SetActive(false);
        GameManager._instances.mLevelProgressBarController.DeactivateLevelBar();
        mSelectedState = eSelectedState.Home;
        EnvironmentActivateHandler._Instance.DeactivateEnvironment();
        State = eGUI_ITEMS_MANAGER_STATE.Exiting;
        onExitCompleteCallBack = SelfDestroy;
    }
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
	
	enum eSelectedState
	{
		None,
		Home,
		Resume
	}
} // end PauseScreenGUIItemsManager
