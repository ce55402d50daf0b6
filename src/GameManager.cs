/*
 * Holds scene-wide references and flags that other scripts reach through the static _instances. It
 * routes screen loads to three ScreenManagers: a main one plus left and right gameplay panels, and
 * many loads pair a screen in one panel with NullScene in the other. Awake publishes the instance
 * and reads tutorial progress from PlayerPrefs, and Start sets the catch flag that EventHandler
 * consumes. Coin rewards are animated through delayed Invoke calls, and tutorial views are counted
 * in PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    #region Intialization
    public int _MaxTutorialsCount; 
    public LevelEditor _LevelEditor;
    public ThreadHandler _ThreadHandler;
    public cReelDataHandler _ReelDataHandler;
    public cRodDataHandler _RodDataHandler;
    public cLuresDataHandler _LuresDataHandler;
    public cRopeDataHandler _RopeDataHandler;
    public Reel _ReelHandler;
    public ScreenManager _MainScreenManager;
    public ScreenManager _GamePlayLeftScreenManager;
    public ScreenManager _GamePlayRightScreenManager;
    public FishJumpController _FishJumpController;
    public QuestHandler _QuestDataHandler;
    public LevelProgressBarController mLevelProgressBarController;
    public SoundHandler _SoundSFX, _SoundMusic, _ReelMusic;
    public static GameManager _instances = null;

    public bool _IsCoinScreenFromEnv;
    public bool _IsCoinScreenFromHabitat;
    public BonusTimer _BonusTimer;
    public ParticleEffectsHandler _PartclesHandler;
    public BubbleParticle _BubblesController;
    public bool _IsStoreFromGameplay;
    public bool _ISGearScreenFromGamePlay;
    public TankSelectionBGGUIItemsManager _TankSelectionBGGUIItemsManager;
    public bool _IsEnergyScreenFromMainmenu;
    public bool _IsCoinScreenFromStore;
    public RandomFishesController _RandomFishesHandlerRef;
    public bool _OffLineColor;
    public ScreenManager UnlockedLevelInfoScreenManager;
    public StoreScreenRodsHandler _StoreScreenRodsHandler;
    public StoreReelSelectionHandler _StoreReelSelectionHandler;
    public StoreLureSelectionHandler _StoreLureSelectionHandler;
    public StoreThreadSelectionHandler _StoreThreadSelectionHandler;
    public bool _IsShopPopupActivated;
    public bool IsScreenCommingFromEnvSelection;
    public GamePlayItemSelection mGameplayRef;
    public bool _IsFirstTime;
    public GameObject _CoinsPrefab;
    public bool _IsAnimateCoinsBG;

    public bool _IsEnvSelectionFromGamePlay;
    public EnvironmentSelectionGUIItemsManager _EnvironmentSelectionRef;
    public int HelpCounter;
    public int GetMaxTutorialsCount
    {
        // Reads a pref rather than the _MaxTutorialsCount field; GetInt returns 0 when the key has
        // never been saved.
        get { return PlayerPrefs.GetInt("TargetTutorialCount"); }
    }

    public int _CurrentUnlockedEnvIndex;
    bool mbIsDailyBonusActive = false;
    public GameObject _LineSnappedPopup;
    public GameObject _FishRenderPositionObj;
    /// <summary>
    /// Set true in Start and by EventHandler.RestartGameTrigger, and cleared by
    /// EventHandler.catchFishmakeChild, so a new caught copy can be lifted only after the flag is
    /// set again.
    /// </summary>
    public bool _IsLoadGameOver;
    public bool _IsLoadLinesnappedImg;
    public bool _IsLineTooLow;
    public bool _IsFishEscapedBeforeHook;
    #endregion

    private GameManager()
    {
    }

    void Awake()
    {
        _instances = this;
        // GetInt returns 0 for a missing key, so a fresh install counts as a first run until
        // DisableHelpTutorial saves 1.
        if (PlayerPrefs.GetInt("TutorialStatus") == 0)
            _IsFirstTime = true;
    }
    void Start()
    {
        _IsFishEscapedBeforeHook = true;

        // Sends a Show_FullScreen_Ads request, with an empty string and null as its other
        // arguments, each time this manager starts.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);

        _IsLoadGameOver = true;
    }

    /// <summary>
    /// Loads the null scene.
    /// </summary>
    public void LoadNullScene()
    {
        _GamePlayLeftScreenManager.LoadScreen("NullScene");
        _GamePlayRightScreenManager.LoadScreen("NullScene");
    }

    /// <summary>
    /// Loads the success screen.
    /// </summary>
    public void LoadSuccessScreen()
    {
        _SoundSFX.SetSfx("Success");

        _PartclesHandler.PlaySuccessEffects();

        _MainScreenManager.LoadScreen("FishCaughtScreen");
    }

    /// <summary>
    /// Loads the fish escaped screen.
    /// </summary>
    public void LoadFishEscapedScreen()
    {
        _SoundSFX.SetSfx("Failed");
        _MainScreenManager.LoadScreen("FishEscapedScreen");
    }

    public void LoadGamePlaySubScreens()
    {
        _GamePlayLeftScreenManager.LoadScreen("GamePlayLeftScreen");
        _GamePlayRightScreenManager.LoadScreen("GamePlayScreen");
    }

    public void LoadPauseScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("PauseScreen");
        _GamePlayLeftScreenManager.LoadScreen("NullScene");
    }

    public void LoadEnergyScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("EnergyScreen");
    }

    public void LoadObjectivesScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("ObjectivesBGScreen");
        _GamePlayLeftScreenManager.LoadScreen("NullScene");
    }

    public void LoadCoinsScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("CoinsScreen");
        _GamePlayLeftScreenManager.LoadScreen("NullScene");
    }

    public void LoadHabitatCoinsScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("HabitatCoinsScreen");
    }

    public void LoadTankFullPopup()
    {
        _GamePlayLeftScreenManager.LoadScreen("TankFullPopup");
    }

    public void SetDailyBonusActive(bool pState)
    {
        mbIsDailyBonusActive = pState;
    }

    /// <summary>
    /// Gets the daily bonus active.
    /// </summary>
    /// <returns><c>true</c>, if daily bonus active was gotten, <c>false</c> otherwise.</returns>
    public bool GetDailyBonusActive()
    {
        return mbIsDailyBonusActive;
    }
    public void LoadHowToScreen()
    {
        _GamePlayRightScreenManager.LoadScreen("HowToPage");
        _GamePlayLeftScreenManager.LoadScreen("NullScene");
    }


    public void InstantiateCoins(int pCoinsCount)
    {
        float time = 0;

        // Invoke finds methods by name, so this schedules the parameterless Instantiate below
        // three times, at 0, 0.1 and 0.2 seconds. Renaming that method or AddCoins would break
        // these calls with no compile error.
        for (int Counter = 0; Counter < 3; Counter++)
        {
            Invoke("Instantiate", time);
            time += 0.1f;
        }

        // Invoke passes no arguments, so the amount travels in this field. AddCoins reads whatever
        // value the field holds when it fires one second later.
        mTotalCoinsToAdd = pCoinsCount;

        _IsAnimateCoinsBG = true;
        Invoke("AddCoins", 1f);
    }

    int mTotalCoinsToAdd = 0;
    void AddCoins()
    {
        // The coin text refresh is skipped when mGameplayRef is not set.
        ScoresManager._instance.UpdateCoins(mTotalCoinsToAdd);
        if (mGameplayRef != null)
            mGameplayRef.UpdateCoinText();
    }

    void Instantiate()
    {
        // The argument makes this call resolve to UnityEngine.Object.Instantiate rather than to
        // this method, so it does not recurse.
        Instantiate(_CoinsPrefab);
    }

    public void DisableHelpTutorial()
    {
        // Example with TargetTutorialCount at 3: the third call saves HelpCounter as 3, which
        // reaches the target, ends first-run mode and saves TutorialStatus 1 for the next Awake.
        // If the target pref was never saved, it reads as 0 and the first call ends the tutorial.
        PlayerPrefs.SetInt("HelpCounter", PlayerPrefs.GetInt("HelpCounter") + 1);
        if (PlayerPrefs.GetInt("HelpCounter") >= GetMaxTutorialsCount)
        {
            _IsFirstTime = false;
            PlayerPrefs.SetInt("TutorialStatus", 1);
        }
    }
    public void LoadEnvUnlockInfoScreen(int pEnvIndex)
    {
        // Stores the index on the manager, loads NullScene into both gameplay panels, then loads
        // the info screen through its own ScreenManager.
        _CurrentUnlockedEnvIndex = pEnvIndex;
        LoadNullScene();
        UnlockedLevelInfoScreenManager.LoadScreen("LevelUnlockedInfoScreen");
    }
}
