/*
 * Holds the habitat's shared state and is the hub that the other habitat screens call. Caught fish
 * persist in PlayerPrefs as one count per species under "CF" plus the species name, and
 * GetFishStatus expands those counts into the parallel _CatchedFishNames and _CatchedFishIndex
 * lists that every list screen reads. Tank capacity is _TankMaxSlots plus the per-tank digit in
 * the SlotsStatus preference, for as many tanks as the UnlockedTanks preference counts. The Load
 * methods pass screen names to the ScreenManagers, and the sale methods rebuild the scroller and
 * background through the references those screens register at start.
 */
using UnityEngine;
using System.Collections.Generic;

public class HabitatScreenDataHandler : MonoBehaviour
{
    public enum eFishTankNo
    {
        one, two, three, four, five, six, seven, eight, nine
    }
    public eFishTankNo _FishTankNo;

    public ScreenManager _MainScreenManager;
    public int _TotalUnlockedTanks;
    /// <summary>
    /// The per-tank arrays are indexed by tank position, matching _SelectedTankIndex.
    /// </summary>
    public int[] _CurrentFishesCount, _TankMaxSlots,_TankUnlockCost, _ExtraSlots,_ExtraSlotsCost;
    public int _SelectedTankIndex;
    public Texture2D[] _FishRenderers;

    public ScreenManager _HabitatScreenManager;
    public ScreenManager _HabitatScreenManager3;

    public HabitatScreenHandler _HabitatScreenHandler;

    public GameObject[] _AddedFishes;
    public GameObject[] _Fishes;

    public bool _IsFromMainScreen;
    public bool _IsUnlockTankScreenActived;

    public List<string> _CatchedFishNames = new List<string>();
    public List<int> _CatchedFishIndex = new List<int>();

    public int[] _FishSellingCost;
    public int _FishSelectedIndex;

    public string[] _FishNames;
    public float[] _CatchedFishLength;
    public int[] _CatchedFishCost;

    public List<int> _finalMaxSlots = new List<int>();
    public List<int> _CurrentSlots = new List<int>();
    /// <summary>
    /// Total slot capacity across the unlocked tanks. GetFishStatus zeroes it and CheckTankStatus
    /// adds onto it, so it is correct only right after GetFishStatus followed by CheckTankStatus.
    /// </summary>
    int mTotalSlots;
  

    float mMinPos = -14f;
    float mMaxPos = 14f;
    List<GameObject> mMainMenuFishes = new List<GameObject>();
    #region GUIScreen

    public FishCaughtGUIItemsManager _fishCaughrScreenRef;
    public HabitatScroller mFishScrollingHandler;
    public AquariumFishSelectionGuiManager mHabitatBGScreenRef;
    #endregion
    public int GetTotalUnlockedTanks
    {
        get
        {
            return PlayerPrefs.GetInt("UnlockedTanks");
        }
    }

    public string GetSlotsStatusString
    {
        get
        {
            return PlayerPrefs.GetString("SlotsStatus");
        }
    }
    void Start()
    {
        _TotalUnlockedTanks = GetTotalUnlockedTanks;
    }

    public void EnableHabitatScreenManagerInput()
    {
        print("in enable");
        _HabitatScreenManager.EnableInput();
        // The habitat list's Scrolling component is switched back on together with the input.
        _HabitatScreenHandler.GetComponent<Scrolling>().enabled = true;
        
    }

    public void LoadFishSelectionScreen()
    {
        _MainScreenManager.LoadScreen("AquariumFishSelectionScreen");
    }
    public void LoadMainScreen()
    {
        _MainScreenManager.LoadScreen("MainScreen");
        // Both habitat sub-managers are closed once the new screen is requested.
        LoadNull();
    }
    public void HabitatScreen()
    {
        _MainScreenManager.LoadScreen("HabitatScreen");
        LoadNull();
    }

  

    public void LoadFishScrollingScreen()
    {
        _HabitatScreenManager3.LoadScreen("HabitatScrollerSprite");
    }

    public void LoadNull()
    {
        _HabitatScreenManager.closeScreenManager();
        _HabitatScreenManager3.closeScreenManager();
    }
    public void LoadFishDescription()
    {  
        _HabitatScreenManager.LoadScreen("FishDescriptionScreen");
    }

    public void LoadSellAllFishesScreen()
    {
        _HabitatScreenManager.EnableInput();
        _HabitatScreenManager.LoadScreen("SellAllFishScreen");
    }

    public void LoadSellFishScreen()
    {
        _HabitatScreenManager.EnableInput();
        _HabitatScreenManager.LoadScreen("SellFishScreen");
    }

    public void LoadMoveFishScreen()
    {
        _HabitatScreenManager.EnableInput();
        _HabitatScreenManager.LoadScreen("MoveFishScreen");
    }


    public void LoadCoinsScreen()
    {
        _HabitatScreenManager.LoadScreen("CoinsScreen");
    }

    public void EnableScrollingFishBGInput()
    {
    }

