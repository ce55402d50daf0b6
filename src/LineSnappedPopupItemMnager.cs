using UnityEngine;
using AnimatedItemsMangerList;

public class LineSnappedPopupItemMnager : GUIItemsManager {
	int count;
	// Use this for initialization
	void Start () {
		// Exiting starts right after Init, so the popup only plays its exit animation and then
		// destroys itself.
		Init();
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	} // end Start()
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void OnExitAnimationCompleted ()
	{
		count++;
		// Only the fifth call loads the fish-escaped screen. All other calls just increment count.
		if(count == 5)
		{
			GameManager._instances.LoadFishEscapedScreen();
			EventHandler._instances._fishScript.PlayRodUpAnimation();
		}
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
