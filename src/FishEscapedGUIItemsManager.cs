/*
 * Shows why a fish got away and offers ways to play on. Start plays the rod-up animation, picks
 * the reason text and image, clears the one-shot flags it used, hides the line and shows a
 * full-screen ad. Cash, Adds, Close and the back button restart the game and exit; Close and back
 * hand over to the energy check instead when no energy remains. Restart requests a rewarded video
 * and exits only through VideoCallback.
 */
using UnityEngine;

public class FishEscapedGUIItemsManager : GUIItemsManager {

	public GUIItemImage _Popups;
	public Texture2D[] _Imgs;
	public GUIText _ReasonText;

	string mReasonString;



	// Use this for initialization
	void Start ()
	{
		Init ();

		EventHandler._instances._fishScript.PlayRodUpAnimation ();
		// A snapped line outranks every other reason and uses image 0. All other reasons use image
		// 1 and are tested in order: before-hook, line too low, then the fallback text.
		if (GameManager._instances._IsLoadLinesnappedImg) {
			mReasonString = "THE LINE CAN BREAK \nIF THE GAUGE IS TOO HIGH !";
			_ReasonText.text = mReasonString;
			GameManager._instances._IsLoadLinesnappedImg=false;
			_Popups.guiTexture.texture=_Imgs[0];
		} else {
			if (GameManager._instances._IsFishEscapedBeforeHook) {
					mReasonString = "THE FISH CAN ESCAPE  \nIF YOU DON'T PRESS HOOK \n WHEN FISH BITE OCCURS!";
			} else if (GameManager._instances._IsLineTooLow) {
					GameManager._instances._IsLineTooLow=false;
					mReasonString = "THE FISH CAN ESCAPE \nIF THE GAUGE IS TOO LOW !";
			} else {
					mReasonString = "THE FISH CAN ESCAPE \nIF THE LINE IS TOO LOW !";
			}
			_ReasonText.text = mReasonString;
			_Popups.guiTexture.texture=_Imgs[1];
		}
		EventHandler._instances.DisableThreadRenderer();
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
		EventHandler._instances._IsFishEscaped = false;

	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.gameObject.name)
			{
			case "CashButton":
				EventHandler._instances.RestartGameTrigger();
				// Awards 50 cash on top of the restart and exit that AddsButton performs.
				ScoresManager._instance.UpdateCash(50);
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
				break;
			case "RestartButton":
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads,"1",VideoCallback);
				break;
			case "AddsButton":
				EventHandler._instances.RestartGameTrigger();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
				break;
			case "Close" :
				// If there is insufficient energy then load no energy screen else restart the game
				if (EnergySystemHandler.Instance.GetEnergyCountAlone <= 0) {

				GameManager._instances._LevelEditor.CheckEnergyStatus ();			
				}
				else{
				EventHandler._instances.RestartGameTrigger();

					}
			State = eGUI_ITEMS_MANAGER_STATE.Exiting;
			onExitCompleteCallBack = SelfDestroy;
				break;
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
		
	}
	void VideoCallback(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		if(reqType == eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			// Only a reported status of exactly "true" for id "1", the id sent by RestartButton,
			// grants three throws and three energy and exits. Any other answer leaves the popup
			// open.
			if(receivedStatus == "true")
			{
				switch (requestedId) {
				case "1":
					GameManager._instances._LevelEditor._NoOfThrows+=3;
					DataHandler.EnergyCount += 3;
					EnergySystemHandler.Instance.EnergyRefilled();
					EventHandler._instances.RestartGameTrigger();
					State = eGUI_ITEMS_MANAGER_STATE.Exiting;
					onExitCompleteCallBack = SelfDestroy;
					break;
				}
			}
		}
	}
	
	public override void OnExitAnimationCompleted ()
	{
		// Sets the before-hook flag that Start tests, once the popup has fully exited.
		GameManager._instances._IsFishEscapedBeforeHook=true;
	}
	void SelfDestroy()
	{
		Destroy(this.gameObject); 
	}
	/// <summary>
	/// Behaves the same as the Close button.
	/// </summary>
	public override void OnBackButton()
	{
		// If there is insufficient energy then load no energy screen else restart the game

		if (EnergySystemHandler.Instance.GetEnergyCountAlone <= 0) {
				GameManager._instances._LevelEditor.CheckEnergyStatus ();			
				}
				else{
				EventHandler._instances.RestartGameTrigger();

						}
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
	}
}
