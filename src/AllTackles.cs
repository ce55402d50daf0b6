using UnityEngine;

/// <summary>
/// My gear's list of every bought rod, then every bought reel; item i is _ItemButtons[i]. It tells
/// UiManager where the rods end (_TotalUnlockedRodsCount) and where the reels end
/// (_TotalUnlockedReelsCount), as AllTackelsInfoScreen reads them. A press opens the info screen.
/// </summary>
public class AllTackles : GUIItemsManager
{
	public GUIItemButton[] _ItemButtons;
	public GUIItemImage[] _ItemImages;
	public GUIText[] _ItemNames;

	// Use this for initialization
	void Start()
	{
		UiManager tempUiManager = UiManager._instance;
		GameManager tempGameManager = GameManager._instances;
		tempUiManager._TotalUnlockedRodsCount = PlayerPrefsDataHandler._instance.TotalUnlockedRods;
		tempUiManager._TotalUnlockedReelsCount = tempUiManager._TotalUnlockedRodsCount + PlayerPrefsDataHandler._instance.TotalUnlockedReels;
		for(int i = 0; i < _ItemButtons.Length; i++)
		{
			_ItemButtons[i].gameObject.SetActive(i < tempUiManager._TotalUnlockedReelsCount);
			if(i < tempUiManager._TotalUnlockedRodsCount)
			{
				_ItemImages[i].guiTexture.texture = tempGameManager._RodDataHandler._RodRendereres[i];
				_ItemNames[i].text = tempGameManager._RodDataHandler._RodRendereres[i].name;
			}
			else if(i < tempUiManager._TotalUnlockedReelsCount)
			{
				_ItemImages[i].guiTexture.texture = tempGameManager._ReelDataHandler._ReelRendereres[i - tempUiManager._TotalUnlockedRodsCount];
				_ItemNames[i].text = tempGameManager._ReelDataHandler._ReelRendereres[i - tempUiManager._TotalUnlockedRodsCount].name;
			}
		}
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			UiManager._instance._ClickedButtonIndex = System.Array.IndexOf(_ItemButtons, item);
			UiManager._instance.LoadAllTackelsInfoScreen();
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
}
