using UnityEngine;

/// <summary>
/// The environment selection screen. Its buttons are named "Env" plus the environment index;
/// GuiScroll pages them and EnvSwipingController, on the same object, keeps a swipe from counting
/// as a press. The sub menu (EnvironmentSubGuiitemsManager) is opened beside it.
/// </summary>
public class EnvironmentSelectionGUIItemsManager : GUIItemsManager
{
	public GameObject _EnvironmentSubMenu;
	GameObject mSubMenu;

	void Awake()
	{
		GameManager._instances._EnvironmentSelectionRef = this;
	}

	// Use this for initialization
	void Start()
	{
		Init();
		mSubMenu = (GameObject)Instantiate(_EnvironmentSubMenu);
		mSubMenu.GetComponent<EnvironmentSubGuiitemsManager>()._EnvironmentSelectionRef = this;
	}

	/// <summary>
	/// An unlocked environment (index below UnlockedEnvironment) starts fishing there, as the sub
	/// menu's back to gameplay does, and the selection, its sub menu and page indicators go away.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name.StartsWith("Env") && !GetComponent<EnvSwipingController>()._IsSwiping)
		{
			GameManager._instances._SoundSFX.SetSfx("Click");
			int tempEnvId = int.Parse(item.name.Substring(3));
			if(tempEnvId < PlayerPrefs.GetInt("UnlockedEnvironment"))
			{
				GetComponent<GuiScroll>().DestroyIndigators();
				EnvironmentActivateHandler._Instance.SetEnvironment(tempEnvId);
				EventHandler._instances.GameStartTrigger();
				GameManager._instances.LoadGamePlaySubScreens();
				GameManager._instances.mLevelProgressBarController.ActivateLevelBar(false);
				if(EnergySystemHandler.Instance.GetEnergyCountAlone <= 0)
				{
					GameManager._instances._LevelEditor.CheckEnergyStatus();
				}
				GameManager._instances._IsEnvSelectionFromGamePlay = false;
				Destroy(mSubMenu);
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Leaving for another screen also removes the page indicators.
	/// </summary>
	public override void OnExitAnimationCompleted()
	{
		GetComponent<GuiScroll>().DestroyIndigators();
	}
}