    public void UnLockNextTank()
    {
        // A missing key reads as 0, so the first unlock stores 1.
        PlayerPrefs.SetInt("UnlockedTanks",PlayerPrefs.GetInt("UnlockedTanks")+ 1);
        CheckTankStatus();
        EnableHabitatScreenManagerInput();
        _HabitatScreenHandler.ResetNewUnlockTank();

    }
    #region Fish Tanks
    public void CheckTankStatus()
    {
      
            // Only _finalMaxSlots is cleared here; mTotalSlots keeps adding until GetFishStatus
            // zeroes it.
            _finalMaxSlots.Clear();
            for (int i = 0; i < GetTotalUnlockedTanks; i++)
            {
                // Each unlocked tank needs a digit at its position in SlotsStatus. Example: tanks
                // with 5 and 5 slots and a status of "20" give _finalMaxSlots of 7 and 5, and
                // mTotalSlots of 12.
                int tempCheckValue = int.Parse(GetSlotsStatusString[i].ToString());
                mTotalSlots += _TankMaxSlots[i] + tempCheckValue;
                _finalMaxSlots.Add(_TankMaxSlots[i] + tempCheckValue);
                

            }
      
    }

    public void AddFishToTank(string pName)
    {
        // Refreshes the caught lists and computes mTotalSlots just before the capacity check.
        CheckAllFishesInTank();
        // A fish is stored only while the caught count is below mTotalSlots, the capacity of the
        // unlocked tanks. The lists are refreshed either way.
        if (_CatchedFishIndex.Count < mTotalSlots)
        {
            PlayerPrefs.SetInt("CF" + pName, PlayerPrefs.GetInt("CF" + pName) + 1);
        }
       
        // Rebuilds the lists so a stored fish shows at once; this also resets mTotalSlots to 0.
        GetFishStatus();
    }
        public void GetFishStatus()
        {
            _CatchedFishNames.Clear();
            _CatchedFishIndex.Clear();
            int tempCaughtFishCount; 
            for (int i = 0; i < _FishNames.Length; i++)
            {
                // Missing keys read as 0, so species that were never caught add nothing.
                tempCaughtFishCount = PlayerPrefs.GetInt("CF" + _FishNames[i]);

                if (tempCaughtFishCount > 0)
                {
                    // Adds one entry per fish caught, grouped in species order. Counts of 2 and 1
                    // for species 0 and 1 give indices 0, 0, 1.
                    for (int j = 0; j < tempCaughtFishCount; j++)
                    {
                        _CatchedFishNames.Add(_FishNames[i]);
                        _CatchedFishIndex.Add(i);

                    }
                }
            }

         
     mTotalSlots = 0;
        }

       

        public void InstantiateMainMenuFishes()
        {
            for (int i = 0; i < 5; i++)
            {


               

                // The int overload of Random.Range excludes its upper bound, so any species in
                // _Fishes can be drawn, with repeats allowed.
                GameObject tempObj = (GameObject)Instantiate(_Fishes[Random.Range(0, _Fishes.Length)]);
                tempObj.transform.position = new Vector3(Random.Range(mMinPos, mMaxPos), Random.Range(mMinPos, mMaxPos), 25);


                mMainMenuFishes.Add(tempObj);
            }
        }

        public void DestroyMainMenuFishes()
        {
            for (int i = 0; i < mMainMenuFishes.Count; i++)
            {
                Destroy(mMainMenuFishes[i].gameObject);
            }
            mMainMenuFishes.Clear();

        }

    public void RemoveallFishes(string pName)
    {
        // The count drops by one and never goes below 0.
        if (PlayerPrefs.GetInt("CF" + pName) > 1)
        {
            PlayerPrefs.SetInt("CF" + pName, PlayerPrefs.GetInt("CF" + pName) - 1);
        }
        else
        {
            PlayerPrefs.SetInt("CF" + pName, 0);
        }
       
        // The background fish at the selected caught position is removed before the lists are
        // rebuilt, while that position still matches.
        mHabitatBGScreenRef.DestroyOneFish(_FishSelectedIndex);
        GetFishStatus();
        mFishScrollingHandler.DestroyAll();
        
    }
    public void DeletallFishes()
    {
        for (int i = 0; i < _FishNames.Length; i++)
        {
            PlayerPrefs.SetInt("CF" + _FishNames[i], 0);


        }
        _CatchedFishNames.Clear();
        _CatchedFishIndex.Clear();
        
        // With the lists already empty, the scroller rebuilds with no rows.
        mFishScrollingHandler.DestroyAll();
        mHabitatBGScreenRef.DestroyAllBacgroundFishes();
    }
    #endregion

    public void CheckFishesStatus()
    {
        GetFishStatus();
        CheckTankStatus();
        print(_CatchedFishNames.Count);
        mFishScrollingHandler.DestroyAll();
    }

    /// <summary>
    /// Order matters: GetFishStatus zeroes mTotalSlots before CheckTankStatus sums it.
    /// </summary>
    public void CheckAllFishesInTank()
    {
        GetFishStatus();
        CheckTankStatus();
    }

}
