/*
 * Runs the gear screen: a row of category buttons, each of which loads a matching page into a
 * separately instantiated sub-screen manager. Awake creates that manager and registers both it and
 * this object with UiManager. Start then initialises the base item manager and asks UiManager to
 * set up the sub-screens. Leaving through the Back item or the device back button closes the
 * sub-screens and starts the exit animation. When that animation ends, the screen either returns
 * to gameplay or loads the main screen, and the instantiated sub-screen object is destroyed in
 * both cases.
 */
using UnityEngine;
using AnimatedItemsMangerList;

public class MyGearGUIItemsManager : GUIItemsManager {

	public GameObject _MyGearScreenManager;
	ScreenManager mMyGearSubScreenManager;
	
	public GameObject mScreenManager;
	
	public GUIText _SubTitleText;
	public Texture2D[] _PressedTextures;
	public Texture2D[] _NormalTextures;
	public GUIItemButton[] _MyGearButtons;
	
	private void Awake()
	{
		// This runs in Awake so that UiManager already holds both references when this object's
		// Start asks it to set up the sub-screens.
		mScreenManager = (GameObject)Instantiate(_MyGearScreenManager);
		mMyGearSubScreenManager = mScreenManager.GetComponent<ScreenManager>();
		UiManager._instance._MyGearScreenManager = mMyGearSubScreenManager;
		UiManager._instance._mMyGearScreenRef = this;
	} // end Awake()
	
	// Use this for initialization
	void Start () {
		Init();
		UiManager._instance.InstantiateMyGearSubscreenManager();
		ActiveSelectedButton(0);
	} // end Start()
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Any selection made outside the Settled state is ignored, and no click sound plays for
		// it.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "AllTackles")
			{
				// The index passed to ActiveSelectedButton is the button's position in the button
				// and texture arrays: 0 for tackles, 1 for rods, 2 for reels, 3 for threads and 4
				// for lures.
				ActiveSelectedButton(0);
				_SubTitleText.text = "MY TACKELS";
	            mMyGearSubScreenManager.LoadScreen("AllTackles");
			}
			else if(item.name == "LureButton")
			{
				ActiveSelectedButton(4);
				_SubTitleText.text = "MY LURES";
	            mMyGearSubScreenManager.LoadScreen("LureSelectionScreen");
			}
			else if(item.name == "ThreadButton")
			{
				ActiveSelectedButton(3);
				_SubTitleText.text = "MY THREADS";
	            mMyGearSubScreenManager.LoadScreen("ThreadSelection");
			}
			else if(item.name == "ReelButtton")
			{
				ActiveSelectedButton(2);
				_SubTitleText.text = "MY REELS";
	            mMyGearSubScreenManager.LoadScreen("ReelSelection");
			}
			else if(item.name == "RodButton")
			{
				ActiveSelectedButton(1);
				_SubTitleText.text = "MY RODS";
	            mMyGearSubScreenManager.LoadScreen("RodSelection");
			}
			else if(item.name == "BackButton")
			{
				mMyGearSubScreenManager.closeScreenManager();
				UiManager._instance.DestroyMyGearSubscreenManager();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
            }
			
			// The sound plays for any item selected while settled, including names that match no
			// branch.
			GameManager._instances._SoundSFX.SetSfx("Click");
        }
	}

	public override void OnBackButton()
	{
		mMyGearSubScreenManager.closeScreenManager();
		UiManager._instance.DestroyMyGearSubscreenManager();
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}
	
	public override void OnExitAnimationCompleted ()
	{
		// The flag is cleared at the end of this branch, so a later exit that did not start from
		// gameplay goes back to the main screen.
		if(GameManager._instances._ISGearScreenFromGamePlay)
		{
			onExitCompleteCallBack = SelfDestroy;
			EventHandler._instances.GameStartTrigger();
			GameManager._instances.LoadGamePlaySubScreens();
			GameManager._instances.mLevelProgressBarController.ActivateLevelBar(false);
			GameManager._instances._ISGearScreenFromGamePlay = false;
		}
		else
		{
			GameManager._instances._MainScreenManager.LoadScreen("MainScreen");
		}
		 
		Destroy(mScreenManager);
	}

    public void ActiveSelectedButton(int pICurrent)
    {
        // The loop is bounded by _NormalTextures, so _PressedTextures and _MyGearButtons need at
        // least as many entries. An index outside that range leaves every button showing its
        // normal texture.
        for (int i = 0; i < _NormalTextures.Length; i++)
        {
            if (i == pICurrent)
            {
                _MyGearButtons[i].guiTexture.texture = _PressedTextures[i];
                // The pressed texture is also stored as the button's normal-state texture, so the
                // selected button keeps that look as its normal state.
                _MyGearButtons[i].GetComponent <GUIItemButton>()._texNormalState = _PressedTextures[i];
            }
            else
            {
                _MyGearButtons[i].guiTexture.texture = _NormalTextures[i];
                _MyGearButtons[i].GetComponent<GUIItemButton>()._texNormalState = _NormalTextures[i];
            }
        }
    }
	
	private void SelfDestroy()
	{
		Destroy(gameObject);
	}
	
} // end MyGearGUIItemsManager
