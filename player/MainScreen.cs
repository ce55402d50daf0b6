using UnityEngine;

/// <summary>
/// The main screen: play (the environment selection), the aquarium, settings and my gear.
/// </summary>
public class MainScreen : GUIItemsManager {

	// Use this for initialization
	void Start () {
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.name)
			{
			case "PlayButton":
				_screenManager.LoadScreen("EnvironmentSelection");
				break;
			case "AquariumButton":
				UiManager._instance._IsFromMainScreen = true;
				_screenManager.LoadScreen("HabitatScreen");
				break;
			case "SettingsButton":
				_screenManager.LoadScreen("SettingsScreen");
				break;
			case "MyGearButton":
				_screenManager.LoadScreen("MyGearScreen");
				break;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
}
