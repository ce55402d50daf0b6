/*
 * Opens the objectives screen by instantiating its prefab in Start. The Back item or the device
 * back button closes it by reloading the gameplay sub-screens, destroying that instance and
 * resuming the game.
 */
using UnityEngine;
using AnimatedItemsMangerList;

public class ObjectivesGUIItemsManager : GUIItemsManager {
	
	public GameObject _ObjectivesScreen;
	GameObject mObjectiveScreen;
	// Use this for initialization
	void Start () {
		Init();
		mObjectiveScreen = (GameObject)Instantiate(_ObjectivesScreen);
	} // end Start()

	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Back")
			{
				GameManager._instances.LoadGamePlaySubScreens();
				Destroy(mObjectiveScreen);
				EventHandler._instances._gameResume();
			}
			
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}

    /// <summary>
    /// Takes the same steps as the Back item, but without the Settled check or the click sound.
    /// </summary>
    public override void OnBackButton()
    {
        GameManager._instances.LoadGamePlaySubScreens();
        Destroy(mObjectiveScreen);
        EventHandler._instances._gameResume();
    }

} // end ObjectivesGUIItemsManager
