/*
 * Serves as the scene's central hub. A single instance is published through the static _instances
 * in Awake and holds multicast delegates that other scripts invoke or subscribe to, and Awake
 * wires many of them to components assigned in the inspector. Setting _currentGameState fires the
 * pause, game-over or resume delegate for those states. After a catch, catchFishmakeChild swaps
 * the hooked fish for a caught copy and sets a flag, and Update then lifts that copy to
 * _FishTargetObj and opens the success screen once it arrives. RestartGameTrigger sets
 * GameManager's _IsLoadGameOver back to true, which lets the next catch run that path again.
 */
using UnityEngine;



public class EventHandler : MonoBehaviour
{

    #region Intialization
    private eGameStates mCurrentGameState;
    public delegate void GameStates();
    public GameStates resetAllGamePlay;
    public GameStates _gameStart;
    public GameStates _gamePause;
    public GameStates _gameResume;
    public GameStates _Restart;
    public GameStates _objectEnable;
    public GameStates _objectDisable;
    public GameStates _gameOver;
    public GameStates _FishEscaped;
    public GameStates _progressBarActive;
    public GameStates _progressBarDeactive;
    public GameStates _reelActive;
    public GameStates _reelDisable;
    public GameStates _rigidBodyActive;
    public GameStates _rigidBodyDactive;
    public GameStates relaseStickEnable;
    public GameStates relaseStickDisable;
    public GameStates fishCatchStart;
    public GameStates hookenable;
    public GameStates hookdisable;
    public GameStates _cameraShake;
    public GameStates _disablefishStrength;
    /// <summary>
    /// Set in Awake to the instance that woke last. FishJumpController reads it from Start, which
    /// runs after Awake.
    /// </summary>
    public static EventHandler _instances;
    public SetCrossHair _setCrossHair;
    public BarHandler _barHandler;
    public TargetPos _targetPos;
    public Reel _reel;
    public ThrowThread _throwThread;
    public RodRotationControl _rodroationControl;
    public Transform _cast;
    public float _finaldis;
    public StickHandler _stickhandler;
    public Fish _fishScript;
    public ThreadHandler _threadHandler;
    public LevelEditor _levelEditor;
    public GameObject _currentFish;
    public Transform _Line;
    public Transform _ropeendPoint;
    public RodMoment _rodmoment;
    public RodAnimation _rodanimation;
    public GameObject _catchFish;
    public float _fishFacePoint;
    public CHookControl _hookCon;
    public CameraShake _cameraShake1;
    public FishBarStrength _fishBarStrength;
    private bool mset = false;
    public bool _set;
    public bool _IsFishEscaped;
    public bool _isFishDied;
    public CatchedFishHandlers mCatchedFishHandler;
    public Transform _FishInstantiateObj;
    public Transform _FishTargetObj;
    public Camera _FishCam;
    public LineRenderer _ThreadRenderer;
    /// <summary>
    /// Set by catchFishmakeChild and cleared by Update on arrival; while it is true, Update moves
    /// _currentFish every frame.
    /// </summary>
    private bool mbIsFishMoveUp;
    private float mFishMomentSpeed;
    public string _CurrentFishName;
    public float _CurrentFishWeight;
    public float _CurrentFishPreviousWeight;
    private LevelEditor mLevelEditor;
    public GameObject _StrengthBarFollowObject;
    private static EventHandler mInstance = null;

    public enum eGameStates
    {
        none,
        gameStart,
        UiState,
        PauseState,
        resumeState,
        RunningState,
        GameOverState,
        repairState
    }


	#endregion

    private EventHandler()
    {
    }

    #region Private Methods

    #region Events Manager
    /// <summary>
    /// The value is stored before the switch, so a handler that reads the state sees the new one.
    /// Trace: setting resumeState calls _gameResume, whose subscriber resume sets RunningState.
    /// That re-enters this setter, matches a case that does nothing, and leaves the state at
    /// RunningState.
    /// </summary>
    public eGameStates _currentGameState
    {
        get 
        {
            return mCurrentGameState;
        }
        set
        {
            mCurrentGameState = value;
            switch (_currentGameState)
            {
                case eGameStates.none:
                    break;

                case eGameStates.PauseState:
                    _gamePause();
                    break;

                case eGameStates.RunningState:
                    break;

                case eGameStates.UiState:
                    break;

                case eGameStates.GameOverState:
                    _gameOver();
                    break;

                case eGameStates.resumeState:
                    _gameResume();
                    break;

                case eGameStates.repairState:
                    break;

            }
        }
    }
    #endregion
  
