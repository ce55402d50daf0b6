/*
 * Shows the name, image, strength and speed of one rod or reel picked by UiManager's clicked
 * button index, and saves it as equipped when the equip button is pressed. Start caches the
 * GameManager and UiManager singletons and then fills the labels. SetAllTackels walks the
 * environment and rod arrays in nested order, treating each entry as one position in the saved
 * unlocked string. Indexes below the unlocked-rod count are rods. Indexes below the unlocked-reel
 * count are reels, shifted by the rod count. Both back paths re-enable store input and exit with
 * SelfDestroy as the exit callback.
 */
using UnityEngine;
using System.Text;

public class AllTackelsInfoScreen : GUIItemsManager
{
	public GUIText _Name;
	public Texture2D _DisabledTextures;
	
	public GUIItemImage _AllTackelsImage;
	
	public GUIText _Strength;
 	public GUIText _Speed;
	
	private GameManager mGameManager;
	
	private UiManager mUiManager;
	
	/// <summary>
	/// Flattened position across all environments' entries. It is advanced only for entries that
	/// have a matching character in the saved string, and it is reset to 0 before the reel pass.
	/// </summary>
	int mRodsCount = 0;
	//----------------------------------------------------------------------
	private void Start()
	{
		Init();
		
		mGameManager = GameManager._instances;
		
		mUiManager = UiManager._instance;
		
		SetAllTackels();
	}
	
	private void SetAllTackels()
	{
		// The rod test comes first. A clicked index of 2 with 3 unlocked rods shows a rod, and an
		// index of 3 or more falls through to the reel test.
		if(mUiManager._ClickedButtonIndex < mUiManager._TotalUnlockedRodsCount)
		{
			string tempStr = PlayerPrefsDataHandler._instance._GetUnlockedRods;
			StringBuilder tempSb = new StringBuilder(tempStr);
			for(int envItr = 0 ; envItr  < mGameManager._RodDataHandler.EnivBase.Length ; envItr ++)
			{
				for(int dataItr = 0 ; dataItr < mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore.Length ; dataItr ++)
				{
					// Entries past the end of the saved string are skipped and not counted.
					if( mRodsCount < tempStr.Length)
					{
						// Each character of the saved string is one digit per entry, and 1 marks
						// it unlocked. int.Parse throws on a non-digit character.
						int unlockedStatus = int.Parse(tempSb[mRodsCount].ToString());
						if( unlockedStatus == 1 && mRodsCount == UiManager._instance._ClickedButtonIndex)
						{
							_Name.text = mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore[dataItr]._RodName;
							_AllTackelsImage.guiTexture.texture = mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore[dataItr]._RodImage;
							_Strength.text = mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore[dataItr]._Strength+"";
							_Speed.text = mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore[dataItr]._Speed+"";
						}
						mRodsCount ++;
					}
				}
			}
		}
		else if(mUiManager._ClickedButtonIndex < mUiManager._TotalUnlockedReelsCount )
		{
			mRodsCount = 0;
			string tempStr = PlayerPrefsDataHandler._instance._GetUnlockedReels;
			StringBuilder tempSb = new StringBuilder(tempStr);
			for(int envItr = 0 ; envItr  < mGameManager._RodDataHandler.EnivBase.Length ; envItr ++)
			{
				for(int dataItr = 0 ; dataItr < mGameManager._RodDataHandler.EnivBase[envItr]._rodDataStore.Length ; dataItr ++)
				{
					if( mRodsCount < tempStr.Length)
					{
						int unlockedStatus = int.Parse(tempSb[mRodsCount].ToString());
						// Reel positions follow the rods in the button order. With 3 unlocked rods
						// and a clicked index of 4, the reel at flattened position 1 is shown.
						if( unlockedStatus == 1 && (mUiManager._TotalUnlockedRodsCount + mRodsCount) == UiManager._instance._ClickedButtonIndex)
						{
							_Name.text = mGameManager._ReelDataHandler._enivSelection[envItr]._reelDataStore[dataItr]._ReelName ;
							_AllTackelsImage.guiTexture.texture = mGameManager._ReelDataHandler._enivSelection[envItr]._reelDataStore[dataItr]._ReelImage;
							_Strength.text = mGameManager._ReelDataHandler._enivSelection[envItr]._reelDataStore[dataItr]._Strength+"";
							_Speed.text = mGameManager._ReelDataHandler._enivSelection[envItr]._reelDataStore[dataItr]._Speed+"";
						}
						mRodsCount ++;
					}
				}
			}
		}
	}
	
	//----------------------------------------------------------------------	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				UiManager._instance.EnableStoreScreenManagerInput();
				State = eGUI_ITEMS_MANAGER_STATE.Exiting;
				onExitCompleteCallBack = SelfDestroy;
			}
			else if(item.name == "EquipeButton")
			{
				if(mUiManager._ClickedButtonIndex < mUiManager._TotalUnlockedRodsCount)
				{
					PlayerPrefs.SetInt("RodsEqipedIndex", mUiManager._ClickedButtonIndex);
				}
				else if(mUiManager._ClickedButtonIndex < mUiManager._TotalUnlockedReelsCount )
				{
					// The reel index is stored relative to the reels. A clicked index of 4 with 3
					// unlocked rods saves 1.
					PlayerPrefs.SetInt("ReelsEqipedIndex", mUiManager._ClickedButtonIndex - mUiManager._TotalUnlockedRodsCount);
				}
				
				// The popup stays open after equipping, and only the pressed button's texture
				// changes to the disabled image.
				item.guiTexture.texture = _DisabledTextures;
			}
			//-------------------------
			else if(item.name == "BuyButton")
			{
				
			}
			
			// The click sound plays for every item selected while Settled, including names that
			// match no branch.
			GameManager._instances._SoundSFX.SetSfx("Click");
		}
	}
	
	
	//----------------------------------------------------------------------
	public override void OnBackButton()
	{
		UiManager._instance.EnableStoreScreenManagerInput();
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;
	}
	
	private void SelfDestroy()
	{
		Destroy(gameObject);
	}
}
