/*
 * Simulates a hooked fish on the line as a small state machine driven from Update. Start
 * subscribes to the event handler's pause, resume, catch start, game over, restart and reset
 * events, then leaves the component disabled until fishActive runs on a strike. fishActive loads
 * tuning from LevelEditor, pushes derived values into the Reel and picks the first state. Each
 * frame the fish moves left, right or forward, or vibrates in place, and changeState switches
 * between these on 2 s timers. Strength drains toward zero, and below 0.1 the fish counts as dead;
 * reaching the forward limit with the button released marks it escaped.
 */
using UnityEngine;

public class Fish : MonoBehaviour
{
	public Reel _ReelManager;
	public float mfishescapedDelayRange;
	public bool _FishEscapedstart;
	public Transform _targetPoint;
	public LineRenderer mThreadRenderer;
	public Transform _LineObj;
	private Quaternion rot = Quaternion.identity;
	public Animation _RodAnimation;
	public Transform _EndPoint;
	private float mSpeedAdjustFactor = 0.15f;
	public efishMovingState _CurrentfishMovingState;
	string mcurrentFishName;
	float mstrengthPower;
	float mMovingSpeed;
	float mMaxZrange;
	float mfishShakeSpeed;
	float mMinXRange;
	float mMaxXRange;
	Transform mMyObject;
	float mthreadStrength;
	eFishLiveSate _fishLive;
	EventHandler meventHandler;
	/// <summary>
	/// The x at which the current vibrate began; the shake oscillates from here to one unit to the
	/// right.
	/// </summary>
	float mstartpos;
	/// <summary>
	/// Time.time when the current timed state began; the 2 s state timers measure from it.
	/// </summary>
	float mdelay;
	int mWindDirection;
	Vector3 mMinPos,mMaxPos;
	float mafterPauseTime;
	/// <summary>
	/// Target of the forward move; its z also sets the escape thresholds checked in Update.
	/// </summary>
	Vector3 mMaxZpos;
	float mfishescapedTimeLimit;
	float mfishLivetime;
	float mFishPauseTime;
	bool mreelRotate;
	int mcounter;
	/// <summary>
	/// Stays 0 until the first vibrate-to-forward change after a strike, then becomes 1; fishActive
	/// resets it to 0.
	/// </summary>
	int msetOneTime;
	float mReelRotationSpeed;
	int mfishtensionSpeed;
	/// <summary>
	/// The fish's x at the strike, which changeState uses to choose the side of the forward target.
	/// </summary>
	float mtargetPosX;
	Vector3 mRIntialPos;
	Vector3 mInitialPos;
	public bool mCallThrowAnimation;
	public GameObject _StrikeObj;
	private bool mIsFirstTime;
	private int mThrowAnmCounter;
	private bool mIsEnabledBeforePause;

	private Transform mgChild;
	
	public string _FishName {
		get {
			return mcurrentFishName;
		}
		set {
			mcurrentFishName = value;
			
		}
	}
	
	public float _StrengthPower {
		get {
			return mstrengthPower;
		}
		set {
			mstrengthPower = value;
			
		}
	}
	
	public float _MovingSpeed {
		get {
			return mMovingSpeed;
		}
		set {
			mMovingSpeed = value;
			
		}
	}
	
	public float _MaxZRange {
		get {
			return mMaxZrange;
		}
		set {
			mMaxZrange = value;
			
		}
	}
	
	public float _FishShakeSpeed {
		get {
			return mfishShakeSpeed;
		}
		set {
			mfishShakeSpeed = value;
			
		}
	}
	
	public float _ThreadStrength {
		get {
			return mthreadStrength;
		}
		set {
			mthreadStrength = value;
			
		}
	}
	
	public eFishLiveSate _FishLiveState {
		get {
			return _fishLive;
			
		}
		set {
			_fishLive = value;
			
		}
	}
	/// <summary>
	/// The setter also moves the reel's current fish target 25 units left when the direction is 1
	/// and 25 units right otherwise, both 4 units nearer in z; mMyObject must already be set by
	/// OnStart.
	/// </summary>
	public int _WindDirection {
		get {
			
			return mWindDirection;
		}
		set {
			mWindDirection = value;
			
			if (_WindDirection == 1) {
				_ReelManager._CurrentFishMovingPos = new Vector3 (mMyObject.position.x - 25, mMyObject.position.y, mMyObject.position.z - 4);
			} else {
				_ReelManager._CurrentFishMovingPos = new Vector3 (mMyObject.position.x + 25, mMyObject.position.y, mMyObject.position.z - 4);
			}
		}
	}
	