    #endregion

  
   
    /// <summary>
    /// These subscriptions depend on the inspector references being assigned. Delegates with
    /// several handlers call them in subscription order: _progressBarActive enables _barHandler and
    /// then _targetPos, and fishCatchStart runs _hookCon.fishCatched and then
    /// _fishBarStrength.enableScript.
    /// </summary>
    void Awake()
    {
        _instances = this;
      
       
        _objectEnable+= _setCrossHair.enableObject;
        _objectDisable += _setCrossHair.disableObject;
        _progressBarActive += _barHandler.enableObject;
        _progressBarDeactive += _barHandler.disableObject;
        _progressBarActive += _targetPos.enableObject;
        _progressBarDeactive += _targetPos.disableObject;
        _reelActive += _reel.activeReel;
        _reelDisable += _reel.deActiveReel;
        // _gameOver also gains FishJumpController.OnGameover later, from that script's Start.
        _gameOver += _reel.gameOver;
        _rigidBodyActive += _throwThread.activeObject;
        _rigidBodyDactive += _throwThread.deactiveObject;
        relaseStickEnable += _stickhandler.enableStick;
        relaseStickDisable += _stickhandler.disableStick;
        hookenable += _hookCon.enableScript;
        hookdisable += _hookCon.disableScript;
        fishCatchStart += _hookCon.fishCatched;
        _cameraShake += _cameraShake1.enableScript;
        fishCatchStart += _fishBarStrength.enableScript;
        _disablefishStrength += _fishBarStrength.disablescript;
        _gameResume += resume;
        resetAllGamePlay += resetGamePlay;
    }

    /// <summary>
    /// Reads GameManager._instances, which GameManager's Awake has set by now. CatchedFishHandlers
    /// must be on this same GameObject.
    /// </summary>
    void Start()
    {

        _threadHandler.changeThread(0);
        mFishMomentSpeed = 100;

        mCatchedFishHandler = GetComponent<CatchedFishHandlers>();

        mLevelEditor = GameManager._instances._LevelEditor;
    }

    void Update()
    {
      
        if (mbIsFishMoveUp)
        {
        
            // MoveTowards never overshoots and returns the target itself once it is within one
            // step, so the exact comparison below eventually succeeds.
            _currentFish.transform.position = Vector3.MoveTowards(_currentFish.transform.position, _FishTargetObj.position, mFishMomentSpeed * Time.deltaTime);
             
            // The speed falls by 2 every frame, not per second, so the lift slows with frame
            // count: after 25 frames it is 50. It stops falling at 10, so a long lift still arrives.
            mFishMomentSpeed = Mathf.Max(mFishMomentSpeed - 2f, 10f);
           
            // Vector3.Equals compares components exactly, unlike ==, which allows a tiny
            // tolerance.
            if (_currentFish.transform.position.Equals(_FishTargetObj.position))
            {
               _currentFish.transform.position = _FishTargetObj.position;

               // Non-treasure catches need a FishDestroy component on the spawned copy; treasure
               // skips ActivateThread.
               if (mLevelEditor._CatchingObjectType != LevelEditor.eCatchingObjectType.TreasureObject)
               {
                   _currentFish.GetComponent<FishDestroy>().ActivateThread();

                   DummyUI._instances.changeImage(DummyUI.eState.fishCaught);
               }

               else
               {
               }

               DummyUI._instances.changeImage(DummyUI.eState.fishCaught);


               GameManager._instances.LoadSuccessScreen();
               
                mbIsFishMoveUp =false;
            }
           
        }
    }

    /// <summary>
    /// With integer bounds Random.Range excludes the maximum, so i becomes 1 or 2 and the left or
    /// right path is picked with equal odds. The chosen array is copied entry by entry into
    /// _reel._currentwayPoint, so the source needs at least as many entries. _currentPoint then
    /// restarts at the first waypoint.
    /// </summary>
    public void setwayPoint(int i)
    {
        i = Random.Range(1, 3);

        switch (i)
        {
            case (1):

                for (int j = 0; j < _reel._currentwayPoint.Length; j++)
                {

                    _reel._currentwayPoint[j] = _reel._wayPointLeft[j];

                }
                break;

            case (2):

                for (int j = 0; j < _reel._currentwayPoint.Length; j++)
                {

                    _reel._currentwayPoint[j] = _reel._wayPointRight[j];
                }
                break;

        }
        _reel._currentPoint = _reel._currentwayPoint[0];

    }

