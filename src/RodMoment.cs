using UnityEngine;

/// <summary>
/// Bends the rod, with a small pull, while _momentStart is set (from the bite until restart or
/// reset). The rod shows again when a game starts.
/// </summary>
public class RodMoment : MonoBehaviour
{
	public bool _momentStart;
	public float _BendAngle = 20f;
	public float _PullSpeed = 10f;
	float mRestAngleX;

	// Use this for initialization
	void Start ()
	{
		mRestAngleX = transform.localEulerAngles.x;
		EventHandler._instances._gameStart += showRod;
		EventHandler._instances._Restart += reset;
		EventHandler._instances.resetAllGamePlay += reset;
	}

	void Update ()
	{
		if (_momentStart) {
			float pAngleX = mRestAngleX + _BendAngle - Mathf.PingPong (Time.time * _PullSpeed, _BendAngle / 4f);
			transform.localEulerAngles = new Vector3 (pAngleX, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}

	void reset ()
	{
		_momentStart = false;
		transform.localEulerAngles = new Vector3 (mRestAngleX, transform.localEulerAngles.y, transform.localEulerAngles.z);
	}

	void showRod ()
	{
		gameObject.SetActive (true);
	}
}