	public float _FishEscapedTime {
		get {
			return mfishescapedTimeLimit;
			
		}
		set {
			mfishescapedTimeLimit = value;
			
		}
	}
	public bool _ReelRotate {
		get {
			return mreelRotate;
			
		}
		set {
			mreelRotate = value;
			
		}
	}
	public float _ReelRotationSpeed {
		get {
			return mReelRotationSpeed;
			
		}
		set {
			mReelRotationSpeed = value;
			
		}
	}
	public int _FishtensionSpeed {
		get {
			return mfishtensionSpeed;
			
		}
		set {
			mfishtensionSpeed = value;
			
		}
	}
	
	public enum eFishLiveSate
	{
		Live,
		Died
	}
	
	
	#region EVENT_HANDLING
	
	/// <summary>
	/// Pause time is stored here; resume turns it into the paused duration, which is added to the 2
	/// s state timers. For example, pausing at 10 s and resuming at 13 s makes the next change wait
	/// 5 s; a second pause in the same state adds its own length. Resume enables the component only
	/// if it was enabled when paused.
	/// </summary>
	public void pause ()
	{
		mafterPauseTime = Time.time - mafterPauseTime;
		mFishPauseTime = Time.time;
		mIsEnabledBeforePause = this.enabled;
		this.enabled = false;
		
	}
	
	public void resume ()
	{
		mafterPauseTime = Time.time - mafterPauseTime;
		this.enabled = mIsEnabledBeforePause;
	}
	
	public void deleteObject ()
	{
		// Only the pause and resume handlers are removed; the other subscriptions made in Start
		// remain.
		meventHandler._gamePause -= pause;
		meventHandler._gameResume -= resume;
	}
	
