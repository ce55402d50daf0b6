using UnityEngine;

/// <summary>
/// The cast control on EventHandler._cast. A press on its texture aims, and the release casts the
/// line and hides the cast object until the next start or restart shows it again.
/// </summary>
public class StickHandler : MonoBehaviour
{
	bool mbIsAiming;

	// Use this for initialization
	void Start ()
	{
		EventHandler._instances._gamePause += disableStick;
		EventHandler._instances._gameResume += enableStick;
		EventHandler._instances.resetAllGamePlay += disableStick;
		EventHandler._instances._gameStart += enableStick;
		EventHandler._instances._Restart += enableStick;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && guiTexture.HitTest (Input.mousePosition)) {
			mbIsAiming = true;
			EventHandler._instances._objectEnable ();
			EventHandler._instances._progressBarActive ();
		}
		// The release may be anywhere once the aim has started.
		if (mbIsAiming && Input.GetMouseButtonUp (0)) {
			mbIsAiming = false;
			EventHandler._instances._objectDisable ();
			EventHandler._instances._progressBarDeactive ();
			EventHandler._instances.rodRotationCheck ();
			gameObject.SetActive (false);
			EventHandler._instances._rigidBodyActive ();
		}
	}

	public void enableStick ()
	{
		enabled = true;
	}

	/// <summary>
	/// An aim in progress is dropped without casting.
	/// </summary>
	public void disableStick ()
	{
		if (mbIsAiming) {
			mbIsAiming = false;
			EventHandler._instances._objectDisable ();
			EventHandler._instances._progressBarDeactive ();
		}
		enabled = false;
	}
}
