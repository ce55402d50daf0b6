/*
 * Runs the per-frame behaviour of a hooked fish's visual: it bobs the fish, turns it to face left
 * or right of a recorded x pivot, and watches reel and escape state. While the fish is alive and
 * not escaped and is at least 100 units out in z, it schedules a jump after a random 2 to 3.5 s.
 * When the reel reports the fish died, it slows the swim animation and disables itself. On escape
 * it detaches from its parent, drifts away, shows the escaped screen after 0.5 s and destroys
 * itself after 2 s.
 */
using UnityEngine;

public class ChangeFishDir : MonoBehaviour
{
	public 	efishFace mcurrentfishState;
	public ChangeAnimationSpeed mFishAnimationController;
	Vector3 mAngle;
	private Transform mObject;
	private Vector3 mpos;
	private bool isChangeFishAnm;
	private bool mIsFishEscaped;

	private Reel mReelHandler;
	private float mFishMaxDistance;
	private GameObject mFishParent;
	private bool mIsRestPos;
	
	public enum efishFace
	{
		none,
		left,
		right
	
	}
	// Use this for initialization
	void Start ()
	{
		mAngle = transform.eulerAngles;
		mObject = transform;
		mpos = mObject.position;
		// The starting x becomes the shared facing pivot: the fish faces left when it is west of
		// the pivot and right when it is east.
		EventHandler._instances._fishFacePoint = mpos.x;
		EventHandler._instances.resetAllGamePlay += reset;
		mReelHandler =GameManager._instances._ReelHandler;
		mFishMaxDistance=100;
		mFishParent=transform.parent.gameObject;
	
	}
	public void reset ()
	{
		
		
		// Only unsubscribes from the reset event; no field is restored.
		EventHandler._instances.resetAllGamePlay -= reset;
	}
	// Update is called once per frame
	void Update ()
	{
		mObject.position = new Vector3 (mObject.position.x, Mathf.PingPong (Time.time * 10, -0.2f), mObject.position.z);
		// The state check makes each turn happen once per side crossing instead of every frame; at
		// exactly the pivot x neither branch runs.
		if (mObject.position.x < EventHandler._instances._fishFacePoint && mcurrentfishState != efishFace.left) {
			mpos = mObject.position;
			mcurrentfishState = efishFace.left;
			mObject.eulerAngles = new Vector3 (mAngle.x, 135, mAngle.z);
		}

		if (mObject.position.x > EventHandler._instances._fishFacePoint && mcurrentfishState != efishFace.right) {
			mpos = mObject.position;
			mcurrentfishState = efishFace.right;
			mObject.eulerAngles = new Vector3 (mAngle.x, 45, mAngle.z);
		}








		if (mReelHandler._fishStrengthbar != Reel.efishStrength.fishdied && !EventHandler._instances._IsFishEscaped) {


			if (!isChangeFishAnm) {
				if (transform.position.z >= mFishMaxDistance) {
					// isChangeFishAnm blocks any new schedule until CallJumpAnm runs and clears
					// it.
					Invoke ("CallJumpAnm", Random.Range (2.0f, 3.5f));
					isChangeFishAnm = true;
				}
			}
		} else if (mReelHandler._fishStrengthbar == Reel.efishStrength.fishdied) {

			mFishAnimationController.StopFishAnm ();

			this.enabled = false;
		}

		if (EventHandler._instances._IsFishEscaped) {

			if (!mIsFishEscaped) {

				Invoke ("DestroyFish", 2);
				transform.parent = null;
				mIsFishEscaped = true;
				GameManager._instances._BubblesController.SetBubble(false);


				Invoke ("LoadFishEscapedScrre", 0.5f);

				
			}
			transform.Translate (new Vector3 (1, 1, 0) * 0.03f * Time.time);


		
		}
	

	}

	void DestroyFish ()
	{
		EventHandler._instances._IsFishEscaped=false;
		Destroy (this.gameObject);
	}
	void LoadLineSnappedPopup ()
	{
		Instantiate (GameManager._instances._LineSnappedPopup);
	}

	void LoadFishEscapedScrre ()
	{
		if(!GameManager._instances._IsLoadLinesnappedImg)
		{
			GameManager._instances._IsLoadLinesnappedImg=false;
		}
		GameManager._instances.LoadFishEscapedScreen();
		EventHandler._instances._fishScript.PlayRodUpAnimation ();
	}

	void CallJumpAnm ()
	{
		// Re-checks the distance because the fish may have moved closer during the random delay;
		// if it has, isChangeFishAnm stays set and no further jump is scheduled.
		if (transform.position.z >= mFishMaxDistance) {

			isChangeFishAnm = false;
			GameManager._instances._PartclesHandler.PlayFishMomentEffect (transform.position);
			mFishAnimationController.PlayJumpAnm ();
			
			
		}

	}
}
