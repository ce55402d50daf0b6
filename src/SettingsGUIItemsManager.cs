/*
 * Settings screen that toggles the tutorial and local-notification flags kept in PlayerPrefs, and
 * shows each flag as an on or off texture on its button. Awake creates a separate camera from
 * _SettingsCamera, and OnExitAnimationCompleted destroys it. Start refreshes both buttons from the
 * saved values. A click flips the saved int and runs the same refresh, so display and stored value
 * stay in step. The back buttons and the Escape key return to environment selection or the main
 * screen.
 */
using UnityEngine;
public class SettingsGUIItemsManager : GUIItemsManager
{
	private GUIItem mItem;
	
	public GUIItemButton _TutorialButton;
	public GUIItemButton _PushNotificationButton;
	public Texture2D 		_TutorialOnImage;
	public Texture2D 		_TutorialOffImage;
	public GameObject 		_SettingsCamera;
	private bool 			mIsPressed;
	private Vector3 		mMouseStartPos;
	private Vector3 		mMouseEndPos;
	private Vector3 		mTempMouseStartPos;
	private float 			mDistance;
	private GameObject		mCameraObj;
	private GUIItemButton 	mPressedObj;
	private Camera 			mCam;
	private float 			mMinPos;
	private float 			mMaxPos;
	private float 			mAdajustMultiplier;
	private	float 			mVolume;
	private GUIItemButton	mToggleButtonRef;
	private GUIItemButton	mPushNotificationRef;
	private bool			mbIsMouseDown = false;
	
	//----------------------------------------------------------------------
	void Awake()
	{
		mCameraObj = (GameObject)Instantiate(_SettingsCamera);
		mCam = mCameraObj.GetComponent<Camera>();
		mMinPos = 0.39f;
		mMaxPos = 0.87f;
		mAdajustMultiplier = 0.00265f;
		// The cached components have all three state textures overwritten during each refresh.
		mToggleButtonRef = _TutorialButton.GetComponent<GUIItemButton>();
		mPushNotificationRef = _PushNotificationButton.GetComponent<GUIItemButton>();
	}
	
	//----------------------------------------------------------------------
	void Start()
	{
		Init();
		SetTutorialButtonStatus();
		GetPushNotificationStatus();
	}
	
	//----------------------------------------------------------------------
	private void GetPushNotificationStatus()
	{
		// 0 means on. A missing key reads 0, so notifications start enabled.
		if (PlayerPrefs.GetInt("PushNotification") == 0)
		{
			_PushNotificationButton.GetComponent<GUITexture>().texture = _TutorialOnImage;
			// Setting the normal, selected and disabled textures alike stops a state change from
			// bringing back the other image.
			mPushNotificationRef._texNormalState = _TutorialOnImage;
			mPushNotificationRef._texSelectedState = _TutorialOnImage;
			mPushNotificationRef._texDisabledState = _TutorialOnImage;
			
			// Turn on local notification
			ExternalInterfaceHandler.IsLocalNotificationEnabled = true;
		}
		else
		{
			_PushNotificationButton.GetComponent<GUITexture>().texture = _TutorialOffImage;
			mPushNotificationRef._texNormalState = _TutorialOffImage;
			mPushNotificationRef._texSelectedState = _TutorialOffImage;
			mPushNotificationRef._texDisabledState = _TutorialOffImage;
			
			// Turn off local notification
			ExternalInterfaceHandler.IsLocalNotificationEnabled = false;
		}
	}
	
	//----------------------------------------------------------------------
	void SetTutorialButtonStatus()
	{
		// 0 means the tutorial is on and is the default. The off branch also clears _IsFirstTime.
		if (PlayerPrefs.GetInt("TutorialStatus") == 0)
		{
			_TutorialButton.GetComponent<GUITexture>().texture = _TutorialOnImage;
			mToggleButtonRef._texNormalState = _TutorialOnImage;
			mToggleButtonRef._texSelectedState = _TutorialOnImage;
			mToggleButtonRef._texDisabledState = _TutorialOnImage;
		}
		else
		{
			GameManager._instances._IsFirstTime = false;
			_TutorialButton.GetComponent<GUITexture>().texture = _TutorialOffImage;
			mToggleButtonRef._texNormalState = _TutorialOffImage;
			mToggleButtonRef._texSelectedState = _TutorialOffImage;
			mToggleButtonRef._texDisabledState = _TutorialOffImage;
		}
	}
	
	// Update is called once per frame
	//----------------------------------------------------------------------
	void Update()
	{
		checkUserButtonInput();
	}	
	
	//----------------------------------------------------------------------
	public override void OnEntryAnimationCompleted()
	{
	}
	
	//----------------------------------------------------------------------
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			//-------------------------
			if(item.name == "BackButton")
			{
				OnBack();
			}
			//-------------------------
			else if(item.name == "BackButton1")
			{
				OnBack();
			}
			//-------------------------
			else if(item.name == "TutorialButton")
			{
				if (PlayerPrefs.GetInt("TutorialStatus") == 1)//On
				{
					// Turning the tutorial back on resets HelpCounter to 0 and TargetTutorialCount
					// to 1, and sets _IsFirstTime again.
					GameManager._instances._IsFirstTime = true;
					PlayerPrefs.SetInt("HelpCounter", 0);
					PlayerPrefs.SetInt("TargetTutorialCount", 1);
					PlayerPrefs.SetInt("TutorialStatus", 0);
				}
				else
				{
					PlayerPrefs.SetInt("TutorialStatus", 1);
				}
				SetTutorialButtonStatus();
			}
			//-------------------------
			else if(item.name == "PushNotificationButton")
			{
				// Flips the value between 0 and 1. The refresh that follows pushes the new state
				// to ExternalInterfaceHandler.
				if (PlayerPrefs.GetInt("PushNotification") == 0)//On
				{
					PlayerPrefs.SetInt("PushNotification", 1);
				}
				else
				{
					PlayerPrefs.SetInt("PushNotification", 0);
				}
				GetPushNotificationStatus();
			}
	
			// The click sound plays for every item selected while Settled.
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}

	//----------------------------------------------------------------------
	private void OnBack()
	{
		// The flag is cleared when used, so a later back from this screen goes to the main screen.
		if(GameManager._instances.IsScreenCommingFromEnvSelection)
		{
			GameManager._instances.IsScreenCommingFromEnvSelection = false;
			GameManager._instances._MainScreenManager.LoadScreen ("EnvironmentSelection");
		}
		else
		{
			_screenManager.LoadScreen ("MainScreen");
		}
	}
	
	/// <summary>
	/// Checks the user button input.
	/// </summary>
	//----------------------------------------------------------------------
	public void checkUserButtonInput()
	{
		// Escape is checked every frame and is not gated by the Settled state the buttons require.
		if(Input.GetKeyDown (KeyCode.Escape)){		
			OnBack();
		}
	}
	
	//----------------------------------------------------------------------
	public override void OnExitAnimationCompleted()
	{
		// Only the camera created in Awake is destroyed here.
		Destroy(mCameraObj);
	}
}
