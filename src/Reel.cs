/*
 * Runs the reeling minigame. While the mouse is held, the reel spins and the rope and rod ends are
 * pulled toward a target, or follow randomly chosen waypoints once a fish is hooked. Two on-screen
 * bars show line tension and fish strength. Update reads mouse input each frame, hands held-button
 * work to ReelRotateActions and released frames to AfterFishStrengthZero, then moves the tension
 * bar according to mtension and _State. Fields such as mtension, _State, mdelay, mlineCurrentPos
 * and mcounter are shared between these paths and the property setters. Start subscribes to
 * EventHandler events and leaves the component disabled until activeReel; Restart runs OnStart and
 * then reset.
 */
using UnityEngine;

public class Reel : MonoBehaviour {

	//animation for rod
	public Animation _RodAnimation;
	//empty game object to calculate position and rotation of simulated reel
	public Transform _ReelObject;
	//line renderer between rod endpoint and reel
	public LineRenderer _LineRenderer;
	//camera of the scene to calculate position and rotation of simulated reel
	public Camera _Camera;
	// obkect endpoint of fishing line used to find position of line and target
	public Transform _Ropeendpoint;
	//object endpoint of rod used to find position of line and target
	public Transform _RodEndPoint1;
	public Transform _TargetPoint;
    public Transform _SecondTargetPoint;
	public float _PlayerReelSpeed;
	public Fish _FishScript;
    public float _Timeduration;
	public enum eFishCatched
	{
		none,
		fishcatched
	}
	public enum eReelControl
	{
		Hold,
		Rotate
	}
	public enum eReelState
	{
		freeState,
		pressAndStatic,
		pressAndRotate
	}
	public enum efishStrength
	{
		none,
		fishCatched,
		fishdied
	}
	public enum elineVibrate
	{
		none,
		vibrate
	}
	public enum etension
	{
		none,
		tension,
		vibrate
	}
  
	public Reel.eReelControl mReelControl;
	private Vector3	mReelObjScreenPos;
	private Transform _tReelTransfrom;
	private Vector3	mMousePosition;
	private Vector3	manglediff;
	private float	mOffSet;
	private Vector3	_intialAnglePoint;
	private bool mIsPlayPullingSound;
    private float mtime;

    public AudioSource _ReelAudio;

	/// <summary>
	/// Its magnitude divided by 10 becomes the reel rotating speed; nothing in this class assigns
	/// it.
	/// </summary>
	public Vector3 _MouseDelta = Vector3.zero;
	private Vector3 mlastMousePosition = Vector3.zero;
    private Transform mcurrentTarget;
	private Vector3 mcurrentFishMovingPos;
	private float mangleDiff;
    public FishBarStrength _FishStrengthBar;

	private float mReelRotatingSpeed;
	private float mfishWeightSpeed;
	private float mFishStrength;

