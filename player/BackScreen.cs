using UnityEngine;

/// <summary>
/// A screen with no class of its own: a message and a BackButton that leaves it for where the
/// player came from. Out of energy that is the main screen, the coins pop-up over the aquarium
/// closes and gives the aquarium its input back, and the other gameplay pop-ups go back to
/// fishing. A pop-up over my gear or the store closes and gives input back to the list behind
/// it; the collection returns to the environment selection or the main screen, as the settings
/// screen does.
/// </summary>
public class BackScreen : NullScreen {

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled || item.name != "BackButton")
		{
			return;
		}
		GameManager tGameManager = GameManager._instances;
		tGameManager._SoundSFX.SetSfx("Click");
		switch(name)
		{
		case "EnergyScreen":
			// As the pause screen's home; CheckEnergyStatus has already reset the gameplay.
			EventHandler._instances._rodmoment.gameObject.SetActive(false);
			EnvironmentActivateHandler._Instance.DeactivateEnvironment();
			tGameManager.LoadNullScene();
			tGameManager._MainScreenManager.LoadScreen("MainScreen");
			break;
		case "HabitatCoinsScreen":
			// The aquarium behind takes input again.
			tGameManager._MainScreenManager.EnableInput();
			_screenManager.LoadScreen("NullScene");
			break;
		case "LevelUnlockedInfoScreen":
			// The unlock screen has a manager of its own.
			_screenManager.LoadScreen("NullScene");
			tGameManager.LoadGamePlaySubScreens();
			break;
		case "CoinsScreen":
		case "TankFullPopup":
			tGameManager.LoadGamePlaySubScreens();
			break;
		case "CollectionScreen":
			if(tGameManager.IsScreenCommingFromEnvSelection)
			{
				tGameManager.IsScreenCommingFromEnvSelection = false;
				_screenManager.LoadScreen("EnvironmentSelection");
			}
			else
			{
				_screenManager.LoadScreen("MainScreen");
			}
			break;
		default:
			UiManager._instance.EnableStoreScreenManagerInput();
			State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			onExitCompleteCallBack = SelfDestroy;
			break;
		}
	}

	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
