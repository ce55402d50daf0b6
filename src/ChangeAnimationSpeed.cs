/*
 * Drives the fish's legacy Animation between a fast looping swim and a one-off jump, and ties the
 * jump to FishJumpController velocity. A jump schedules a return to swimming, which stops the
 * velocity and plays a particle effect; once StopFishAnm has run, no further jump starts.
 */
using UnityEngine;

public class ChangeAnimationSpeed : MonoBehaviour
{
	
	private FishJumpController mFishJumpController;
	public eFishFaceState _currentFishState;
	Vector3 mAngle;
	private bool mIsStopAnm;
	public static	ChangeAnimationSpeed _instaneces;
	// Use this for initialization
	void Start ()
	{
		_instaneces = this;
		
		animation ["Swim"].speed =3;
		animation ["Jump"].speed =1;
		mAngle = transform.localEulerAngles;
		mFishJumpController=GameManager._instances._FishJumpController;


	}
	public void ChangeState (eFishFaceState _currentFishState)
	{


	
	
	}
	public void StopFishAnm ()
	{


		mIsStopAnm = true;
		animation ["Swim"].speed = 0.4f;

	}

	public void PlayJumpAnm ()
	{
		if (!mIsStopAnm) {
			animation.Play ("Jump");
			// The delay is the swim clip length minus the jump clip length; for example, a 3 s
			// swim and a 1 s jump give 2 s before swimming resumes.
			Invoke ("PlayDefaultAnm", animation ["Swim"].clip.length - animation ["Jump"].clip.length);
			mFishJumpController.ApplyVelocity();
			GameManager._instances._LevelEditor._IsPlayFishJumpAnm=true;
		}
		
		
		
	}
	

	void PlayDefaultAnm ()
	{
		
		
		GameManager._instances._PartclesHandler.PlayFishMomentEffect(transform.position);
		mFishJumpController.StopVelocity();

		animation.Play ("Swim");
		
	}
	public enum eFishFaceState
	{
		none,
		left,
		right,
		startight

	}
}
