/*
 * Shows the line-tension warning from the horizontal position of _MovingObject. At or left of -1.5
 * it reads LOW, and at or right of 1.8 it reads HIGH; in both cases the text and flash texture go
 * to full alpha and _HighBG is shown. Between those points all of these are hidden. During
 * first-time play it also shows tutorial text and spawns a timed hint prefab once per entry into
 * each zone. Game over, restart and start events disable the component, re-enable it and refresh
 * the tutorial state.
 */
using UnityEngine;

public class LineController : MonoBehaviour {

	public Transform _MovingObject; 
	public Transform _HighBG; 
	float mMinPos;
	float  mMaxPos;
	public Transform _FlashObject;
	public TextMesh _TextMesh;
	public TextMesh _ReleaseText;
	public TextMesh _LineInfoText;
	bool mIsFlashing;
	float mfAlphaSpeed = 8f;
	float mCurrentAlpha;
	float mCountAlpha;
	/// <summary>
	/// Copied from GameManager on start, restart and game start; it gates every tutorial element.
	/// </summary>
	bool mIsFirstTime = false;
	/// <summary>
	/// Resting height saved in Start; the HIGH bob is measured from it.
	/// </summary>
	private float mCurrentYPos;
	public GameObject _LineLowInfo;
	public GameObject _LineHighInfo;
	/// <summary>
	/// mLowFlag and mHighFlag let each hint spawn once per entry into its zone. Entering one zone
	/// re-arms the other, and the middle zone re-arms both. mHighFlag starts false, so a HIGH hint
	/// needs an earlier frame in the low or middle zone.
	/// </summary>
	bool mLowFlag;
	bool mHighFlag;
	GameObject mLowInfoRef, mHighInfoRef;
	// Use this for initialization
	void Start () {
		mMinPos = -1.5f;
		mMaxPos = 1.8f;
		_TextMesh.color = new Color(1,1,1,0);
		mIsFirstTime = GameManager._instances._IsFirstTime;
		_TextMesh.color = new Color(1,1,1,0);
		_FlashObject.guiTexture.color = new Color(1,1,1,0);
		EventHandler._instances._gameOver += OnGameOver;
		EventHandler._instances._Restart+=OnRestart;
		EventHandler._instances._gameStart += OnStartGame;
		mCurrentYPos = transform.position.y;
		if(mIsFirstTime) {
			_LineInfoText.gameObject.SetActive(true);
			_ReleaseText.color = new Color(1,1,1,1);	
		}else {
			_ReleaseText.color = new Color(1,1,1,0);	
			_LineInfoText.gameObject.SetActive(false);
		}
		mLowFlag=true;
		
	}


	// Update is called once per frame
	void Update () {
		

		if(_MovingObject.transform.position.x <= mMinPos) {
			
			_TextMesh.text = "LOW";
			_HighBG.gameObject.SetActive(true);
			mIsFlashing = true;
			if(mIsFirstTime) {
				
				if(mLowFlag) {
					if(mHighInfoRef!=null) {
						Destroy(mHighInfoRef);
					}
					// The hint removes itself after 2.5 seconds unless the other zone's hint or
					// game over destroys it first.
					mLowInfoRef=Instantiate(_LineLowInfo) as GameObject;
					Destroy(mLowInfoRef,2.5f);
					mLowFlag=false;		
					mHighFlag=true;
				}
				_ReleaseText.text = "HOLD TO INCREASE LINE STRENGTH";				
			}
		} else if(_MovingObject.transform.position.x >= mMaxPos) {
			
			// PingPong with length 0.1 moves the line between its resting height and 0.1 above it;
			// at Time.time 0.03 the argument is 0.15, giving an offset of 0.05.
			gameObject.transform.position = new Vector3( transform.position.x, mCurrentYPos+Mathf.PingPong(Time.time*5,0.1f), transform.position.z);
			_TextMesh.text = "HIGH";
			
			_HighBG.gameObject.SetActive(true);
			if(mIsFirstTime) {
				
				if(mHighFlag) {	
					if(mLowInfoRef!=null) {
						Destroy(mLowInfoRef);
					}
					mHighInfoRef=Instantiate(_LineHighInfo) as GameObject;
					Destroy(mHighInfoRef,2.5f);
					mLowFlag=true;
					mHighFlag=false;
				}
				
				
				_ReleaseText.text = "RELEASE THE FINGER TO EASE LINE STRENGTH";	
			}
			mIsFlashing = true;
		} else {
			mIsFlashing = false;
			_HighBG.gameObject.SetActive(false);
			_TextMesh.color = new Color(1,1,1,0);	
			
			if(mIsFirstTime) {
				_ReleaseText.color = new Color(1,1,1,0);
			}
			
			_HighBG.gameObject.SetActive(false);
			_FlashObject.guiTexture.color = new Color(1,1,1,0);
			mLowFlag = true;
			mHighFlag=true;
			
		}
		
		// Runs after the zone checks, so both zones end the frame at full alpha.
		if(mIsFlashing) {
			_TextMesh.color = new Color(1,1,1,1);	
			if(mIsFirstTime) {
			
				_ReleaseText.color = new Color(1,1,1,1);	
			
			}
			_FlashObject.guiTexture.color = new Color(1,1,1,1);
			
		}
	}

	void OnGameOver() {
		if(mLowInfoRef!=null) {
			Destroy(mLowInfoRef);
		}
		if(mHighInfoRef!=null) {
			Destroy(mHighInfoRef);
		}
		// Disabling stops Update until OnRestart turns it back on.
		enabled = false;
	}

	void OnRestart() {
		enabled=true;
		mIsFirstTime = GameManager._instances._IsFirstTime;
		if(mIsFirstTime) {
			_ReleaseText.color = new Color(1,1,1,1);
			_LineInfoText.gameObject.SetActive(true);
			
		} else {
			_ReleaseText.color = new Color(1,1,1,0);
			_LineInfoText.gameObject.SetActive(false);
		}
		// Re-arms only the low hint; mHighFlag keeps its last value.
		mLowFlag = true;
	}

	void OnStartGame() {
		mIsFirstTime = GameManager._instances._IsFirstTime;
		if(mIsFirstTime) {
			_ReleaseText.color = new Color(1,1,1,1);
			_LineInfoText.gameObject.SetActive(true);	
		} else {
			_ReleaseText.color = new Color(1,1,1,0);
			_LineInfoText.gameObject.SetActive(false);
		}
	}
}