    public void rodRotationCheck()
    {

        _rodroationControl.disableRod();

    }

    public void reset()
    {      
       _rodroationControl.enableRod();
       _reelDisable();
       _cast.active = true;      
    }

    /// <summary>
    /// Parents the fish to the rope end and snaps it there, so it follows the line while hidden;
    /// activecatchFish later turns it to a yaw of 70 and shows it.
    /// </summary>
    public void catchFish()
    {
        if (_currentFish != null)
        {
            _currentFish.transform.parent = _ropeendPoint;
            _currentFish.transform.position = _ropeendPoint.position;
            _currentFish.transform.active = false;
        }
    }
    public void activecatchFish()
    {
       if (_currentFish != null)
        {
            Quaternion newrot = Quaternion.identity;
            newrot.eulerAngles = new Vector3(0, 70, 0);
            _currentFish.transform.eulerAngles = newrot.eulerAngles;
            _currentFish.transform.active = true;
        }
    }

    /// <summary>
    /// Runs only while GameManager's _IsLoadGameOver is true and a fish is hooked. It clears that
    /// flag at the end, so further calls do nothing until RestartGameTrigger sets it again. It
    /// records the catch by name, replaces the hooked fish with a copy of the caught object and
    /// starts the lift that Update performs.
    /// </summary>
    public void catchFishmakeChild()
    {
        if (GameManager._instances._IsLoadGameOver)
        {

            if (_currentFish != null)
            {
                Destroy(_currentFish.gameObject);

                GameManager._instances._BubblesController.SetBubble(false);

                if (mLevelEditor._CatchingObjectType == LevelEditor.eCatchingObjectType.TreasureObject)
                {
                    mCatchedFishHandler.StoreObject(mLevelEditor._currentFishName);
                    _catchFish = mCatchedFishHandler.InstantiateCatchedObject();
                }

                else
                {
                    mCatchedFishHandler.StoreFish(mLevelEditor._currentFishName);
                    _catchFish = mCatchedFishHandler.InstantiateCatchedFish();
                }

                // _currentFish now refers to the new copy, which is what Update moves and
                // RestartGameTrigger destroys.
                _currentFish = Instantiate(_catchFish) as GameObject;

                if (mLevelEditor._CatchingObjectType != LevelEditor.eCatchingObjectType.TreasureObject)
                {
                    // Only non-treasure copies are moved to layer 13.
                    _currentFish.layer = 13;
                }
                _currentFish.transform.position = _FishInstantiateObj.position;

                // The thread line stays hidden during the lift until EnableLineRenderrer or
                // resetGamePlay turns it back on.
                _ThreadRenderer.enabled = false;
 
                mbIsFishMoveUp = true;

                _fishScript.PlayRodUpAnimation();
              
                GameManager._instances._IsLoadGameOver = false;
            }
        }
    }

    public void EnableLineRenderrer()
    {
        _ThreadRenderer.enabled = true;
    }

    public void DisableThreadRenderer()
    { 
        _ThreadRenderer.enabled = false;
    }

    public void resetGamePlay()
    {
        _cast.active = true;
        _threadHandler.changeThread(0);
        _ThreadRenderer.enabled = true;
    }

    public void resume()
    {
        _currentGameState = eGameStates.RunningState;
    }

    public void GameStartTrigger()
    {
        if(_gameStart != null)
        {
           _gameStart();
           _cast.active = true;
        }
    }

    /// <summary>
    /// The whole restart is skipped when nothing has subscribed to _Restart. Setting
    /// _IsLoadGameOver re-arms catchFishmakeChild, and resetting the speed to 100 undoes the
    /// slowdown from the last lift. _Restart is invoked last, after the panels reload and the fish
    /// is destroyed.
    /// </summary>
    public void RestartGameTrigger()
    {
        if(_Restart != null)
        {
            GameManager._instances._IsLoadGameOver = true;
            GameManager._instances.LoadGamePlaySubScreens();
            _IsFishEscaped = false;
            mFishMomentSpeed = 100f;

            // Unity's bool conversion is false both for null and for a destroyed object.
            if (_currentFish)
            {
                Destroy(_currentFish.gameObject);
            }

            _cast.active = true;

            _Restart();
        }
    }

    public void FishEscapedTrigger()
    {
        if (_FishEscaped != null)
        {
            _FishEscaped();
        }
    }
}