	#endregion
	// Use this for initialization
	void Start ()
	{
		mCallThrowAnimation=true;
		mInitialPos=transform.position;
		meventHandler = EventHandler._instances;
		meventHandler._gamePause += pause;
		meventHandler._gameResume += resume;
		
		meventHandler.fishCatchStart += fishActive;
		meventHandler._gameOver += gameOver;
		meventHandler._Restart += Restart;
		meventHandler.resetAllGamePlay += reset;
		OnStart ();
		
		// Stays disabled until fishActive enables it on a strike.
		this.enabled = false;
		
	}

	
	void OnStart()
	{


		mIsFirstTime= GameManager._instances._IsFirstTime;
		mMyObject = transform;
		// mInitialPos is captured once in Start, so each restart returns the fish to that point.
		mMyObject.position = mInitialPos;
		mRIntialPos = mMyObject.position;
		// Sets a range of 5 units either side; fishActive widens it to 50 either side of the
		// strike position.
		mMinXRange = mMyObject.transform.position.x - 5;
		mMaxXRange = mMyObject.transform.position.x + 5;
		
		EventHandler._instances._fishBarStrength._StrengthFollowObj = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		


		// rot is only ever identity, so this holds the fish at zero rotation each frame.
		mMyObject.transform.eulerAngles = rot.eulerAngles;

		if (mgChild != null) {
			// Escape happens when the hook child has come within 0.2 of the forward target's z
			// while the mouse button is up: the line is hidden, the shared escape flag that
			// ChangeFishDir reads is set, and this component stops.
			if (mgChild.position.z >= mMaxZpos.z -0.2f && !Input.GetMouseButton(0) ) {
				
				mThreadRenderer.enabled = false;
				EventHandler._instances._IsFishEscaped  =true;
				DummyUI._instances.changeImage (DummyUI.eState.fishescaped);
				this.enabled = false;

			}
			
			else
			{
				_FishEscapedstart=false;
			}
			
		}

		if (Input.GetMouseButtonUp (0)) {



			// On release within 0.5 of the forward limit in z the reel shows vibrating tension;
			// anywhere else the tension clears.
			if (mMyObject.position.z >= mMaxZpos.z - 0.5f) {
				_ReelManager._tension = Reel.etension.vibrate;
			} else {
				_ReelManager._tension =Reel. etension.none;
			}
		}
		
		
		
		// The death check runs before any movement, so a drained fish stops on the same frame and
		// the reel is told its strength is 0.
		if (_StrengthPower <= 0.1f) {
			
			_fishLive = eFishLiveSate.Died;
			_ReelManager._fishStrength = 0;
			this.enabled = false;
		}
		// While reeling, shake and strength drain, and the state machine below is skipped.
		if (mreelRotate) {
			
			_FishShakeSpeed = Mathf.MoveTowards (_FishShakeSpeed, 0, 0.01f * Time.deltaTime);
			_StrengthPower = Mathf.MoveTowards (_StrengthPower, 0, 0.01f * Time.deltaTime);
			_ReelManager._fishStrength = _StrengthPower;
		}
		// Releasing the button always ends reeling.
		if (Input.GetMouseButtonUp (0)) {

			mreelRotate = false;
			mcounter = 0;
			
		}
		if (_fishLive == eFishLiveSate.Live && _CurrentfishMovingState != efishMovingState.None && !mreelRotate) {
			
			if (_CurrentfishMovingState == efishMovingState.StaticState) {
				//stop thrown animation
				StopRodAnimation ();
			} else {
				
				if (_CurrentfishMovingState == efishMovingState.Vibrate) {
					print ("in shaking");
					StopRodAnimation ();
					// Oscillates x between mstartpos and mstartpos + 1 at a rate set by the shake
					// speed, while speed, shake and strength all drain.
					mMyObject.position = new Vector3 (mstartpos + Mathf.PingPong (Time.time * mfishShakeSpeed, 1), mMyObject.position.y, mMyObject.position.z);
					_MovingSpeed = Mathf.MoveTowards (_MovingSpeed, 0, 0.1f * Time.deltaTime);
					_FishShakeSpeed = Mathf.MoveTowards (_FishShakeSpeed, 0, 0.01f * Time.deltaTime);
					_StrengthPower = Mathf.MoveTowards (_StrengthPower, 0, 0.01f * Time.deltaTime);
					_ReelManager._fishStrength = _StrengthPower;
					
					
					// Vibrate lasts at least 2 s plus any paused time. The first exit of each
					// strike always runs; later exits need the fish to be more than 1 unit from
					// the side target.
					if ((Time.time - mdelay) > 2 + mafterPauseTime) {
						if (msetOneTime == 0) {
							
							// Passing mWindDirection as the wind means 1 sends the fish left, 2
							// sends it right and 0 sends it forward; any other value matches no
							// inner case and leaves the fish vibrating.
							changeState (efishMovingState.MovingStateForward, mWindDirection);
							msetOneTime = 1;
						} else {
							if (mWindDirection == 1) {
								// With wind 1 the fish must still be more than 1 unit right of
								// mMinPos, and with wind 2 more than 1 unit left of mMaxPos;
								// otherwise it keeps vibrating and the check repeats each frame.
								if (mMyObject.position.x - mMinPos.x > 1) {
									
									changeState (efishMovingState.MovingStateForward, mWindDirection);
								}
							} else if (mWindDirection == 2) {
								if (mMaxPos.x - mMyObject.position.x > 1) {
									
									changeState (efishMovingState.MovingStateForward, mWindDirection);
								}
							}
						}
					}
				} else {
					if (_CurrentfishMovingState == efishMovingState.MovingStateLeft) {
						//stop thrown animation
						StopRodAnimation ();
						_ReelManager._IsFishMovingBack = false;
						// Moves toward mMinPos at mMovingSpeed units per second; after 2 s plus
						// paused time the fish returns to vibrate wherever it has reached.
						mMyObject.position = Vector3.MoveTowards (mMyObject.position, mMinPos, mMovingSpeed * Time.deltaTime);
						// Strength drains at 0.001 per second here, ten times slower than the 0.01
						// used while vibrating.
						_StrengthPower = Mathf.MoveTowards (_StrengthPower, 0, 0.001f * Time.deltaTime);
						_ReelManager._fishStrength = _StrengthPower;
						if ((Time.time - mdelay) > 2 + mafterPauseTime) {
							changeState (efishMovingState.Vibrate, 0);
						}
					} else {
						if (_CurrentfishMovingState == efishMovingState.MovingStateRight) {
							
							StopRodAnimation ();
							_ReelManager._IsFishMovingBack = false;
							mMyObject.position = Vector3.MoveTowards (mMyObject.position, mMaxPos, mMovingSpeed * Time.deltaTime);
							_StrengthPower = Mathf.MoveTowards (_StrengthPower, 0, 0.001f * Time.deltaTime);
							_ReelManager._fishStrength = _StrengthPower;
							if ((Time.time - mdelay) > 2 + mafterPauseTime) {
								changeState (efishMovingState.Vibrate, 0);
							}
						} else {
								// The forward move is skipped entirely while GameManager reports a
								// first-time play.
								if (_CurrentfishMovingState == efishMovingState.MovingStateForward&&!GameManager._instances._IsFirstTime) {

									_ReelManager._IsFishMovingBack=true;
									if(mgChild!=null)
									{
									// Aims the fish so that the hook would end 10 units beyond
									// mMaxZpos.z, so the 0.2 escape check above fires before the
									// move finishes; the speed works out to 10 / 2.5 = 4 times
									// mMovingSpeed.
									mMyObject.position = Vector3.MoveTowards (mMyObject.position,mMaxZpos+new Vector3(0,0,mMyObject.position.z-mgChild.position.z+10),10* (mMovingSpeed / 2.5f) * Time.deltaTime);
									}
									// The reel spins while the fish pulls out, at the fish moving
									// speed times 100 degrees per second, as set in fishActive.
									_ReelManager._ReelObject.Rotate (_ReelManager._ReelObject.forward * mReelRotationSpeed * Time.deltaTime);
									if(mgChild!=null)
									{
										// Within 0.1 of the limit the escape start is flagged, and
										// the tension vibrates only while the button is up.
										if (mgChild.position.z >= mMaxZpos.z - 0.1f)
										{
											_FishEscapedstart=true;
											if(!Input.GetMouseButton(0)){
												_ReelManager._tension = Reel.etension.vibrate;
											}
											
										}
									}

									_StrengthPower = Mathf.MoveTowards (_StrengthPower, 0, 0.0001f * Time.deltaTime);
									_ReelManager._fishStrength = _StrengthPower;
									// mCallThrowAnimation gates the rod throw: it is cleared here
									// and set again by StopRodAnimation, which runs 1 s later or
									// whenever another state is active.
									if(mCallThrowAnimation)
									{
									//play thownanimation
										PlayRodAnimation();
										
										mCallThrowAnimation=false;
									}
								
								}
						}
					}
				}
			}
		
			
		}
	}

