/*
 * Background of the tank selection screen, registered on GameManager at Start. Back leaves for the
 * environment selection screen when GameManager says the screen came from there, clearing that
 * flag. Otherwise it leaves for the main screen. It then destroys both habitat popup managers and
 * exits.
 */
using UnityEngine;

public class TankSelectionBGGUIItemsManager : GUIItemsManager {
	
	public GameObject _BackButton;
	
	HabitatScreenDataHandler mHabitatDataHandler;
	
	// Use this for initialization
	void Start () {
	
		GameManager._instances._TankSelectionBGGUIItemsManager = this;
		Init();
		
		mHabitatDataHandler = UiManager._instance.GetComponent<HabitatScreenDataHandler>();
	}
	
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			
			// While a tank popup has set this flag, the on-screen back button does nothing except
			// play the click.
			if(!mHabitatDataHandler._IsUnlockTankScreenActived)
			{
				if(item.name == "BackButton")
				{
					
					if(GameManager._instances.IsScreenCommingFromEnvSelection)
					{
						GameManager._instances.IsScreenCommingFromEnvSelection = false;
						GameManager._instances._MainScreenManager.LoadScreen("EnvironmentSelection");
					}
					else{
						mHabitatDataHandler.LoadMainScreen();
					}
					
					// These managers are held by the data handler, which outlives this screen, so
					// they are destroyed here by reference. Unity's null test is also true for an
					// object already destroyed.
					if(mHabitatDataHandler._HabitatScreenManager != null)
					{
						Destroy(mHabitatDataHandler._HabitatScreenManager.gameObject);
					}
					
					if(mHabitatDataHandler._HabitatScreenManager3 != null)
					{
						Destroy(mHabitatDataHandler._HabitatScreenManager3.gameObject);
					}
					
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = SelfDestroy;
				}
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	public override void OnExitAnimationCompleted ()
	{
		
	}
	
	public override void OnBackButton ()
	{
		
		if(GameManager._instances.IsScreenCommingFromEnvSelection)
		{
			GameManager._instances._MainScreenManager.LoadScreen("EnvironmentSelection");
			GameManager._instances.IsScreenCommingFromEnvSelection = false;
		}
		else{
			mHabitatDataHandler.LoadMainScreen();
		}
		
		if(mHabitatDataHandler._HabitatScreenManager != null)
		{
			Destroy(mHabitatDataHandler._HabitatScreenManager.gameObject);
		}
		
		if(mHabitatDataHandler._HabitatScreenManager3 != null)
		{
			Destroy(mHabitatDataHandler._HabitatScreenManager3.gameObject);
		}
		
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
