/*
 * Runs the in-game HUD. Start registers it as GameManager.mGameplayRef, through which
 * UpdateCoinText can refresh the coin total, and animates the coin background once when
 * _IsAnimateCoinsBG is set. The Objective, Pause and How-to buttons pause play before loading
 * their screen, and the HUD itself never exits.
 */
using UnityEngine;

public class GamePlayItemSelection : GUIItemsManager {

	public GUIText _CoinsText;
	public GUIText _CashText;
	public GUIItemButton _CoinsBG;
	

	// Use this for initialization
	void Start ()
	{
		Init();
		GameManager._instances.mGameplayRef=this;
		// Appending string.Empty turns the coin total into text.
		_CoinsText.text = ScoresManager._instance.GetTotalCoins + string.Empty;
		if (GameManager._instances._IsAnimateCoinsBG) {
			_CoinsBG.GetComponent<PostEntryScale>().enabled=true;
			GameManager._instances._IsAnimateCoinsBG=false;
		} else {
			_CoinsBG.GetComponent<PostEntryScale>().enabled=false;
		}
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			switch(item.gameObject.name)
			{
			
				// CoinsButton and NoteButton are accepted but do nothing, not even a click sound.
				case "CoinsButton":
					
					break;
				case "NoteButton":
					
					break;
				case "ObjectiveButton":
					GameManager._instances._SoundSFX.SetSfx("GoalClick");
					EventHandler._instances._gamePause();
					GameManager._instances.LoadObjectivesScreen();
					break;
				case "PauseButton":
				GameManager._instances._SoundSFX.SetSfx("Click");
				EventHandler._instances._gamePause();
				GameManager._instances.LoadPauseScreen();
				break;
			case "HowToButton":
				GameManager._instances._SoundSFX.SetSfx("Click");
				EventHandler._instances._gamePause();
				GameManager._instances.LoadHowToScreen();
				break;

	
			}
			
		}
	}
	public override void OnEntryAnimationCompleted()
	{

	}
	public void UpdateCoinText()
	{
		_CoinsText.text = ScoresManager._instance.GetTotalCoins + string.Empty;
		// Refreshing the total also stops the coin background animation.
		_CoinsBG.GetComponent<PostEntryScale>().enabled=false;
	}
	/// <summary>
	/// The back button behaves like PauseButton.
	/// </summary>
	public override void OnBackButton()
	{
		GameManager._instances._SoundSFX.SetSfx("Click");
		EventHandler._instances._gamePause();
		GameManager._instances.LoadPauseScreen();
	}
}
