/*
 * Routes UI navigation between two screen flows, gear and store, through ScreenManager instances,
 * and exposes itself through a static instance set in Awake. The _ISStoreScreenActived flag
 * decides which flow each load method uses. Info screens load on sub screen managers created at
 * runtime from prefabs. Their Instantiate method must run before any info screen loads, and the
 * matching Destroy method removes them. Selection screens load directly on the assigned main
 * managers.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    public int _ClickedButtonIndex = 0;
    public MyGearGUIItemsManager _mMyGearScreenRef = null;
    public ScreenManager _MyGearScreenManager;
    public ScreenManager _StoreScreenManager;
    public static UiManager _instance = null;
    /// <summary>
    /// True sends the info and selection loads to the store managers; false sends them to the gear
    /// managers.
    /// </summary>
    public bool _ISStoreScreenActived = false;
    public bool _IsFromMainScreen = false;
    public int _ActivedRodIndex=0;
    public int _ActivedReelIndex=0;
    public int _ActivedThreadIndex=0;
    public int _ActivedLureIndex=0;
    public int _StoreSelectedEnvIndex=0;
    public int _StoreRodIndex = 0;
    public int _StoreSelectedIndex = 0;
    public int _MyGearSelectedEnvIndex = 0;
    public int _MyGearRodIndex = 0;
    public int _MyGearSelectedRodIndex = 0;
    public int _TotalUnlockedRodsCount = 0;
    public int _TotalUnlockedReelsCount = 0;
    public int _TotalUnlockedLuresCount = 0;
    public int _TotalUnlockedThreadsCount = 0;
    public GameObject _StoreSubScreenManagerObj;
    public GameObject _MyGearSubScreenManagerObj;
    public GameObject _PopupCamera;

    /// <summary>
    /// Set only by the Instantiate methods, so these stay null until one of them has run.
    /// </summary>
    private ScreenManager mStoreSubScreenManager;
    private ScreenManager mMyGearSubScreenManager;
    private GameObject mLocalStoreSubscreenManagerObj;
    private GameObject mLocalMyGearSubscreenManagerObj;
    /// <summary>
    /// The gear and store Instantiate methods share this field, so it holds the camera from
    /// whichever ran last.
    /// </summary>
    private GameObject mPopupCamera;

    public Scrolling _StoreRodScroller;
    public Scrolling _StoreReelScroller;
    public Scrolling _StoreThreadScroller;
    public Scrolling _StoreLureScroller;

	// Use this for initialization
   
    void Awake()
    {
        // Assigned in Awake, so other scripts can already use the instance in their own Start
        // methods.
        _instance = this;

    }
    void Start()
    {

    }


    public void InstantiateMyGearSubscreenManager()
    {
        // The prefab is copied, and the ScreenManager is read from the copy rather than from the
        // prefab.
        mLocalMyGearSubscreenManagerObj = (GameObject)Instantiate(_MyGearSubScreenManagerObj);
        mMyGearSubScreenManager = mLocalMyGearSubscreenManagerObj.GetComponent<ScreenManager>();
        mPopupCamera = (GameObject)Instantiate(_PopupCamera);
    }

    public void DestroyMyGearSubscreenManager()
    {
        Destroy(mPopupCamera);
        Destroy(mLocalMyGearSubscreenManagerObj);
    }

    public void InstantiateStoreSubscreenManager()
    {
        mLocalStoreSubscreenManagerObj = (GameObject)Instantiate(_StoreSubScreenManagerObj);
        mStoreSubScreenManager = mLocalStoreSubscreenManagerObj.GetComponent<ScreenManager>();
        mPopupCamera = (GameObject)Instantiate(_PopupCamera);
    }

    public void DestroyStoreSubscreenManager()
    {
        // The store sub manager is closed through closeScreenManager before its object is
        // destroyed; the gear teardown destroys its objects without this step.
        mStoreSubScreenManager.closeScreenManager();
        Destroy(mPopupCamera); 
        Destroy(mLocalStoreSubscreenManagerObj);
    }

    public void LoadAllTackelsInfoScreen()
    {
        // Needs InstantiateMyGearSubscreenManager to have run first. The main gear manager's input
        // is disabled while the info screen is shown.
        mMyGearSubScreenManager.LoadScreen("AllTackelsInfoScreen");
        _MyGearScreenManager.DisableInput();
    }
    public void AllTacklesScreen()
    {
         _MyGearScreenManager.LoadScreen("AllTackles");
    }
    public void LoadRodInfoScreen()
    {
        // In either branch the matching sub manager must already exist, and the matching main
        // manager's input is disabled.
        if (!_ISStoreScreenActived)
        {
            mMyGearSubScreenManager.LoadScreen("RodInfoScreen");
            _MyGearScreenManager.DisableInput();
        }
        else
        {
            mStoreSubScreenManager.LoadScreen("RodInfoScreen");
            _StoreScreenManager.DisableInput();
        }
    }

    public void LoadReelInfoScreen()
    {
        if (!_ISStoreScreenActived)
        {
            mMyGearSubScreenManager.LoadScreen("ReelInfoScreen");
            _MyGearScreenManager.DisableInput();
        }
        else
        {
            mStoreSubScreenManager.LoadScreen("ReelInfoScreen");
            _StoreScreenManager.DisableInput();
        }
    }

    public void LoadThreadInfoScreen()
    {
        if (!_ISStoreScreenActived)
        {
            mMyGearSubScreenManager.LoadScreen("ThreadInfoScreen");
            _MyGearScreenManager.DisableInput();
        }
        else
        {
            mStoreSubScreenManager.LoadScreen("ThreadInfoScreen");
            _StoreScreenManager.DisableInput();
        }
    }

    public void LoadStoreCoinsScreen()
    {
        // Unlike the info screens, this leaves the main store manager's input unchanged.
        mStoreSubScreenManager.LoadScreen("StoreCoinsScreen");
    }

    public void LoadLureInfoScreen()
    {
        if (!_ISStoreScreenActived)
        {
            mMyGearSubScreenManager.LoadScreen("LureInfoScreen");
            _MyGearScreenManager.DisableInput();
        }
        else
        {
            mStoreSubScreenManager.LoadScreen("LureInfoScreen");
            _StoreScreenManager.DisableInput();
        }
    }

    public void LoadRodSelectionScreen()
    {
       // Loads on the main managers, so no sub manager is needed; the store flow uses its own
       // screen names.
       if(!_ISStoreScreenActived)
        {
            _MyGearScreenManager.LoadScreen("RodSelection");
        }
        else
        {
            _StoreScreenManager.LoadScreen("StoreRodSelectionScreen");
        }
    }

    public void LoadReelSelectionScreen()
    {
        if (!_ISStoreScreenActived)
        {
            _MyGearScreenManager.LoadScreen("ReelSelection");
        }
        else
        {
            _StoreScreenManager.LoadScreen("StoreReelSelectionScreen");
        }
    }

    public void LoadThreadSelectionScreen()
    {
        if (!_ISStoreScreenActived)
        {
            _MyGearScreenManager.LoadScreen("ThreadSelection");
        }
        else
        { 
            _StoreScreenManager.LoadScreen("StoreThreadSelectionScreen");
        }
    }

    public void LoadLureSelectionScreen()
    {
        if (!_ISStoreScreenActived)
        {
            _MyGearScreenManager.LoadScreen("LureSelectionScreen");
        }
        else
        {
            _StoreScreenManager.LoadScreen("StoreLureSelectionScreen");
        }
    }
   
    public void EnableStoreScreenManagerInput()
    {
        // Each manager is null-checked because either may be unassigned. Both are re-enabled, even
        // though the method name mentions only the store.
        if (_MyGearScreenManager != null)
        {
            _MyGearScreenManager.EnableInput();
        }
        if (_StoreScreenManager != null)
        {
            _StoreScreenManager.EnableInput();
        }
    }

    public void DisableStoreScreenmanagerInput()
    {
        // Only the store manager is disabled here; the gear manager keeps its current input state.
        if (_StoreScreenManager != null)
        {
            _StoreScreenManager.DisableInput();
        }
    }
}
