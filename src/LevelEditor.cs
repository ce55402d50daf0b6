/*
 * Picks what the player hooks on each cast and arms a timed start for the catch. CurrentData rolls
 * for a treasure and for a rarity tier, and picks a random entry from the matching array of the
 * chosen _levelGen object. If that fails, it falls back to the first non-empty tier. It then
 * copies the entry's hook, weight, length, strength, timing, coin and speed values into public
 * fields and spawns its prefab through EventHandler._instances. Next it consumes a throw and
 * energy, turns the fish toward the rod target's side and records a start time; Update fires the
 * catch start once the object's delay, plus any time spent paused, has passed. The pause, resume,
 * reset and start events from EventHandler drive that timer and turn the component off and on.
 */
using UnityEngine;
public class LevelEditor : MonoBehaviour
{
	
	// Properties of fish
	
	public eFishType _FishType; //flag to find the fish catching region	
	public string _FishName;
	public DummyFishInfo mDummy;
	/// <summary>
	/// Assigned in Start, not Awake, so it stays null until this component's Start has run.
	/// </summary>
	public static LevelEditor _insatnce;

	public int _EnvironmentId; // which environment is selected
	public LevelGen[] _levelGen; // scripable object which contains all data related to game
	public Transform _target; // point where rod stands
	public float _hookTimeLimit; // how many time fish should be on  hook
	public float _objectMaxWeight; // weight of the fish which ive got 
	public float _ObjectStrengthPower; // how strength the fish
	public float _fishEscapedTime; // after sometimes how much fish will escaped from water in case if play did not hold any object
	public float _objectGenTimeDelay; // how much fish takes to generate
	public int _coinsValueRange; // which amount will be added
	public Fish _fishScript; // script attached to fish object
	public float _fishShakedSpeed; // after cathching the fish , how fast it should get shaked
	public float _fishMovingSpeed;
	public float _reelRotationSpeed; // speed of reel
	public string _fishName;
	public float _currentWeight; // weight of current fish
	public float _currentObjectLength; // Length of current fish
	/// <summary>
	/// Time.time when CurrentData armed the pending catch; Update measures the delay from here.
	/// </summary>
	float mtime = 0f;
	/// <summary>
	/// True from the end of CurrentData until Update fires the catch or reset clears it, so each
	/// cast starts at most one catch.
	/// </summary>
	bool mfishgen = false;
	/// <summary>
	/// Holds the summed pause length while running, and while paused holds the pause start minus
	/// that sum; paused and resumed switch it between the two.
	/// </summary>
	float mafterPauseTime = 0f;
	EventHandler mInstances;
	private int mstoreData = 0;
	private bool mBObjectSelected = false;
	/// <summary>
	/// Index into whichever tier array was picked; the assignment switch reuses it for every
	/// parallel array of that tier, so those arrays must be at least as long as the tier's object
	/// array.
	/// </summary>
	int pIntRandomSelectionObject;
	public string _currentFishName;
	/// <summary>
	/// Set to TreasureObject only when the treasure roll passes; otherwise it stays None for the
	/// call.
	/// </summary>
	public eCatchingObjectType _CatchingObjectType;

	/// <summary>
	/// Number of casts per cycle; once the cast counter has reached it, the next cast resets both
	/// counters.
	/// </summary>
	int mMaxFishCatchingChances;
	/// <summary>
	/// Cap on treasure rolls per cycle; the check uses &lt;=, so counts 0 through 3 pass and up to
	/// four treasures can be chosen before a reset.
	/// </summary>
	int mMaxTreasureCatchingChances;
	int mCurrentCatchingCount=0;
	int mTreasureObjectCount=0;
	public enum eFishType
	{
		None,
		VerryCommon,
		Common,
		Rare,
		VeryRare,
		TreasureObject
	}
	public enum eCatchingObjectType
	{
		None,
		Fish,
		TreasureObject
	}

	/// <summary>
	/// Private, so no code outside this class can construct it with new; Unity creates the
	/// component itself.
	/// </summary>
	private LevelEditor()
	{}
	public int _NoOfThrows;

