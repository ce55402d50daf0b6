using UnityEngine;

/// <summary>
/// A screen with no class of its own: a message and a BackButton that leaves it for where the
/// player came from. Out of energy that is the main screen, the coins pop-up over the aquarium
/// just closes, and the others go back to fishing.
/// </summary>
public class BackScreen : NullScreen {

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled || item.name != "BackButton")
		{
			return;
		}
		GameManager._instances._SoundSFX.SetSfx("Click");
		if(name == "EnergyScreen")
		{
			// As the pause screen's home; CheckEnergyStatus has already reset the gameplay.
			EventHandler._instances._rodmoment.gameObject.SetActive(false);
			EnvironmentActivateHandler._Instance.DeactivateEnvironment();
			GameManager._instances.LoadNullScene();
			GameManager._instances._MainScreenManager.LoadScreen("MainScreen");
		}
		else if(name == "HabitatCoinsScreen")
		{
			_screenManager.LoadScreen("NullScene");
		}
		else
		{
			GameManager._instances.LoadGamePlaySubScreens();
			// The unlock screen has a manager of its own.
			if(name == "LevelUnlockedInfoScreen")
			{
				_screenManager.LoadScreen("NullScene");
			}
		}
	}
}