	public void changeState (efishMovingState pCurrentState, int pWind = 0)
	{

		// Every call shakes the camera and zeroes the accumulated pause time, including a call
		// with None.
		EventHandler._instances._cameraShake ();

		mafterPauseTime = 0;
		
		
		switch (pCurrentState) {
		case efishMovingState.None:
			break;
		case efishMovingState.StaticState:
			_CurrentfishMovingState = efishMovingState.StaticState;
			break;
		case efishMovingState.Vibrate:
			
			_CurrentfishMovingState = efishMovingState.Vibrate;
			mdelay = Time.time;
			mstartpos = mMyObject.position.x;
			
			break;
		case efishMovingState.MovingStateForward:
				switch (pWind) {
				case 0:
					mdelay = Time.time;
					_CurrentfishMovingState = efishMovingState.MovingStateForward;
					// Random.Range with integers excludes the upper bound, so the pick is 0 to 5:
					// picks 3, 4 and 5 go straight out from the current x, and 0 to 2 choose a
					// side target relative to mtargetPosX.
					int mMoveFishDirection=Random.Range(0,6);
					switch(mMoveFishDirection)
					{
					case 0:
						if (mWindDirection == 2) {
							if(mMyObject.position.x<=mtargetPosX)
							{
								// Example: for a strike at x 0 the range is -50 to 50; a fish at
								// or left of 0 aims for x 45, and one right of 0 aims for x -75
								// with wind 2 or x -100 otherwise.
								mMaxZpos = new Vector3 (mMaxXRange - 5, mMyObject.position.y, mMaxZrange + 20);
							}else if(mMyObject.position.x>mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMinXRange - 25, mMyObject.position.y, mMaxZrange + 20);
							}
							
						}else {
							if(mMyObject.position.x<=mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMaxXRange - 5, mMyObject.position.y, mMaxZrange + 20);
							}else if(mMyObject.position.x>mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMinXRange - 50, mMyObject.position.y, mMaxZrange + 20);
							}
						}
						break;
					case 1:
						if (mWindDirection == 2) {
							// This case ignores position: wind 2 aims for mMinXRange - 50 and any
							// other wind aims for mMaxXRange - 5.
							mMaxZpos = new Vector3 (mMinXRange - 50, mMyObject.position.y, mMaxZrange + 20);
							
						} else {
							mMaxZpos = new Vector3 (mMaxXRange - 5, mMyObject.position.y, mMaxZrange + 20);
						}
						
						break;
					
					case 2:
						// Both wind branches are identical: at or left of the strike x the target
						// is mMaxXRange - 5, and right of it the target is mMinXRange - 50.
						if (mWindDirection == 2) {
							if(mMyObject.position.x<=mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMaxXRange - 5, mMyObject.position.y, mMaxZrange + 20);
							}else if(mMyObject.position.x>mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMinXRange - 50, mMyObject.position.y, mMaxZrange + 20);
							}

						}else {
							
							if(mMyObject.position.x<=mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMaxXRange - 5, mMyObject.position.y, mMaxZrange + 20);
							}else if(mMyObject.position.x>mtargetPosX)
							{
								mMaxZpos = new Vector3 (mMinXRange - 50, mMyObject.position.y, mMaxZrange + 20);
							}
						}
						break;
					case 3:
						// Goes straight out, keeping x and y and setting z to mMaxZrange + 20.
						mMaxZpos = new Vector3 (mMyObject.position.x, mMyObject.position.y, mMaxZrange + 20);
						
						break;
					case 4:
						mMaxZpos = new Vector3 (mMyObject.position.x, mMyObject.position.y, mMaxZrange + 20);
						
						break;
					case 5:
						mMaxZpos = new Vector3 (mMyObject.position.x, mMyObject.position.y, mMaxZrange + 20);
						
						break;
					}
					
					
					
					break;
				case 1:
					_CurrentfishMovingState = efishMovingState.MovingStateLeft;
					mdelay = Time.time;
					// The left target is mMinXRange at the current y and z, and Update moves the
					// fish toward it.
					mMinPos = new Vector3 (mMinXRange, mMyObject.position.y, mMyObject.position.z);
					break;
				case 2:
					_CurrentfishMovingState = efishMovingState.MovingStateRight;
					mdelay = Time.time;
					mMaxPos = new Vector3 (mMaxXRange, mMyObject.position.y, mMyObject.position.z);
					break;
				}
			
			break;
		}


	}
	public enum efishMovingState
	{
		None,
		StaticState,
		MovingStateForward,
		Vibrate,
		MovingStateLeft,
		MovingStateRight
	}

	public void fishActive ()
	{
		// The fish's first child becomes the rod end point and the hook that the escape checks
		// use; mgChild stays null until this runs, so those checks cannot fire before a strike.
		_ReelManager._RodEndPoint1 =transform.GetChild (0);
		mgChild =_ReelManager._RodEndPoint1;
		EventHandler._instances._fishBarStrength._StrengthFollowObj=mgChild;
		GameManager._instances._SoundSFX.SetSfx("Strike");
		Instantiate (_StrikeObj);
		EventHandler._instances._hookCon.EnableHookTutorial();
		GameManager._instances._BubblesController.SetBubble(true);
		_LineObj.gameObject.SetActive (true);

		_ReelManager._fishMovingSpeed = LevelEditor._insatnce._fishMovingSpeed;
		// Example: a strength power of 100 gives a bar value of 2 and a reduce factor of 1.
		_ReelManager._fishStrengthBarValue = LevelEditor._insatnce._ObjectStrengthPower/50;
		_ReelManager._reduceFactor = LevelEditor._insatnce._ObjectStrengthPower /100;
		_ReelManager._currentFishState = Reel.eFishCatched.fishcatched;
		_ReelManager._fishStrengthbar = Reel.efishStrength.fishCatched;
		mtargetPosX = mMyObject.position.x;
		_ReelRotationSpeed = LevelEditor._insatnce._fishMovingSpeed *100;
		// Widens the sideways range to 50 units either side of the strike x, replacing OnStart's
		// 5.
		mMinXRange = mMyObject.transform.position.x-50;
		mMaxXRange = mMyObject.transform.position.x + 50;
		_MovingSpeed = LevelEditor._insatnce._fishMovingSpeed;
		_FishEscapedTime = LevelEditor._insatnce._fishEscapedTime;
		_StrengthPower = LevelEditor._insatnce._ObjectStrengthPower;
		_FishShakeSpeed = LevelEditor._insatnce._fishShakedSpeed;
		mcounter = 0;
		msetOneTime = 0;
		_ReelRotate = false;
		mafterPauseTime = 0;
		mFishPauseTime = 0;
		// With no touch on screen the fish starts pulling forward; with a touch held it starts
		// vibrating.
		if (Input.touchCount == 0) {
			changeState (efishMovingState.MovingStateForward, 0);
		} else {
			changeState (efishMovingState.Vibrate, 0);
		}
	
		
		
		mfishLivetime = Time.time;
		
		_ReelManager._CurrentFishMovingPos = mMyObject.transform.position;
		
		EventHandler._instances.activecatchFish ();
		this.enabled = true;
		// FishJumpController is enabled only from here; reset, gameOver and Restart disable it
		// again.
		GetComponent<FishJumpController>().enabled=true;
	}
	
	
	public void fishLiveState (eFishLiveSate plive)
	{
		_fishLive = plive;
		_ReelManager._fishStrength = 0;
	}
	
	
	public void SetFishStateToLive ()
	{
		this.enabled = true;
		_fishLive = eFishLiveSate.Live;
		// Reel strength becomes 2 but _StrengthPower is left unchanged, so if it is still at or
		// below 0.1 the next Update marks the fish dead again.
		_ReelManager._fishStrength = 2f;
	}

	public void reset ()
	{
		mMyObject.position = mRIntialPos;
		_CurrentfishMovingState = efishMovingState.None;
		_FishLiveState = eFishLiveSate.Live;
		this.enabled = false;
		GetComponent<FishJumpController>().enabled=false;
	}
	
	public void gameOver ()
	{
		EventHandler._instances._StrengthBarFollowObject = gameObject;
		this.enabled = false;
		mThrowAnmCounter=0;
		mCallThrowAnimation=true;
		GetComponent<FishJumpController>().enabled=false;
		
	}
	
	void Restart ()
	{
		this.enabled = true;
		EventHandler._instances._fishBarStrength._StrengthFollowObj = transform;

		GetComponent<FishJumpController>().enabled=false;
		// OnStart restores the start position and the 5-unit range, then reset clears the state
		// and disables the component, so after a restart the fish waits for the next fishActive.
		OnStart ();
		reset ();
		mMyObject.position = mRIntialPos;
		_CurrentfishMovingState = efishMovingState.None;
		_FishLiveState = eFishLiveSate.Live;

		
	}


	void PlayRodAnimation()
	{

		mThrowAnmCounter++;
		// The throw plays on calls 1 through 7; from the 8th call on it is skipped until gameOver
		// zeroes the counter.
		if (mThrowAnmCounter >= 8) {
			return ;
		}
		// Plays at a tenth of normal speed, then StopRodAnimation freezes it after 1 s by setting
		// its speed to 0.
		_RodAnimation ["Throw"].speed =0.1f;
		_RodAnimation.Play ("Throw");
		Invoke ("StopRodAnimation",1);
	}
	
	void StopRodAnimation()
	{
		mCallThrowAnimation = true;
		_RodAnimation ["Throw"].speed = 0;

	}

	public void PlayRodUpAnimation(){
		GameManager._instances._SoundSFX.SetSfx("FishTakingUp");
		// The taking-up particles play only when the fish was not lost.
		if (!EventHandler._instances._IsFishEscaped) {
			GameManager._instances._PartclesHandler.PlayFishTakingEffect(_EndPoint.position);
		}
		_RodAnimation.Play("Up");

	}
}
