using UnityEngine;

/// <summary>
/// The thread list, both in my gear and in the store; item i is _ItemButtons[i]. In the store every
/// thread shows, a lock mark on those not bought; in my gear only the bought ones show. A press
/// opens the thread's info screen.
/// </summary>
public class StoreThreadSelectionHandler : GUIItemsManager
{
	public GUIItemButton[] _ItemButtons;
	public GUIItemImage[] _LockImages;

	// Use this for initialization
	void Start()
	{
		GameManager._instances._StoreThreadSelectionHandler = this;
		string tempUnlocked = PlayerPrefsDataHandler._instance._GetUnlockedThreads;
		for(int i = 0; i < _ItemButtons.Length; i++)
		{
			if(UiManager._instance._ISStoreScreenActived)
				SetUnlockRod(i, tempUnlocked[i] == '0');
			else
				_ItemButtons[i].gameObject.SetActive(tempUnlocked[i] != '0');
		}
		Init();
	}

	/// <summary>
	/// Shows item pIndex as locked or, with false, as bought.
	/// </summary>
	public void SetUnlockRod(int pIndex, bool pIsLocked)
	{
		_LockImages[pIndex].gameObject.SetActive(pIsLocked);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			UiManager._instance._ClickedButtonIndex = System.Array.IndexOf(_ItemButtons, item);
			UiManager._instance.LoadThreadInfoScreen();
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
}
