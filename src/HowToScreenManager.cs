/*
 * Pages through instructions: only one image from _Ins and its text from _InsText is active at a
 * time. The arrows step through the pages and wrap at both ends. Close and the device back button
 * resume the game and reload the gameplay sub-screens directly, without starting an exit
 * animation.
 */
using UnityEngine;

public class HowToScreenManager : GUIItemsManager {
	
	public GameObject[] _Ins;
	public GameObject[] _InsText;
	
	int miInsIndex = 0;
	
	enum eSelectedState{None, Home, Resume};
	eSelectedState mSelectedState;
	
	// Use this for initialization
	void Start () {
	
		
		Init();
		// miInsIndex starts at 0, so the first page shows on opening.
		for(int i =0; i < _Ins.Length; i++)
		{
			if(i == miInsIndex)
			{
				_Ins[i].SetActive(true);
				_InsText[i].SetActive(true);
			}
			else
			{
				_Ins[i].SetActive(false);
				_InsText[i].SetActive(false);
			}
		}
		
	}
	
	/// <summary>
	/// Wraps both ways. With 4 pages, right from 3 goes to 0 and left from 0 goes to 3. _InsText
	/// needs as many entries as _Ins.
	/// </summary>
	void SetIns(bool pIsRight)
	{
		if(pIsRight)
		{
			miInsIndex ++;
			if(miInsIndex >= _Ins.Length)
			{
				miInsIndex = 0;
			}
		}
		else
		{
			miInsIndex --;
			if(miInsIndex < 0)
			{
				miInsIndex = _Ins.Length -1;
			}
		}
		
		for(int i =0; i < _Ins.Length; i++)
		{
			if(i == miInsIndex)
			{
				_Ins[i].SetActive(true);
				_InsText[i].SetActive(true);
			}
			else
			{
				_Ins[i].SetActive(false);
				_InsText[i].SetActive(false);
			}
		}
	}
	
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Arrow clicks count only once the screen has settled.
		if(this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "LeftArrow")
			{
				SetIns(false);
			}
			else if(item.name == "RightArrow")
			{
				SetIns(true);
			}
			else if(item.name == "Close")
			{
				EventHandler._instances._gameResume();
				GameManager._instances.LoadGamePlaySubScreens();
			}
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	public override void OnBackButton ()
	{
		EventHandler._instances._gameResume();
		GameManager._instances.LoadGamePlaySubScreens();
	}
	
	public override void OnExitAnimationCompleted ()
	{
		switch (mSelectedState){
		
		case eSelectedState.Home:
			
			GameManager._instances._MainScreenManager.LoadScreen("MainScreen");
			
			break;
		
		case eSelectedState.Resume:
			
			break;
		}
	}
	
	void SelfDestroy()
	{
		Destroy(gameObject);
	}
	
}
