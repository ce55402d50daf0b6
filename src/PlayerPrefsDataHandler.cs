using UnityEngine;

/// <summary>
/// Reads and writes the saved tackle state. Unlock strings hold one digit per item, '0' locked.
/// On the first run it writes the starting values; GameManager must be awake before this, and
/// HabitatScreenDataHandler must sit on the same object.
/// </summary>
public class PlayerPrefsDataHandler : MonoBehaviour
{
	public static PlayerPrefsDataHandler _instance;
	public int _StartEnergy;

	/// <summary>
	/// The quest status keys of environments 0 to 15, as ObjectiveScreenHandler reads them.
	/// </summary>
	string[] mQuestStatusKeys = { "pondQuestStatus", "River1QuestStatus", "River2QuestStatus", "River3QuestStatus",
		"Ocean1QuestStatus", "Ocean2QuestStatus", "Ocean3QuestStatus", "Lake1QuestStatus", "Lake2QuestStatus",
		"Lake3QuestStatus", "Trophical1QuestStatus", "Trophical2QuestStatus", "Trophical3QuestStatus",
		"Underground1QuestStatus", "Underground2QuestStatus", "Underground3QuestStatus" };

	public string _GetUnlockedRods { get { return PlayerPrefs.GetString("UnlockedRods"); } }
	public string _GetUnlockedReels { get { return PlayerPrefs.GetString("UnlockedReels"); } }
	public string _setUnlockedReels { set { PlayerPrefs.SetString("UnlockedReels", value); } }
	public string _GetUnlockedLures { get { return PlayerPrefs.GetString("UnlockedLures"); } }
	public string _setUnlockedLures { set { PlayerPrefs.SetString("UnlockedLures", value); } }
	public string _GetUnlockedThreads { get { return PlayerPrefs.GetString("UnlockedThreads"); } }

	public int _GetRodsEqipedIndex { get { return PlayerPrefs.GetInt("RodsEqipedIndex"); } }
	public int _GetReelsEqipedIndex { get { return PlayerPrefs.GetInt("ReelsEqipedIndex"); } }
	public int _GetLuresEqipedIndex { get { return PlayerPrefs.GetInt("LuresEqipedIndex"); } }
	public int _GetThreadsEqipedIndex { get { return PlayerPrefs.GetInt("ThreadsEqipedIndex"); } }

	public int TotalUnlockedRods { get { return PlayerPrefs.GetInt("TotalUnlockedRods"); } }
	public int TotalUnlockedReels { get { return PlayerPrefs.GetInt("TotalUnlockedReels"); } }
	public int TotalUnlockedThreads { get { return PlayerPrefs.GetInt("TotalUnlockedThreads"); } }

	void Awake()
	{
		_instance = this;
		if(PlayerPrefs.GetInt("FirstRun") == 0)
		{
			SetFirstRunValues();
			PlayerPrefs.SetInt("FirstRun", 1);
		}
	}

	/// <summary>
	/// Item, tank and objective counts come from the scene's data: the tackle renderer arrays,
	/// _TankMaxSlots and each environment's _ObjectsTarget.
	/// </summary>
	void SetFirstRunValues()
	{
		GameManager tempGameManager = GameManager._instances;
		PlayerPrefs.SetString("UnlockedRods", FirstItemUnlocked(tempGameManager._RodDataHandler._RodRendereres.Length));
		PlayerPrefs.SetString("UnlockedReels", FirstItemUnlocked(tempGameManager._ReelDataHandler._ReelRendereres.Length));
		PlayerPrefs.SetString("UnlockedLures", FirstItemUnlocked(tempGameManager._LuresDataHandler._LureRendereres.Length));
		PlayerPrefs.SetString("UnlockedThreads", FirstItemUnlocked(tempGameManager._RopeDataHandler._ThreadRendereres.Length));
		PlayerPrefs.SetInt("TotalUnlockedRods", 1);
		PlayerPrefs.SetInt("TotalUnlockedReels", 1);
		PlayerPrefs.SetInt("TotalUnlockedLures", 1);
		PlayerPrefs.SetInt("TotalUnlockedThreads", 1);
		PlayerPrefs.SetInt("IsLureUnlock0", 1);

		PlayerPrefs.SetInt("UnlockedTanks", 1);
		PlayerPrefs.SetString("SlotsStatus", new string('0', GetComponent<HabitatScreenDataHandler>()._TankMaxSlots.Length));

		PlayerPrefs.SetInt("UnlockedEnvironment", 1);
		QuestHandler tempQuestHandler = tempGameManager._QuestDataHandler;
		for(int i = 0; i < tempQuestHandler._EnvType.Length; i++)
		{
			PlayerPrefs.SetString(mQuestStatusKeys[i], new string('0', tempQuestHandler._EnvType[i]._QuestInfo._ObjectsTarget.Length));
		}

		DataHandler.EnergyCount = _StartEnergy;
		PlayerPrefs.SetInt("LevelNo", 1);
		PlayerPrefs.SetInt("TargetTutorialCount", tempGameManager._MaxTutorialsCount);
	}

	string FirstItemUnlocked(int pItemsCount)
	{
		return "1" + new string('0', pItemsCount - 1);
	}
}