	/// <summary>
	/// Set only by the two fish setters as the negated sum of fish weight speed and fish strength.
	/// It is added to MoveTowards speeds, so larger fish values slow the pull.
	/// </summary>
	private float mfishPower;
	public Reel.eReelState _ReelState;
	public Transform _LineTensionObject;
	public Transform _LineintialPos;
	public Transform _LineendPos;
	public Transform _LinemovingPos;
	public Transform _LineScaling;
	private float mtime1;
	private bool mvibrate;
	/// <summary>
	/// Set to -1 after the fish strength bar empties, which makes the hooked branch chase
	/// mcurrentTarget; from 0 upward it counts waypoints reached.
	/// </summary>
	private int mcounter;
	public Reel.eFishCatched	_currentFishState;
	private Reel.etension	mtension;
	private float	mfinaltensionSpeed;
	private float	mthreadtensionSpeed;
	public Reel.elineVibrate	_State;
	/// <summary>
	/// Time.time when the tension bar last switched between advancing and vibrating, compared
	/// against the 4, 5 and 1 second windows in Update.
	/// </summary>
	private float	mdelay;
	/// <summary>
	/// X position that the vibrating tension bar oscillates from.
	/// </summary>
	private float	mlineCurrentPos;
	private float	mX;
	private float	mZ;
	public Transform[] _wayPointLeft;
	public Transform[] _wayPointRight;
	public Transform[] _currentwayPoint;
	public Transform _currentPoint;
	private int mIndex;
	/// <summary>
	/// World x of the next waypoint; 0 means none has been chosen yet, so the first hooked frame
	/// seeds it.
	/// </summary>
	public float mCurrentPosX;
	public Transform _fishStrengthScallingBar;
	public Transform _fishStrengthIntialPos;
	public Transform _fishStrengthMaxPos;
	public Transform _fishMovingBar;
	private Vector3 mFishStrengthInitialScale;
	private Vector3 mFishStrengthInitialPos;
	private Vector3 mFishStrengthIntialPos;
	private Vector3 mFishStrengthMaxPos;
	private Vector3 mFishMovingBarInitialScale;
	private Reel.efishStrength mfishStrength;
	private float mfishStrengthBarValue;
	private float mreduceFactor;
	private float mfishMovingSpeed;
	private EventHandler meventHandler;
	private cReelDataHandler mReelDataHandler;
	public float _ReelStrength;
	public float _ReelSpeed;
	public float _ReelChance;
    public bool _IsFishMovingBack;
	private bool mIsPlayReelSound;
	private bool mPlaySlowReelSound = true;
	private bool mPlayFastSound = true;
	private Vector3 mStrengBarInitialScale;
	private float mLineScaleAdjustFactor;
	private float mFishStrengthBarStatus;
	private bool mIsMoveForward;
	private bool mIsStopLineScale;
    public Transform _TutorialHandRef;
    /// <summary>
    /// Copied from GameManager. While it is true, the tension bar stops short of its end and the
    /// line-too-low check in Update is skipped.
    /// </summary>
    private bool mIsFirstTime;
    private bool mIsFishStrengthIncreasing;
    private bool mIsFishStrengthDecreasing;
    private bool mIsFishStrengthZero;
    private bool mFishEscaped;

	//GETTER | SETTER
	public Vector3 _CurrentFishMovingPos
	{
		get
		{
			return this.mcurrentFishMovingPos;
		}
		set
		{
			// Stores a quarter of the reel-to-target distance in mZ, which dereferences
			// mcurrentTarget, so OnStart must have run before this setter.
			this.mZ = Vector3.Distance(this._ReelObject.position, this.mcurrentTarget.position);
			this.mZ = this.mZ / 4f;
			this.mcurrentFishMovingPos = value;
		}
	}

	public float _fishweightSpeed
	{
		get
		{
			return this.mfishWeightSpeed;
		}
		set
		{
			this.mfishWeightSpeed = value;
			// Keeps fish power equal to the negated total; e.g. weight speed 2 and strength 3 give
			// -5.
			this.mfishPower = -(this.mfishWeightSpeed + this.mFishStrength);
		}
	}
	
	public float _fishStrength
	{
		get
		{
			return this.mFishStrength;
		}
		set
		{
			this.mFishStrength = value;
			this.mfishPower = -(this.mfishWeightSpeed + this.mFishStrength);
		}
	}
	
	public Reel.etension _tension
	{
		get
		{
			return this.mtension;
		}
		set
		{
			// The check reads the previous tension. Leaving vibrate clears the line vibration, and
			// any other previous value starts it; mdelay restarts the timing window either way.
			this.mlineCurrentPos = this._LinemovingPos.position.x;
			if (this._tension == Reel.etension.vibrate)
			{
				this._State = Reel.elineVibrate.none;
			}
			else
			{
				this._State = Reel.elineVibrate.vibrate;
			}
			this.mdelay = Time.time;
			this.mtension = value;
		}
	}
	
	public float _finaltensionSpeed
	{
		get
		{
			return this.mfinaltensionSpeed;
		}
		set
		{
			this.mfinaltensionSpeed = value;
		}
	}
	
	public float _threadtensionSpeed
	{
		get
		{
			return this.mthreadtensionSpeed;
		}
		set
		{
			this.mthreadtensionSpeed = value;
		}
	}

	public Reel.efishStrength _fishStrengthbar
	{
		get
		{
			return this.mfishStrength;
		}
		set
		{
			this.mfishStrength = value;
		}
	}
	
	public float _fishStrengthBarValue
	{
		get
		{
			return this.mfishStrengthBarValue;
		}
		set
		{
			this.mfishStrengthBarValue = value;
		}
	}
	
	public float _reduceFactor
	{
		get
		{
			return this.mreduceFactor;
		}
		set
		{
			this.mreduceFactor = value;
		}
	}
	
