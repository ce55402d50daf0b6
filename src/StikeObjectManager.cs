/*
 * Exits as soon as its entry animation completes, then destroys itself, re-enabling main-screen
 * input first when _IsMainScreen is set.
 */
using UnityEngine;

public class StikeObjectManager : GUIItemsManager {
	public bool _IsMainScreen;
	// Use this for initialization
	void Start ()
	{
	
		Init();
	}
	public override void OnEntryAnimationCompleted ()
	{
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	void SelfDestroy()
	{
		if(_IsMainScreen){
			GameManager._instances._MainScreenManager.EnableInput ();
		}
		Destroy(this.gameObject); 
	}
}
