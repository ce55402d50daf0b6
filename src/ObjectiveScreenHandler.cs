/*
 * Shows the quest objectives of the current environment and lets the player claim coin rewards for
 * objectives already reached. Start fills each row from the quest data of the level editor's
 * environment id, then CheckIsQuestCompleted compares each stored progress count with its target.
 * Claimed state lives in one PlayerPrefs string per environment, with one character per objective
 * and '0' meaning unclaimed. A met objective shows a claim button if it is unclaimed, or the
 * completed image if it is claimed, and claimed objectives are counted towards achievements.
 * Pressing a claim button pays the coins and writes '1' into that objective's character.
 */
using UnityEngine;
using System.Text;

public class ObjectiveScreenHandler : MonoBehaviour
{
	/// <summary>
	/// These UI arrays are parallel and indexed by objective. Each must hold at least as many
	/// entries as _TargetCount, which bounds SetAllValues. _ObjectiveCompletedImgs sets the
	/// objective count used by the completion and achievement checks.
	/// </summary>
	public GUIText[] _TargetCount;
	public GUIText[] _CurrentCount;
	public GUIText[] _CoinsText;
	public GUIText[] _XpText;
	public GUIText[] _FishNames;
	public GUIItemButton[] _ClaimButtons;
	public GUIItemImage[] _EnvImages;
	public GUIItemImage[] _ObjectiveCompletedImgs;
	
	/// <summary>
	/// Holds the status key chosen by the environment's case in CheckIsQuestCompleted.
	/// UpdateClimeButton writes the claim back under this key.
	/// </summary>
	private string _currentEnvName;
	
	QuestHandler mQuestHandler;
	LevelEditor mLevelEditor;
	QuestsInfo mQuestInfo;
	/// <summary>
	/// Counts the met objectives whose status character is not '0'. It starts at 0 and grows only
	/// in CheckQuestStatus.
	/// </summary>
	int mCompletedObjectsCount;
	string mQuestStatusString;
    StringBuilder mQuestStatus;
	int mCurrentVal;
	char[] arr;
	void Start () {
		mQuestHandler = GameManager._instances._QuestDataHandler;
		mLevelEditor = GameManager._instances._LevelEditor;
		// SetAllValues must run first because it hides every claim button. CheckIsQuestCompleted
		// then shows only the buttons for met, unclaimed objectives.
		SetAllValues();
		CheckIsQuestCompleted();
	}
	