	public float _fishMovingSpeed
	{
		get
		{
			return this.mfishMovingSpeed;
		}
		set
		{
			this.mfishMovingSpeed = value;
		}
	}

	// Use this for initialization
	void Start () {
        mIsFishStrengthDecreasing = true;
		meventHandler = EventHandler._instances;
		// Subscribed only here, so Restart relies on these handlers staying attached.
		meventHandler.resetAllGamePlay += reset;
		meventHandler._gameOver += gameOver;
        meventHandler._Restart += Restart;
		// Leaves the component disabled so Update does not run until activeReel.
		deActiveReel ();
		mLineScaleAdjustFactor = 1.25f;
		mFishStrengthBarStatus = Vector3.Distance (_fishStrengthIntialPos.position, _fishStrengthMaxPos.position);
		mFishStrengthBarStatus = 0.1f * mFishStrengthBarStatus;
		// OnStart sets mcurrentTarget, which the _CurrentFishMovingPos setter and
		// ReelRotateActions dereference.
		OnStart ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        // The line snaps when the tension bar comes within 0.1 of its end, unless the fish is
        // already dead. Disabling the component stops Update until Restart or activeReel.
        if (this._LinemovingPos.position.x >= this._LineendPos.position.x - 0.1f && this._fishStrengthbar != Reel.efishStrength.fishdied)
        {
            GameManager._instances._IsLoadLinesnappedImg = true;
            EventHandler._instances._IsFishEscaped = true;
            DummyUI._instances.changeImage(DummyUI.eState.lineSnaped);
            this.enabled = false;
        }

        // Fish-escape path for a dead fish. It requires the line bar to be exactly back at its
        // start: Equals compares components exactly, and MoveTowards lands exactly on its target.
        // It also requires first-time mode to be off and game-over loading to be flagged.
        if (this._LinemovingPos.position.Equals(this._LineintialPos.position) && !mIsFirstTime && GameManager._instances._IsLoadGameOver
            && this._fishStrengthbar == Reel.efishStrength.fishdied)
        {
            GameManager._instances._IsLoadGameOver = false;
            GameManager._instances._IsLineTooLow = true;
            EventHandler._instances._IsFishEscaped = true;
            GameManager._instances._IsLoadLinesnappedImg = false;
            DummyUI._instances.changeImage(DummyUI.eState.fishescaped);
            GameManager._instances.LoadFishEscapedScreen();
            GameManager._instances._BubblesController.SetBubble(false);
            EventHandler._instances._fishScript.PlayRodUpAnimation();
            this.enabled = false;
        }

		if (Input.GetMouseButtonDown (0)) // it will run only if mouse button is down and only once for first time mouse button is down
		{
		    this.mIsFishStrengthDecreasing = true;
            //find position and rotation of simulated reel on screen
			this.mReelObjScreenPos = this._Camera.WorldToScreenPoint (this._ReelObject.position);
			//find the mouse position (x,y) and add z-axis of reel
			this.mMousePosition = this._Camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, this.mReelObjScreenPos.z));
			//find the y,x, z axis of difference
			this.manglediff = new Vector3 (0f, 0f, Mathf.Atan2 (this.mMousePosition.y - this._ReelObject.transform.position.y, this.mMousePosition.x - this._ReelObject.transform.position.x) * Mathf.Rad2Deg + 180f);
			//find the difference of rotation of z-axis and angle diff
			this.mOffSet = this._ReelObject.transform.eulerAngles.z - this.manglediff.z;
			this._intialAnglePoint.z = this._ReelObject.transform.eulerAngles.z;
			this.mtime1 = Time.time;
		}
		if (Input.GetMouseButton (0))// it will trigger continue until mouse button is down    
		{
            // Held frames run the reeling logic; all other frames check whether the fish strength
            // has just reached zero.
            ReelRotateActions();
		}
        else
        {
           AfterFishStrengthZero();
        }

		if (Input.GetMouseButtonUp (0))// it will trigger after mouse button is up 
		{
			this.mvibrate = false;
            this.mIsFishStrengthIncreasing = false;
            this.mtime = 0;
			this._ReelState = Reel.eReelState.freeState;
			// Releasing the button sends the fish forward again.
			this._FishScript.changeState (Fish.efishMovingState.MovingStateForward);
		}
		// The bar retracts toward its start when there is no tension, the fish is dead, or
		// mIsMoveForward is set.
		if ((this.mtension == Reel.etension.none) || this._fishStrengthbar == Reel.efishStrength.fishdied || this.mIsMoveForward)
		{
			if (this._fishStrengthbar == Reel.efishStrength.fishdied)
			{
				GameManager._instances._OffLineColor = true;
				EventHandler._instances._isFishDied = true;
                if (!mIsPlayPullingSound)
                {
                    // mIsPlayPullingSound limits this sound to a single play.
                    GameManager._instances._SoundSFX.SetSfx("PullingFish");
                    mIsPlayPullingSound = true;
                }
			}
			else
			{
				GameManager._instances._OffLineColor = false;
				EventHandler._instances._isFishDied = false;
			}
            // Every tension-bar branch rescales the same way. The bar is centred between the
            // moving end and the start, with an x scale of 1.25 times their distance; e.g. ends at
            // x 0 and 2 give centre 1 and scale 2.5.
            this._LinemovingPos.position = Vector3.MoveTowards(this._LinemovingPos.position, this._LineintialPos.position, this._Timeduration * Time.deltaTime);
            this._LineScaling.position = new Vector3((this._LinemovingPos.position.x + this._LineintialPos.position.x) / 2f, this._LineScaling.position.y, this._LineScaling.position.z);
            float Length = Vector3.Distance(this._LinemovingPos.position, this._LineintialPos.position);
            this._LineScaling.localScale = new Vector3(Length * mLineScaleAdjustFactor, _LineScaling.localScale.y, _LineScaling.localScale.z);
			this.mlineCurrentPos = this._LinemovingPos.position.x;
		}
		else if (this.mtension == Reel.etension.vibrate && this._fishStrengthbar != Reel.efishStrength.fishdied)
		{
			if (this._State != Reel.elineVibrate.vibrate)
			{
				// Speed equals weight speed plus strength minus 0.01; e.g. 2 and 3 give 4.99, so
				// the bar moves 0.08 × 4.99 ≈ 0.4 units per second.
				this._finaltensionSpeed = -this.mfishPower - 0.01f;
				this._LinemovingPos.position = Vector3.MoveTowards (this._LinemovingPos.position, this._LineendPos.position, 0.08f * this._finaltensionSpeed * Time.deltaTime);
				this._LineScaling.position = new Vector3 ((this._LinemovingPos.position.x + this._LineintialPos.position.x) / 2f, this._LineScaling.position.y, this._LineScaling.position.z);
				float Length = Vector3.Distance (this._LinemovingPos.position, this._LineintialPos.position);
				this._LineScaling.localScale = new Vector3 (Length * mLineScaleAdjustFactor, this._LineScaling.localScale.y, this._LineScaling.localScale.z);
				if (Time.time - this.mdelay > 4f)
				{
					this.mlineCurrentPos = this._LinemovingPos.position.x;
					this._State = Reel.elineVibrate.vibrate;
					this.mdelay = Time.time;
				}
			}
			else
			{
				// PingPong(Time.time * 10, 0.01) swings x between mlineCurrentPos and
				// mlineCurrentPos + 0.01.
				this._LinemovingPos.position = new Vector3 (this.mlineCurrentPos + Mathf.PingPong (Time.time * 10f, 0.01f), this._LinemovingPos.position.y, this._LinemovingPos.position.z);
				this._LineScaling.position = new Vector3 ((this._LinemovingPos.position.x + this._LineintialPos.position.x) / 2f, this._LineScaling.position.y, this._LineScaling.position.z);
				float Length = Vector3.Distance (this._LinemovingPos.position, this._LineintialPos.position);
				this._LineScaling.localScale = new Vector3 (Length * mLineScaleAdjustFactor, this._LineScaling.localScale.y, this._LineScaling.localScale.z);
				if (Time.time - this.mdelay > 5f)
				{
					this._State = Reel.elineVibrate.none;
					this.mdelay = Time.time;
				}
			}
		}
        else if (this.mtension == Reel.etension.tension && this._fishStrengthbar != Reel.efishStrength.fishdied)
		{

            // In first-time mode, Update stops 0.75 short of the end, which keeps the bar away
            // from the 0.1 snap threshold above. The return also skips the fish bar refill below.
            if (_LinemovingPos.position.x >= _LineendPos.position.x - 0.75f)
            {
                if(mIsFirstTime)
                    return;
            }

			if (this._State != Reel.elineVibrate.vibrate)
			{
				// Uses the _finaltensionSpeed that ReelRotateActions last wrote.
				this._LinemovingPos.position = Vector3.MoveTowards (this._LinemovingPos.position, this._LineendPos.position, this._finaltensionSpeed * 0.08f * Time.deltaTime);
				this._LineScaling.position = new Vector3 ((this._LinemovingPos.position.x + this._LineintialPos.position.x) / 2f, this._LineScaling.position.y, this._LineScaling.position.z);
				float Length = Vector3.Distance (this._LinemovingPos.position, this._LineintialPos.position);
				this._LineScaling.localScale = new Vector3 (Length * mLineScaleAdjustFactor, this._LineScaling.localScale.y, this._LineScaling.localScale.z);
                if (Time.time - this.mdelay > 4f)
				{
					this.mlineCurrentPos = this._LinemovingPos.position.x;
					this._State = Reel.elineVibrate.vibrate;
					this.mdelay = Time.time;
				}
			}
			else
			{
				this._LinemovingPos.position = new Vector3 (this.mlineCurrentPos + Mathf.PingPong (Time.time * 10f, 0.1f), this._LinemovingPos.position.y, this._LinemovingPos.position.z);
				this._LineScaling.position = new Vector3 ((this._LinemovingPos.position.x + this._LineintialPos.position.x) / 2f, this._LineScaling.position.y, this._LineScaling.position.z);
				float Length = Vector3.Distance (this._LinemovingPos.position, this._LineintialPos.position);
				this._LineScaling.localScale = new Vector3 (Length * mLineScaleAdjustFactor, this._LineScaling.localScale.y, this._LineScaling.localScale.z);
                if (Time.time - this.mdelay > 1f)
				{
					this._State = Reel.elineVibrate.none;
					this.mdelay = Time.time;
				}
			}
		}
        // Refills the fish strength bar. The marker moves toward the max at 1 unit per second and
        // the bar is rescaled between start and marker. Once within 0.1 of the max, the marker
        // snaps there and the flag clears.
        if (this._IsFishMovingBack && this._fishStrengthbar != Reel.efishStrength.fishdied)
        {
            mFishEscaped = false;
            this._fishMovingBar.position = Vector3.MoveTowards(this._fishMovingBar.position, this._fishStrengthMaxPos.position, 1f * Time.deltaTime);
            this._fishStrengthScallingBar.position = new Vector3((this._fishMovingBar.position.x + this._fishStrengthIntialPos.position.x) / 2f, this._fishStrengthScallingBar.position.y, this._fishStrengthScallingBar.position.z);
            float Length = Vector3.Distance(this._fishStrengthIntialPos.position, this._fishMovingBar.position);
            this._fishStrengthScallingBar.localScale = new Vector3(Length, this._fishStrengthScallingBar.localScale.y, this._fishStrengthScallingBar.localScale.z);
            if (this._fishMovingBar.position.x >= this._fishStrengthMaxPos.position.x - 0.1f)
            {
                this._fishMovingBar.position = this._fishStrengthMaxPos.position;
                this._IsFishMovingBack = false;
            }
        }
    }

    /// <summary>
    /// Acts once after ReelRotateActions empties the strength bar. It revives the fish and flags
    /// the bar as increasing if the marker is at least 0.5 short of the max. Clearing
    /// mIsFishStrengthDecreasing blocks the empty check until the next press sets it back to true.
    /// </summary>
    private void AfterFishStrengthZero()
    {
        if (mIsFishStrengthZero)
        {
            if (this._fishMovingBar.position.x <= this._fishStrengthMaxPos.position.x - 0.5f)
            {
                mIsFishStrengthIncreasing = true;
            }

            EventHandler._instances._fishScript.SetFishStateToLive();
           
            mIsFishStrengthZero = false;
            mIsFishStrengthDecreasing = false;

            // A counter of 0 sends the hooked branch back from chasing mcurrentTarget to the
            // waypoint walk, starting at the first waypoint; _currentwayPoint must not be empty.
            this._currentPoint = _currentwayPoint[0];
            this.mcounter = 0;
        }
    }

	/// <summary>
	/// Called every frame the button is held. Spins the reel 15 degrees per frame and sets tension
	/// directly, bypassing the _tension setter, so _State and mdelay are not reset. Drains the fish
	/// strength bar, then moves the rope and rod ends toward mcurrentTarget when no fish is hooked,
	/// or along random waypoints when one is. Coming within 10 of the target kills the fish and
	/// switches to _SecondTargetPoint.
	/// </summary>
	private void ReelRotateActions()
	{
		this._ReelAudio.pitch = 1.5f;
        this.mReelObjScreenPos = this._Camera.WorldToScreenPoint (this._ReelObject.position);
        this.mMousePosition = this._Camera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, this.mReelObjScreenPos.z));
        
        this._ReelObject.transform.Rotate(new Vector3(0, 0, -1) * 15);

        this.mlastMousePosition = Input.mousePosition;
        this.mangleDiff = -1;
        this.mtension = Reel.etension.tension;
        if (this.mangleDiff < 0f)                      
        {
            // Player speed is recorded unclamped, then the rotating speed is clamped to 0.5–3;
            // e.g. delta 50 gives 5, clamped to 3, and delta 2 gives 0.2, raised to 0.5.
            this.mReelRotatingSpeed = this._MouseDelta.magnitude / 10f;
            this._PlayerReelSpeed = this.mReelRotatingSpeed;
            if (this.mReelRotatingSpeed < 0.5f)
            {
                this.mReelRotatingSpeed = 0.5f;
            }
            if (this.mReelRotatingSpeed > 3f)
            {
                this.mReelRotatingSpeed = 3f;
            }


            if (this._fishStrengthbar == Reel.efishStrength.fishCatched)
            {
                // The marker moves toward the start at bar value plus a quarter of reel strength
                // per second; e.g. 1 and 4 give 2 units per second.
                this._fishMovingBar.position = Vector3.MoveTowards(this._fishMovingBar.position, this._fishStrengthIntialPos.position, (this._fishStrengthBarValue + this._ReelStrength * 0.25f) * Time.deltaTime);

                _fishStrengthScallingBar.position = new Vector3((_fishMovingBar.position.x + _fishStrengthIntialPos.position.x) / 2f,
                    _fishStrengthScallingBar.position.y ,_fishStrengthScallingBar.position.z);

                var distanceBetwwnBars = Vector3.Distance(_fishMovingBar.position, _fishStrengthIntialPos.position);

                this._fishStrengthScallingBar.localScale = new Vector3(distanceBetwwnBars,
                this._fishStrengthScallingBar.localScale.y, this._fishStrengthScallingBar.localScale.z);

                if (this.mIsFishStrengthDecreasing)
                {
                    // When the bar is under 0.1 wide and no escape is flagged, it is zeroed and
                    // the fish is marked dead. mcounter -1 redirects the hooked branch to
                    // mcurrentTarget, and AfterFishStrengthZero consumes mIsFishStrengthZero on
                    // the next released frame.
                    if (this._fishStrengthScallingBar.localScale.x < 0.1f && !EventHandler._instances._IsFishEscaped)
                    {
                        this._fishStrengthScallingBar.localScale = new Vector3(0, this._fishStrengthScallingBar.localScale.y, this._fishStrengthScallingBar.localScale.z);
                        mIsStopLineScale = false;
                        mIsFishStrengthDecreasing = false;
                        this._FishScript.fishLiveState(Fish.eFishLiveSate.Died);
                        mFishEscaped = true;
                        mIsFishStrengthZero = true;
                        mcounter = -1;
                    }
                }
            }
			if (this._currentFishState == Reel.eFishCatched.none)
			{
				//so fish not interested here, so just calculate line movements by difference of reelrotation speed and fish power,where
                //fish power is graivity and motion pull
                this._Ropeendpoint.position = Vector3.MoveTowards(this._Ropeendpoint.position,
                    this.mcurrentTarget.position, (16 * this.mReelRotatingSpeed + this.mfishPower) * Time.deltaTime);
				if (this._RodEndPoint1 != null)
				{
					this._RodEndPoint1.position = Vector3.MoveTowards (this._RodEndPoint1.position,
					                                                   this.mcurrentTarget.position, (0 * this.mReelRotatingSpeed + this.mfishPower) * Time.deltaTime);
				}
			}
			else
			{
                if (this.mcounter == -1 && this._currentPoint != this.mcurrentTarget)
                {
                    this._currentPoint = this.mcurrentTarget;
                }
                if (this.mcounter >= 0)
                {
                    // Picks one of two waypoint layouts by whether the first waypoint's local x
                    // exceeds 100; each alternates between a low and a high x range. Every
                    // waypoint reached raises the bar value by _reduceFactor, then lowers the
                    // moving speed by the new value; e.g. value 1, factor 0.5 and speed 10 give
                    // 1.5 and 8.5.
                    if (this._currentwayPoint[0].localPosition.x > 100f)
                    {
                        if (this.mCurrentPosX == 0f)
                        {
                            this.mCurrentPosX = 35.67722f;
                        }
                        if (this._RodEndPoint1 != null)
                        {
                            // The waypoint copies the rod end's y and z, so only x separates them,
                            // and arrival means the x values are within 0.1.
                            this._currentPoint.position = new Vector3(this.mCurrentPosX, this._RodEndPoint1.position.y, this._RodEndPoint1.position.z);
                        }
                        if (Vector3.Distance(this._currentPoint.position, this._RodEndPoint1.position) < 0.1f)
                        {
                            this.mcounter++;

                            if (this._currentPoint.position.x <= 37)
                            {
                                mCurrentPosX = Random.Range(90f, 150f);
                                _fishStrengthBarValue += _reduceFactor;
                                _fishMovingSpeed -= _fishStrengthBarValue;
                            }
                            else
                            {
                                _fishStrengthBarValue += _reduceFactor;
                                _fishMovingSpeed -= _fishStrengthBarValue;
                                mCurrentPosX = Random.Range(10f, 45f);
                            }
                        }
                    }
                    else
                    {
                        if (mCurrentPosX == 0f)
                        {
                            this.mCurrentPosX = 95f;
                        }
                        this._currentPoint.position = new Vector3(this.mCurrentPosX, this._RodEndPoint1.position.y, this._RodEndPoint1.position.z);
                        if (Vector3.Distance(this._currentPoint.position, this._RodEndPoint1.position) < 0.1f)
                        {
                            this.mcounter++;


                            if (this._currentPoint.position.x >= 90)
                            {
                                _fishStrengthBarValue += _reduceFactor;
                                _fishMovingSpeed -= _fishStrengthBarValue;
                                mCurrentPosX = Random.Range(10f, 40f);
                            }
                            else
                            {
                                _fishStrengthBarValue += _reduceFactor;
                                _fishMovingSpeed -= _fishStrengthBarValue;
                                mCurrentPosX = Random.Range(95f, 145f);
                            }
                        }
                    }
                }
                

				if (this._fishStrengthbar != Reel.efishStrength.fishdied)
				{
                        // Random.Range with int bounds excludes the max, so the multiplier is 2–4
                        // for the rope and 2–3 for the rod.
                        this._Ropeendpoint.position = Vector3.MoveTowards(this._Ropeendpoint.position,
                               this._currentPoint.position,
                               (this.mfishMovingSpeed * UnityEngine.Random.Range(2, 5) + this.mfishPower) * Time.deltaTime);
                        if (this._RodEndPoint1 != null)
                        {
                            this._RodEndPoint1.position = Vector3.MoveTowards(this._RodEndPoint1.position,
                                          this._currentPoint.position,
                                          (this.mfishMovingSpeed * UnityEngine.Random.Range(2, 4) + this.mfishPower) * Time.deltaTime);
                    }
				}
				if (!this._FishScript._ReelRotate)
				{
					// Set back to false only outside this class.
					this._FishScript._ReelRotate = true;
				}
			}
			// Recomputed each held frame as weight speed plus strength minus 0.01, and read by the
			// tension branch in Update.
			this._finaltensionSpeed = -this.mfishPower - 0.01f;
			if (this._ReelState != Reel.eReelState.pressAndRotate || this._FishScript._CurrentfishMovingState != Fish.efishMovingState.StaticState)
			{
				this._ReelState = Reel.eReelState.pressAndRotate;
			}
			// The catch fires when the rod end is within 10 of the target and the target's z is no
			// greater than _TargetPoint's. Afterwards, later frames test _SecondTargetPoint
			// instead.
			if (this._RodEndPoint1 != null && Vector3.Distance (this._RodEndPoint1.position, this.mcurrentTarget.position) < 10f)
			{
                //when fish pulled to target, fish died and child fishes will spread, sound
                if (this.mcurrentTarget.position.z <= _TargetPoint.position.z)
                {
                    EventHandler._instances._disablefishStrength();
                    this._fishStrengthScallingBar.localScale = new Vector3(0, this._fishStrengthScallingBar.localScale.y,
                    this._fishStrengthScallingBar.localScale.z);
                    this._fishStrengthbar = Reel.efishStrength.fishdied;
                    this._FishScript._FishLiveState = Fish.eFishLiveSate.Died;
                    EventHandler._instances.catchFishmakeChild();
                    this.mcurrentTarget = _SecondTargetPoint;
                }
			}
            // Zeroing these on every reeling frame keeps the static-press vibration timer from
            // running.
            this.mtime1 = 0;
			this.mvibrate = false;
		}
		else
		{
			if (this._ReelState != Reel.eReelState.pressAndStatic)
			{
				this.mvibrate = true;
				this._ReelState = Reel.eReelState.pressAndStatic;
				this.mtime1 = Time.time;
			}
		}
		if (this.mvibrate)
		{
			if (Time.time - this.mtime1 > 0.2f)
			{
				this.mvibrate = false;
				this._FishScript.changeState (Fish.efishMovingState.Vibrate);
				this._FishScript._ReelRotate = false;
				this._finaltensionSpeed = -this.mfishPower;
				this.mdelay = Time.time;
				this.mlineCurrentPos = this._LinemovingPos.position.x;
				this._State = Reel.elineVibrate.vibrate;
				this.mtime1 = 0;
			}
		}
	}

    /// <summary>
    /// Enables Update and shows the reel, capturing first-time mode and showing the tutorial hand
    /// in that mode.
    /// </summary>
    public void activeReel()
    {
        mIsFirstTime = GameManager._instances._IsFirstTime;
        this._ReelAudio.Play();
        if (GameManager._instances._IsFirstTime)
        {
            this._TutorialHandRef.gameObject.SetActive(true);
        }
		base.enabled = true;
		this._ReelObject.active = true;
	}
	/// <summary>
	/// Stops the reel audio, hides the reel and disables Update; Start, reset and gameOver all call
	/// it.
	/// </summary>
	public void deActiveReel()
	{
        this._ReelAudio.Stop();
		this._ReelObject.active = false;
		base.enabled = false;
	}
	/// <summary>
	/// Returns the line to its starting state: the tension bar collapses at the initial point with
	/// scale 0, offset 0.5 in z, and the enums clear. The _tension setter sets _State to vibrate
	/// unless the previous tension was vibrate, which is why _State is reset to none after it.
	/// </summary>
	public void reset()
	{
		this.mcounter = 0;
		this._LinemovingPos.position = this._LineintialPos.position;
		this._LineScaling.position = new Vector3 (this._LineintialPos.position.x, this._LineintialPos.position.y, this._LineintialPos.position.z + 0.5f);
		this._LineScaling.localScale = new Vector3 (0f, this._LineScaling.localScale.y, this._LineScaling.localScale.z);
		this._ReelState = Reel.eReelState.freeState;
		this._tension = Reel.etension.none;
		this._currentFishState = Reel.eFishCatched.none;
		this._State = Reel.elineVibrate.none;
		this._fishStrengthbar = Reel.efishStrength.none;
		// The component stays disabled even though the GameObject is activated next, so Update
		// waits for activeReel.
		this.deActiveReel ();
        
		gameObject.SetActive (true);
		this.mIsMoveForward = false;
		EventHandler._instances._isFishDied = false;
	}

	public void gameOver()
	{
		// Disables Update and hides the tension bar and tutorial hand without resetting line
		// state.
		this.deActiveReel ();
		EventHandler._instances._isFishDied = false;
		this._LineTensionObject.gameObject.SetActive (false);
        this._TutorialHandRef.gameObject.SetActive(false);
	}

    /// <summary>
    /// Enables the component, then OnStart restores the target and states, and reset disables it
    /// again through deActiveReel.
    /// </summary>
    void Restart()
    {
        this.enabled = true;
        OnStart();
        reset();
    }

    /// <summary>
    /// Restores mcurrentTarget to _TargetPoint after a catch switched it and clears fish and
    /// tension states. The _tension setter reads _LinemovingPos, so that must be assigned.
    /// </summary>
    void OnStart()
    {
        mIsFirstTime = GameManager._instances._IsFirstTime;
        this.mcurrentTarget = this._TargetPoint;
        this.mReelDataHandler = GameManager._instances._ReelDataHandler;
        this._fishStrengthbar = Reel.efishStrength.none;
		this._currentFishState = Reel.eFishCatched.none;
		this._tension = Reel.etension.none;
    }
}
