using UnityEngine;

/// <summary>
/// Shows one screen at a time, made from the prefab in _Screens with the screen's name. A new
/// screen is made once the current one has played its exit, as a child of this object.
/// </summary>
public class ScreenManager : MonoBehaviour {

	public GameObject[] _Screens;
	public string _FirstScreen;

	private GUIItemsManager mCurrentScreen;
	private GameObject mNextScreen;
	private bool mbClosing;

	// Use this for initialization
	void Start () {
		if (!string.IsNullOrEmpty(_FirstScreen))
		{
			LoadScreen(_FirstScreen);
		}
	}

	// Update is called once per frame
	void Update () {
		// A screen that destroyed itself is null here; one still exiting is waited for.
		if ((mNextScreen != null || mbClosing) && (mCurrentScreen == null || mCurrentScreen.State == eGUI_ITEMS_MANAGER_STATE.Exited))
		{
			ShowNextScreen();
		}
	}

	/// <summary>
	/// The current screen exits, then the named one replaces it. A name not in _Screens does
	/// nothing.
	/// </summary>
	public void LoadScreen(string pName)
	{
		foreach (GameObject tScreen in _Screens)
		{
			if (tScreen.name == pName)
			{
				mNextScreen = tScreen;
				if (mCurrentScreen == null)
				{
					ShowNextScreen();
				}
				else
				{
					mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				}
				return;
			}
		}
	}

	/// <summary>
	/// The current screen exits, then it and this manager's object are destroyed.
	/// </summary>
	public void closeScreenManager()
	{
		mbClosing = true;
		mNextScreen = null;
		if (mCurrentScreen != null)
		{
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}

	public void EnableInput()
	{
		SetInput(true);
	}

	public void DisableInput()
	{
		SetInput(false);
	}

	void SetInput(bool pState)
	{
		if (mCurrentScreen == null)
		{
			return;
		}
		foreach (GameObject tItem in mCurrentScreen._menuItems)
		{
			GUIItemButton tButton = (tItem == null) ? null : tItem.GetComponent<GUIItemButton>();
			if (tButton != null)
			{
				tButton.setDisabled(!pState);
			}
		}
	}

	void ShowNextScreen()
	{
		if (mCurrentScreen != null)
		{
			Destroy(mCurrentScreen.gameObject);
		}
		if (mbClosing)
		{
			Destroy(gameObject);
			return;
		}
		GameObject tScreen = (GameObject)Instantiate(mNextScreen);
		tScreen.name = mNextScreen.name;
		tScreen.transform.parent = transform;
		mCurrentScreen = tScreen.GetComponent<GUIItemsManager>();
		mCurrentScreen._screenManager = this;
		mNextScreen = null;
	}
}