	void SetAllValues()
	{
		for(int i=0;i<_TargetCount.Length;i++)
		{
			// Every row reads the quest info of the environment selected by the level editor's id,
			// so that id must be a valid index into _EnvType.
			_FishNames[i].text = mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._DisplayObjective[i];
			_ClaimButtons[i].gameObject.SetActive(false);
			// The target is shown with a leading slash, so a target of 10 reads "/10".
			_TargetCount[i].text = "/" + mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i];
			_CoinsText[i].text = mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[i]+"";
			_XpText[i].text = mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._XpRange[i]+"";
			_EnvImages[i].guiTexture.texture = mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._fishImgs[i];
		}
	}
	
	public void OnButtonClickedStatus(GUIItem pItem)
	{
		// Each ClaimButtonN maps to objective N-1. For example, ClaimButton3 pays _CoinsRange[2]
		// and marks character 2 of the status string.
		if(pItem.name == "ClaimButton1")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[0]);
			// Showing the completed image and hiding the claim button gives the same state that
			// CheckQuestStatus sets up for a claimed objective on a later visit.
			_ObjectiveCompletedImgs[0].gameObject.SetActive(true);
			_ClaimButtons[0].gameObject.SetActive(false);
			UpdateClimeButton(0);
		}
		else if(pItem.name == "ClaimButton2")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[1]);
			_ObjectiveCompletedImgs[1].gameObject.SetActive(true);
			_ClaimButtons[1].gameObject.SetActive(false);
			UpdateClimeButton(1);
		}
		else if(pItem.name == "ClaimButton3")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[2]);
			_ObjectiveCompletedImgs[2].gameObject.SetActive(true);
			_ClaimButtons[2].gameObject.SetActive(false);
			UpdateClimeButton(2);
		}
		else if(pItem.name == "ClaimButton4")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[3]);
			_ObjectiveCompletedImgs[3].gameObject.SetActive(true);
			_ClaimButtons[3].gameObject.SetActive(false);
			UpdateClimeButton(3);
		}
		else if(pItem.name == "ClaimButton5")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[4]);
			_ObjectiveCompletedImgs[4].gameObject.SetActive(true);
			_ClaimButtons[4].gameObject.SetActive(false);
			UpdateClimeButton(4);
		}
		else if(pItem.name == "ClaimButton6")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[5]);
			_ObjectiveCompletedImgs[5].gameObject.SetActive(true);
			_ClaimButtons[5].gameObject.SetActive(false);
			UpdateClimeButton(5);
		}
		else if(pItem.name == "ClaimButton7")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[6]);
			_ObjectiveCompletedImgs[6].gameObject.SetActive(true);
			_ClaimButtons[6].gameObject.SetActive(false);
			UpdateClimeButton(6);
		}
		else if(pItem.name == "ClaimButton8")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[7]);
			_ObjectiveCompletedImgs[7].gameObject.SetActive(true);
			_ClaimButtons[7].gameObject.SetActive(false);
			UpdateClimeButton(7);
		}
		else if(pItem.name == "ClaimButton9")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[8]);
			_ObjectiveCompletedImgs[8].gameObject.SetActive(true);
			_ClaimButtons[8].gameObject.SetActive(false);
			UpdateClimeButton(8);
		}
		else if(pItem.name == "ClaimButton10")
		{
			ScoresManager._instance.UpdateCoins(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._CoinsRange[9]);
			_ObjectiveCompletedImgs[9].gameObject.SetActive(true);
			_ClaimButtons[9].gameObject.SetActive(false);
			UpdateClimeButton(9);
		}

		// The click sound plays for any item passed in, even one that matches no claim button
		// name.
		GameManager._instances._SoundSFX.SetSfx("Click");
	}
	
	/// <summary>
	/// Uses the _currentEnvName set by CheckQuestStatus, the only place a claim button is made
	/// visible, so the key is set whenever a claim can be pressed. It rewrites one character:
	/// status "0010" with index 1 becomes "0110". mCompletedObjectsCount is not changed here.
	/// </summary>
	void UpdateClimeButton(int index)
	{
		mQuestStatusString = PlayerPrefs.GetString(_currentEnvName);
        mQuestStatus = new StringBuilder(mQuestStatusString);
		
		// The index must fall inside the stored string, so the status string needs one character
		// per objective.
		char[] arr = mQuestStatusString.ToCharArray();
		arr[index] = '1';
		string s =null;
		
		// s starts as null, and in C# appending to a null string yields just the appended text, so
		// the loop rebuilds the whole string from the array.
		for(int i = 0; i < arr.Length; i++)
		{
			s+= arr[i].ToString();
		}
		
		PlayerPrefs.SetString(_currentEnvName, s);
	}

	public void CheckIsQuestCompleted()
	{
		// The cases differ in the PlayerPrefs key for the status string. Ids outside 0 to 15 match
		// no case, so neither claim buttons nor completed images are shown.
		switch(GameManager._instances._LevelEditor._EnvironmentId)
		{
		case 0:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				// Progress is a PlayerPrefs int keyed by the objective's object name, and an unset
				// key reads as 0. With a target of 10, a stored 12 passes and a stored 9 does not.
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					// CheckQuestStatus also records this key in _currentEnvName so that a later
					// claim writes to it.
					CheckQuestStatus(i,"pondQuestStatus");
				}
			}
			
			// Environment 0 counts an achievement only when every objective is claimed. The other
			// environments also count the halfway point through CheckAchievements. Each is counted
			// once: the claimed count it was counted at is kept per environment.
			if(mCompletedObjectsCount == _ObjectiveCompletedImgs.Length && PlayerPrefs.GetInt("AchievementCountedAt" + mLevelEditor._EnvironmentId) != mCompletedObjectsCount)
			{
				PlayerPrefs.SetInt("TotalNoOfAchievements" , (PlayerPrefs.GetInt("TotalNoOfAchievements")) + 1);
				PlayerPrefs.SetInt("AchievementCountedAt" + mLevelEditor._EnvironmentId, mCompletedObjectsCount);
			}
		break;
		
		case 1:
			// From here on, each case differs from case 0 in its status key and in calling
			// CheckAchievements after the loop.
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"River1QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 2:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"River2QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 3:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"River3QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 4:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Ocean1QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 5:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Ocean2QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 6:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Ocean3QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 7:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Lake1QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 8:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Lake2QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 9:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Lake3QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 10:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Trophical1QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 11:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Trophical2QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 12:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Trophical3QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 13:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Underground1QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 14:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Underground2QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		case 15:
			for(int i=0;i<_ObjectiveCompletedImgs.Length;i++)
			{
				if(PlayerPrefs.GetInt(mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectNames[i])>=mQuestHandler._EnvType[mLevelEditor._EnvironmentId]._QuestInfo._ObjectsTarget[i])
				{
					CheckQuestStatus(i,"Underground3QuestStatus");
				}
			}
			CheckAchievements();
		break;
		
		}
	}
	/// <summary>
	/// Compares against claimed objectives only. With 10 objectives, reaching 5 or 10 adds one
	/// achievement each. Integer division means 7 objectives trigger the halfway point at 3. A
	/// point already counted at this claimed count is not counted again on a later visit.
	/// </summary>
	void CheckAchievements()
	{
		// AchievementCountedAt stores the claimed count at which this environment last earned an
		// achievement. An unset key reads 0, so when no objective has been claimed the method
		// returns here.
		if(PlayerPrefs.GetInt("AchievementCountedAt" + mLevelEditor._EnvironmentId) == mCompletedObjectsCount)
		{
			return;
		}
		if(mCompletedObjectsCount == _ObjectiveCompletedImgs.Length/2)
		{
			PlayerPrefs.SetInt("TotalNoOfAchievements" , (PlayerPrefs.GetInt("TotalNoOfAchievements")) + 1);
			// Storing the count makes a revisit at the same claimed count return early, while
			// reaching the full count later still passes because the stored value then differs.
			PlayerPrefs.SetInt("AchievementCountedAt" + mLevelEditor._EnvironmentId, mCompletedObjectsCount);
		}
		else if(mCompletedObjectsCount == _ObjectiveCompletedImgs.Length)
		{
			// This branch is reached only when the count is not the halfway value. With 10
			// objectives, reaching 10 claimed after 5 were counted adds the second achievement.
			PlayerPrefs.SetInt("TotalNoOfAchievements" , (PlayerPrefs.GetInt("TotalNoOfAchievements")) + 1);
			PlayerPrefs.SetInt("AchievementCountedAt" + mLevelEditor._EnvironmentId, mCompletedObjectsCount);
		}
	}
	/// <summary>
	/// Reads the status from PlayerPrefs on every call. With "0100", index 0 shows a claim button,
	/// while index 1 counts as claimed and shows the completed image.
	/// </summary>
	void CheckQuestStatus(int pQuestIndex,string pEnvName)
	{
		_currentEnvName = pEnvName;
		mQuestStatusString = PlayerPrefs.GetString(pEnvName);
        mQuestStatus = new StringBuilder(mQuestStatusString);
        char[] arr = mQuestStatusString.ToCharArray();
		// Any digit other than 0 counts as claimed. The character at the index must be a digit to
		// parse.
		if(int.Parse(arr[pQuestIndex].ToString()) == 0)
		{
			_ClaimButtons[pQuestIndex].gameObject.SetActive(true);
		}
		else
		{
			mCompletedObjectsCount++;
			_ObjectiveCompletedImgs[pQuestIndex].gameObject.SetActive(true);
		}
		
		
	}
}