	public bool _IsPlayFishJumpAnm;
	/// <summary>
	/// Reads the saved throw total from PlayerPrefs; a key that was never saved yields 0.
	/// </summary>
	public int GetTotalThrows
	{
		get
		{
			return PlayerPrefs.GetInt("TotalNoOfThrows");
		}
	}
	// Use this for initialization
	void Start ()
	{
		
		// Registers this instance and subscribes to the shared EventHandler events, so
		// EventHandler._instances must already exist when this Start runs.
		_insatnce = this;
		mInstances=EventHandler._instances;
		mInstances.resetAllGamePlay+=reset;
		mInstances._gamePause+=paused;
		mInstances._gameResume+=resumed;
		mInstances._gameStart+=gameStart;
		// Fixes the cycle length at 10 casts and the treasure cap at 3 per cycle.
		mMaxFishCatchingChances = 10;
		mMaxTreasureCatchingChances = 3;
		// Copies the saved total into a counter that CurrentData lowers on each cast; nothing in
		// this class writes it back.
		_NoOfThrows=GetTotalThrows;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Fires once, after the selected object's delay plus all pauses. With a delay of 3, an
		// mtime of 5 and one 4 second pause, it fires on the first frame where Time.time exceeds
		// 12. Clearing mfishgen stops it from repeating.
		if (mfishgen && Time.time-mtime >(_objectGenTimeDelay+mafterPauseTime)) 
		{
			EventHandler._instances._rodmoment._momentStart=true;
			EventHandler._instances._Line.active=true;
			EventHandler._instances.fishCatchStart ();
			EventHandler._instances._cameraShake ();
			mfishgen=false;
		}		
	}

