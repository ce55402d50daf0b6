/*
 * Lets the player swipe the environment pages sideways and snaps to whole pages. miCurScreen holds
 * the page as zero or a negative number, page n being -n, and each page sits 0.88 units further
 * left. Start spawns the page indicators and places the strip by UnlockedEnvironment. Update
 * follows a one-pointer drag, picks the next page on release and animates the snap through
 * SetActiveMove and lerp, while IndexHandler lights the matching indicator.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuiScroll : MonoBehaviour {

	
	#region Default Call Backs unity method
	[SerializeField] private Camera _Camera;
	[SerializeField] private float _TotalScreen;
	public GameObject _Left;
	public GameObject _Right;
	public GameObject _Indigators;
	/// <summary>
	/// This is the minimum drag, in world units, that turns a release into a page change.
	/// </summary>
	private float miMaxDistance = 0.1f;
	public Color _Default;
	public Color _Alpha;
	bool mbIsMove;
	float mfTimeCount;
	
	Vector3 mvStartPos = new Vector3();
	Vector3 mvEndPos = new Vector3();
	
	int miCurScreen;

	List<Transform> AllIndexes = new List<Transform>();
	
	Transform mtTrans;
	
	
	[SerializeField] private float _Speed;
	float mfSetSpeed;
	float mfDiff;
	bool mbIsMouseDown;
	GameObject mIndigators;
	public GameObject mLeft;
	public GameObject mRight;
	private float mPageDiff;
	public float _Sencitivity;
	
	void Start () 
	{
		_Camera = Camera.main;
		mPageDiff = 0.88f;
		mtTrans  = transform;
		mvStartPos = mtTrans.position;
		mvEndPos = mvStartPos;

		mIndigators = (GameObject)Instantiate (_Indigators);
		// Children 6 to 11 of the spawned indicator are the six page markers that IndexHandler
		// toggles.
		for (int i = 6; i < 12; i++) {
			AllIndexes.Add(mIndigators.transform.GetChild(i));
		}
		SetEnvPos ();
		
	}
	void SetEnvPos(){
		// A value of 1 gives page 0, and each following block of three unlocked environments moves
		// one page further, so 5 lands on page 2 at x -1.76. Values outside 1 to 16 leave the page
		// at 0 and light no marker.
		switch(PlayerPrefs.GetInt ("UnlockedEnvironment"))
		{
			case 1: IndexHandler(0); miCurScreen = 0; transform.position = new Vector3(0f,transform.position.y,transform.position.z);break;
			case 2: IndexHandler (1); miCurScreen = -1; transform.position = new Vector3(-0.88f,transform.position.y,transform.position.z);break;
			case 3: miCurScreen = -1;IndexHandler (1);transform.position = new Vector3(-0.88f,transform.position.y,transform.position.z);break;
			case 4: miCurScreen = -1;IndexHandler (1);transform.position = new Vector3(-0.88f,transform.position.y,transform.position.z);break;
			case 5: miCurScreen = -2;IndexHandler (2);transform.position = new Vector3(-1.76f,transform.position.y,transform.position.z);break;
			case 6: miCurScreen = -2;IndexHandler (2);transform.position = new Vector3(-1.76f,transform.position.y,transform.position.z);break;
			case 7: miCurScreen = -2;IndexHandler (2);transform.position = new Vector3(-1.76f,transform.position.y,transform.position.z);break;
			case 8: miCurScreen = -3;IndexHandler (3);transform.position = new Vector3(-2.64f,transform.position.y,transform.position.z);break;
			case 9: miCurScreen = -3;IndexHandler (3);transform.position = new Vector3(-2.64f,transform.position.y,transform.position.z);break;
			case 10: miCurScreen = -3;IndexHandler (3);transform.position = new Vector3(-2.64f,transform.position.y,transform.position.z);break;
			case 11: miCurScreen = -4;IndexHandler (4);transform.position = new Vector3(-3.525f,transform.position.y,transform.position.z);break;
			case 12: miCurScreen = -4;IndexHandler (4);transform.position = new Vector3(-3.525f,transform.position.y,transform.position.z);break;
			case 13: miCurScreen = -4;IndexHandler (4);transform.position = new Vector3(-3.525f,transform.position.y,transform.position.z);break;
			case 14: miCurScreen = -5;IndexHandler (5);transform.position = new Vector3(-4.38f,transform.position.y,transform.position.z);break;
			case 15: miCurScreen = -5;IndexHandler (5);transform.position = new Vector3(-4.38f,transform.position.y,transform.position.z);break;
			case 16: IndexHandler (5); miCurScreen = -5;transform.position = new Vector3(-4.38f,transform.position.y,transform.position.z);break;
		}
	}
	void Update () 
	{
		// With two or more touches the drag is abandoned and any running snap restarts from the
		// current position.
		if (Input.touchCount <= 1) {


						if (Input.GetMouseButtonDown (0)) {
								mvStartPos.x = mtTrans.position.x;
								mbIsMouseDown = true;
						} else if (Input.GetMouseButtonUp (0) && mbIsMouseDown) {
				mvEndPos.x = mtTrans.position.x;
								mfDiff = mvEndPos.x - mvStartPos.x;
								// Rightward drags step back toward page 0 and leftward ones step
								// forward, but only past miMaxDistance and within 0 to
								// -(_TotalScreen - 1); shorter drags snap back. For example, at
								// page -1 a drag of 0.3 gives page 0.
								if (mfDiff > 0) {
										if (mfDiff >= miMaxDistance && (miCurScreen + 1) <= 0) {
												miCurScreen += 1;
										}
										SetActiveMove ();
								} else {
										if (mfDiff <= -miMaxDistance && (miCurScreen - 1) > -_TotalScreen) {
												miCurScreen -= 1;
										}
										SetActiveMove ();
								}
								mbIsMouseDown = false;
				IndexHandler (-miCurScreen);
						} else {
								if (Input.GetMouseButton (0) && mbIsMouseDown) {
										// At the first page only leftward motion moves the strip,
										// and at the last only rightward, so the edges cannot be
										// overdragged. Any drag cancels a running snap.
										if (miCurScreen == 0) {
												if (Input.GetAxis ("Mouse X") < 0) {
														mtTrans.Translate (Input.GetAxis ("Mouse X") * _Sencitivity, 0, 0);
														mbIsMove = false;
												}
										} else if (miCurScreen == -(_TotalScreen - 1)) {
												if (Input.GetAxis ("Mouse X") > 0) {
														mtTrans.Translate (Input.GetAxis ("Mouse X") * _Sencitivity, 0, 0);
														mbIsMove = false;
												}
										} else {
												mbIsMove = false;
												mtTrans.Translate (Input.GetAxis ("Mouse X") * _Sencitivity, 0, 0);
										}
								}
						}
		} else {
			if(mbIsMove){
				SetActiveMove();
			}
			mbIsMouseDown=false;
			
		}
		// mfTimeCount runs from 0 to 1 and is clamped there, so the last frame lands exactly on
		// mvEndPos. The y and z values come from the position captured in Start.
		if (mbIsMove) {
						mfTimeCount += mfSetSpeed * Time.deltaTime;
						if (mfTimeCount >= 1) {
								mfTimeCount = 1f;
								mbIsMove = false;
						}
						mtTrans.position = lerp (mvStartPos, mvEndPos, mfTimeCount);
				}
	}
	
	void SetActiveMove()
	{
		mvStartPos.x = mtTrans.position.x;
		// This equals 0.88 times the page value: page -2 gives -2 - 0.12 * -2 = -1.76.
		mvEndPos.x = miCurScreen-(1-mPageDiff)*(miCurScreen);
		mbIsMove = true;
		mfTimeCount = 0;
		// Snap speed grows with drag length. _Speed 2 and a 0.5 drag give 1 per second, which is a
		// one-second snap. Drags shorter than the page threshold, taps included, snap as one of
		// that length.
		mfSetSpeed = _Speed * Mathf.Max(Mathf.Abs(mfDiff), miMaxDistance);


	}
	Vector3 lerp(Vector3 pStart, Vector3 pEnd, float pTime)
	{
		// The result is unclamped; Update keeps pTime within 0 to 1.
		return pStart + (pEnd - pStart) * pTime;
	}

	/// <summary>
	/// EnvironmentSubGuiitemsManager calls this before resuming gameplay. The indicator is a
	/// separate root object, so it must be destroyed here, and mLeft and mRight go with it.
	/// </summary>
	public void DestroyIndigators()
	{
		Destroy (mIndigators);
		Destroy (mLeft);
		Destroy (mRight);
	}
	#endregion
	
	/// <summary>
	/// Hides all six markers and shows one. pCurrentIndex must be 0 to 5, which -miCurScreen meets
	/// while _TotalScreen is at most 6.
	/// </summary>
	void IndexHandler(int pCurrentIndex){
		for (int i = 0; i < AllIndexes.Count; i++) {
			AllIndexes[i].gameObject.SetActive(false);
		}
		AllIndexes[pCurrentIndex].gameObject.SetActive(true);
	}

	
}