	/// <summary>
	/// /Sets Current data according to environmentid and fish id 
	/// </summary>
	/// <param name="pIlevel">environmentid.</param>
	/// <param name="pIObjectNo">Fishid.</param>
	public void CurrentData (int pIlevel, int pIObjectNo)
	{
		
		
		// Clears the per-call selection state first, so a previous cast's choice cannot carry into
		// this one; pIlevel indexes _levelGen and pIObjectNo indexes that level's _object array.
		int mCatchingObject=0;
		mBObjectSelected=false;
		mstoreData = 0;
		_CatchingObjectType = eCatchingObjectType.None;
		// Integer Random.Range excludes its max, so this gives 0 to 9. The values 7, 8 and 9 make
		// a 30% treasure chance, which applies only below level 13, outside first-time play and
		// while the cycle's treasure count allows it.
		int mTreasureChance=Random.Range(0,10);
		if(mTreasureChance>=7 && pIlevel<13 && !GameManager._instances._IsFirstTime && mTreasureObjectCount<=mMaxTreasureCatchingChances)
		{
			mTreasureObjectCount++;
			_CatchingObjectType=eCatchingObjectType.TreasureObject;
		}

		// The tier roll maps 0 to 5 to very common, 6 and 7 to common, 8 to rare and 9 to very
		// rare. Level 0 rolls 0 to 7, giving 6 in 8 very common and 2 in 8 common, and level 1
		// adds rare. Levels 13 and 15 roll only 8 or 9, and level 14 rolls 6 to 9. Any other level
		// rolls 0 to 9, giving 60, 20, 10 and 10 percent.
		if (pIlevel.Equals (0)) {
			mCatchingObject = Random.Range (0, 8);
		} else if (pIlevel.Equals (1)) {
			mCatchingObject = Random.Range (0, 9);
		} else if (pIlevel.Equals (13) || pIlevel.Equals (15)) {
			mCatchingObject = Random.Range (8, 10);
		} else if (pIlevel.Equals (14)) {
			mCatchingObject = Random.Range (6, 10);
		} else {
			mCatchingObject = Random.Range (0, 10);
		}

		// Counts casts up to 10, and the eleventh call resets both counters. This call's treasure
		// decision has already been made by then, so the treasure cap spans 11 casts.
		if(mCurrentCatchingCount<mMaxFishCatchingChances)
		{
			mCurrentCatchingCount++;
		}
		else
		{
			mCurrentCatchingCount=0;
			mTreasureObjectCount=0;
		}

		#region fishCathingCode
		// A passed treasure roll wins over the tier roll; if the treasure array is empty or the
		// picked entry is null, nothing is selected and the fallback below runs.
		if (_CatchingObjectType == eCatchingObjectType.TreasureObject) {
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._TreasureObject.Length > 0) {
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._TreasureObject.Length);
				// _FishIndex is a flat index over all tiers in the order very common, common,
				// rare, very rare. Treasure uses its own index.
				EventHandler._instances.mCatchedFishHandler._FishIndex = pIntRandomSelectionObject;

				if (_levelGen [pIlevel]._object [pIObjectNo]._TreasureObject [pIntRandomSelectionObject] != null) {
					// The chosen tier is written onto the shared object data, and the assignment
					// switch reads it back from there.
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.TreasureObject;
					mBObjectSelected = true;
				}
			}
		} else if (mCatchingObject == 0 || mCatchingObject == 1 || mCatchingObject == 2 || mCatchingObject == 3 || mCatchingObject == 4 || mCatchingObject == 5) {
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length > 0) {
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length);
				EventHandler._instances.mCatchedFishHandler._FishIndex = pIntRandomSelectionObject;

				if (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject [pIntRandomSelectionObject] != null) {
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.VeryCommon;
					mBObjectSelected = true;


				}
			}
		} else if (mCatchingObject == 6 || mCatchingObject == 7) { // common
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length > 0) {
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length);
				// Common entries follow the very common ones in the flat index; with 4 very common
				// entries, common entry 2 gets index 6.
				EventHandler._instances.mCatchedFishHandler._FishIndex = (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length) + pIntRandomSelectionObject;
				if(_levelGen [pIlevel]._object [pIObjectNo]._commonObject [pIntRandomSelectionObject] != null)
				{
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.Common;
					mBObjectSelected=true;
					
				}
			}
		} else if (mCatchingObject == 8) {//rare
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._rareObject.Length > 0) {
				
				
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._rareObject.Length);
				// With 4 very common and 3 common entries, rare entry 0 gets index 7.
				EventHandler._instances.mCatchedFishHandler._FishIndex = (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length) + (_levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length) + pIntRandomSelectionObject;
				
				
				if (_levelGen [pIlevel]._object [pIObjectNo]._rareObject [pIntRandomSelectionObject] != null) {
					
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.Rare;
					mBObjectSelected = true;
					
				}
			}
		} else if (mCatchingObject == 9) {//veryrare
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._veryRareObject.Length > 0) {
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._veryRareObject.Length);
				EventHandler._instances.mCatchedFishHandler._FishIndex = (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length) + (_levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length) + (_levelGen [pIlevel]._object [pIObjectNo]._rareObject.Length) + pIntRandomSelectionObject;
				
				if (_levelGen [pIlevel]._object [pIObjectNo]._veryRareObject [pIntRandomSelectionObject] != null) {
					
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.VeryRare;
					mBObjectSelected = true;
				}
			}
		}

		#endregion
		#region EndStreamfishCathing
		// Runs when the rolled tier had no entries or gave a null entry. It takes the first
		// non-empty tier in the order very common, common, rare, very rare, and picks once within
		// it. If every tier is empty, nothing is chosen and the method still goes on to catchFish
		// and the throw and energy steps.
		if (!mBObjectSelected) {
			
			
			if (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length > 0) {
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._verycommonObject.Length);
				if (_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject [pIntRandomSelectionObject] != null) {
					
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.VeryCommon;
					mBObjectSelected = true;
				} else {
					
					// A null entry here ends the call before any fish is spawned and before any
					// throw, energy or timer change.
					return;
				}
			} else if (_levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length > 0) {
				
				
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._commonObject.Length);
				
				
				if (_levelGen [pIlevel]._object [pIObjectNo]._commonObject [pIntRandomSelectionObject] != null) {
					
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.Common;
					mBObjectSelected = true;
				} else {
					
					return;
				}
				
			} else if (_levelGen [pIlevel]._object [pIObjectNo]._rareObject.Length > 0) {
				
				
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._rareObject.Length);
				
				
				if (_levelGen [pIlevel]._object [pIObjectNo]._rareObject [pIntRandomSelectionObject] != null) {
					
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.Rare;
					mBObjectSelected = true;
					
				} else {
					
					return;
				}
			} else if (_levelGen [pIlevel]._object [pIObjectNo]._veryRareObject.Length > 0) {
				
				
				pIntRandomSelectionObject = Random.Range (0, _levelGen [pIlevel]._object [pIObjectNo]._veryRareObject.Length);
				
				
				if (_levelGen [pIlevel]._object [pIObjectNo]._veryRareObject [pIntRandomSelectionObject] != null) {
					
					_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance = ObjectData.efishCatchingStatus.VeryRare;
					mBObjectSelected = true;
				} else {
					
					return;
				}
			}
		}

		#endregion




		#region fishDataAssignment
		// Copies the chosen entry's values; every per-entry array read below is indexed by
		// pIntRandomSelectionObject, so each must line up with the object array of its tier.
		if (mBObjectSelected) {
			
			switch (_levelGen [pIlevel]._object [pIObjectNo]._fishCatchChance) {
			case ObjectData.efishCatchingStatus.VeryCommon:
				{
					
					_FishType = eFishType.Common;
					_hookTimeLimit = _levelGen [pIlevel]._object [pIObjectNo]._veryCommHookTimeLimit [pIntRandomSelectionObject];
					// Float Random.Range includes both ends, so a min of 1 and a max of 3 gives
					// any weight from 1 to 3.
					_currentWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._veryCommonObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._verycommObjectMaxWeight[pIntRandomSelectionObject]);
					_currentObjectLength=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._verycommonObjectMinLength[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._verycommonObjectMaxLength[pIntRandomSelectionObject]);
					_ObjectStrengthPower = _levelGen [pIlevel]._object [pIObjectNo]._verycommstrengthPower [pIntRandomSelectionObject];
					_fishEscapedTime = _levelGen [pIlevel]._object [pIObjectNo]._verycommEscapedTimeRange [pIntRandomSelectionObject];
					_objectGenTimeDelay = _levelGen [pIlevel]._object [pIObjectNo]._veryCommGenTimeDelay [pIntRandomSelectionObject];	
					_coinsValueRange = _levelGen [pIlevel]._object [pIObjectNo]._verycommValueCoinsRange [pIntRandomSelectionObject];
					_fishShakedSpeed = _levelGen [pIlevel]._object [pIObjectNo]._verycommfishShakingSpeed [pIntRandomSelectionObject];
					_fishMovingSpeed = _levelGen [pIlevel]._object [pIObjectNo]._verycommonfishMovingSpeed [pIntRandomSelectionObject];
					_currentFishName=_levelGen[pIlevel]._object[pIObjectNo]._verycommfishName[pIntRandomSelectionObject];
					// Spawns the prefab and hands it to EventHandler as the current fish.
					EventHandler._instances._currentFish=Instantiate(_levelGen [pIlevel]._object [pIObjectNo]._verycommonObject[pIntRandomSelectionObject]) as GameObject;
					// This is a second, independent roll, so the weight given to EventHandler can
					// differ from _currentWeight.
					EventHandler._instances._CurrentFishWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._veryCommonObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._verycommObjectMaxWeight[pIntRandomSelectionObject]);
					break;
				}
			case ObjectData.efishCatchingStatus.Common:
				{
					_FishType = eFishType.Common;
					_currentFishName=_levelGen[pIlevel]._object[pIObjectNo]._commfishName[pIntRandomSelectionObject];
					_hookTimeLimit = _levelGen [pIlevel]._object [pIObjectNo]._commHookTimeLimit [pIntRandomSelectionObject];
					_currentWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._commonObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._commonMaxWeight[pIntRandomSelectionObject]);
					_currentObjectLength=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._commonObjetcMinLength[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._commonObjectMaxLength[pIntRandomSelectionObject]);
					_ObjectStrengthPower=_levelGen[pIlevel]._object[pIObjectNo]._commonstrengthPower[pIntRandomSelectionObject];
					_fishEscapedTime = _levelGen [pIlevel]._object [pIObjectNo]._commonEscapedTimeRange [pIntRandomSelectionObject];
					_objectGenTimeDelay = _levelGen [pIlevel]._object [pIObjectNo]._commGenTimeDelay [pIntRandomSelectionObject];
					_coinsValueRange = _levelGen [pIlevel]._object [pIObjectNo]._commonValueCoinsRange [pIntRandomSelectionObject];
					_fishShakedSpeed = _levelGen [pIlevel]._object [pIObjectNo]._commonfishShakingSpeed [pIntRandomSelectionObject];
					_fishMovingSpeed = _levelGen [pIlevel]._object [pIObjectNo]._commonfishMovingSpeed [pIntRandomSelectionObject];
					EventHandler._instances._currentFish=Instantiate(_levelGen [pIlevel]._object [pIObjectNo]._commonObject[pIntRandomSelectionObject]) as GameObject;
					EventHandler._instances._CurrentFishWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._commonObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._commonMaxWeight[pIntRandomSelectionObject]);
					break;
				}
			case ObjectData.efishCatchingStatus.Rare:
				{
					_FishType = eFishType.Rare;
					_currentFishName=_levelGen[pIlevel]._object[pIObjectNo]._rarefishName[pIntRandomSelectionObject];
					_hookTimeLimit = _levelGen [pIlevel]._object [pIObjectNo]._rareHookTimeLimit [pIntRandomSelectionObject];
					_currentWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._rareObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._rareMaxWeight[pIntRandomSelectionObject]);
					_currentObjectLength=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._rareObjectMinLength[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._rareObjectMaxLength[pIntRandomSelectionObject]);
					_ObjectStrengthPower=_levelGen[pIlevel]._object[pIObjectNo]._rarestrengthPower[pIntRandomSelectionObject];
					_fishEscapedTime = _levelGen [pIlevel]._object [pIObjectNo]._rareEscapedTimeRange [pIntRandomSelectionObject];
					_objectGenTimeDelay = _levelGen [pIlevel]._object [pIObjectNo]._rareGenTimeDelay [pIntRandomSelectionObject];
					_coinsValueRange = _levelGen [pIlevel]._object [pIObjectNo]._rareValueCoinsRange [pIntRandomSelectionObject];
					_fishShakedSpeed = _levelGen [pIlevel]._object [pIObjectNo]._rarefishShakingSpeed [pIntRandomSelectionObject];
					_fishMovingSpeed = _levelGen [pIlevel]._object [pIObjectNo]._rarefishMovingSpeed [pIntRandomSelectionObject];
					EventHandler._instances._currentFish=Instantiate(_levelGen [pIlevel]._object [pIObjectNo]._rareObject[pIntRandomSelectionObject]) as GameObject;
					EventHandler._instances._CurrentFishWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._rareObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._rareMaxWeight[pIntRandomSelectionObject]);
					break;
				}
			case ObjectData.efishCatchingStatus.VeryRare:
				{
					_FishType = eFishType.VeryRare;
					_currentFishName=_levelGen[pIlevel]._object[pIObjectNo]._veryRarefishName[pIntRandomSelectionObject];
					_hookTimeLimit = _levelGen [pIlevel]._object [pIObjectNo]._veryRareHookTimeLimit [pIntRandomSelectionObject];
					_currentWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._veryRareMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._veryRareMaxWeight[pIntRandomSelectionObject]);
					_currentObjectLength=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._veryRareObjectMinLength[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._veryRareObjectMaxLength[pIntRandomSelectionObject]);
					_ObjectStrengthPower=_levelGen[pIlevel]._object[pIObjectNo]._veryRarestrengthPower[pIntRandomSelectionObject];
					_fishEscapedTime = _levelGen [pIlevel]._object [pIObjectNo]._veryRareEscapedTimeRange [pIntRandomSelectionObject];
					_objectGenTimeDelay = _levelGen [pIlevel]._object [pIObjectNo]._veryRareGenTimeDelay [pIntRandomSelectionObject];
					_coinsValueRange = _levelGen [pIlevel]._object [pIObjectNo]._veryRareValueCoinsRange [pIntRandomSelectionObject];
					_fishShakedSpeed = _levelGen [pIlevel]._object [pIObjectNo]._veryRarefishShakingSpeed [pIntRandomSelectionObject];
					_fishMovingSpeed = _levelGen [pIlevel]._object [pIObjectNo]._veryRarefishMovingSpeed [pIntRandomSelectionObject];
					EventHandler._instances._currentFish=Instantiate(_levelGen [pIlevel]._object [pIObjectNo]._veryRareObject[pIntRandomSelectionObject]) as GameObject;
					EventHandler._instances._CurrentFishWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._veryRareMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._veryRareMaxWeight[pIntRandomSelectionObject]);
					break;
				}
			// The treasure case sets no _CurrentFishWeight, so EventHandler keeps its previous
			// value.
			case ObjectData.efishCatchingStatus.TreasureObject:
				{
					_FishType=eFishType.TreasureObject;
					_hookTimeLimit=_levelGen[pIlevel]._object[pIObjectNo]._TreasureHookTimeLimit[pIntRandomSelectionObject];
					_currentWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._TreasureonObjectMinWeight[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._TreasureObjectMaxWeight[pIntRandomSelectionObject]);
					_currentObjectLength=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._TreasureonObjectMinLength[pIntRandomSelectionObject],_levelGen[pIlevel]._object[pIObjectNo]._TreasureonObjectMaxLength[pIntRandomSelectionObject]);
					_ObjectStrengthPower=_levelGen[pIlevel]._object[pIObjectNo]._TreasurestrengthPower[pIntRandomSelectionObject];
					_fishEscapedTime=_levelGen[pIlevel]._object[pIObjectNo]._TreasureEscapedTimeRange[pIntRandomSelectionObject];
					_objectGenTimeDelay=_levelGen[pIlevel]._object[pIObjectNo]._TreasureGenTimeDelay[pIntRandomSelectionObject];
					_coinsValueRange=_levelGen[pIlevel]._object[pIObjectNo]._TreasureValueCoinsRange[pIntRandomSelectionObject];
					_fishShakedSpeed=_levelGen[pIlevel]._object[pIObjectNo]._TreasurefishShakingSpeed[pIntRandomSelectionObject];
					_fishMovingSpeed=_levelGen[pIlevel]._object[pIObjectNo]._TreasureonfishMovingSpeed[pIntRandomSelectionObject];
					_currentFishName=_levelGen[pIlevel]._object[pIObjectNo]._TreasureObjectName[pIntRandomSelectionObject];
					EventHandler._instances._currentFish=Instantiate(_levelGen [pIlevel]._object [pIObjectNo]._TreasureObject[pIntRandomSelectionObject]) as GameObject;
					break;
				}
			}
		}
		#endregion
		// Every call that gets this far invokes catchFish, including one where nothing was
		// selected.
		EventHandler._instances.catchFish ();
		// Spends one throw from the local counter and calls EnergyConsumed for this cast.
		_NoOfThrows--;
		EnergySystemHandler.Instance.EnergyConsumed ();


		// The rod target's side sets the fish's wind direction. An x at or below 0 gives 1 and the
		// left facing; an x above 0 gives 2 and the right facing, so exactly one branch runs.
		// ChangeAnimationSpeed may be absent, so its use is null-checked.
		if(_target.position.x <= 0) {
			_fishScript._WindDirection =1;
			EventHandler._instances.setwayPoint(_fishScript._WindDirection);
			if(ChangeAnimationSpeed._instaneces!=null) {
				ChangeAnimationSpeed._instaneces.ChangeState(ChangeAnimationSpeed.eFishFaceState.left);
			}
		}
		if( _target.position.x > 0) {			
			_fishScript._WindDirection = 2;		
			if(ChangeAnimationSpeed._instaneces!=null) {
				ChangeAnimationSpeed._instaneces.ChangeState(ChangeAnimationSpeed.eFishFaceState.right);
			}		
			EventHandler._instances.setwayPoint(_fishScript._WindDirection);						
		}
		// Arms the timer last, after the object's delay has been set, and drops pause time left
		// from any earlier cast.
		mafterPauseTime = 0;
		mtime = Time.time;
		mfishgen = true;
	}

	/// <summary>
	/// At an energy count of zero or below, it resets all gameplay, which also clears this timer
	/// through reset. It then shows the energy screen and hides the level bar.
	/// </summary>
	public void CheckEnergyStatus()
	{
		if(EnergySystemHandler.Instance.GetEnergyCountAlone<=0)
		{
			EventHandler._instances.resetAllGamePlay ();
			GameManager._instances.LoadEnergyScreen();
			GameManager._instances.mLevelProgressBarController.DeactivateLevelBar();
		}
	}

	/// <summary>
	/// Picks a random object of the current environment; integer Random.Range gives an index from 0
	/// to Length minus 1.
	/// </summary>
	public void StoreData ()
	{
		CurrentData (_EnvironmentId, Random.Range (0, _levelGen [_EnvironmentId]._object.Length));
		
	}

	/// <summary>
	/// Stores the pause start time less the pauses so far. Disabling the component stops Update, so
	/// the catch cannot fire while paused.
	/// </summary>
	public void paused ()
	{
		mafterPauseTime = Time.time - mafterPauseTime;
		enabled = false;
	}

	public void resumed ()
	{
		// Turns the stored time into the length of all pauses so far, which Update adds to the delay.
		mafterPauseTime = Time.time - mafterPauseTime;
		enabled = true;
	}

	/// <summary>
	/// Drops a pending catch so Update never fires it, and clears pause time; it leaves enabled as
	/// it is.
	/// </summary>
	public void reset ()
	{
		mfishgen = false;
		mafterPauseTime = 0f;
	}

	/// <summary>
	/// Only re-enables Update; it does not arm a catch, which only CurrentData does.
	/// </summary>
	public void gameStart()
	{
		enabled = true;
	}
}
