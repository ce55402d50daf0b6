using UnityEngine;

/// <summary>
/// Shakes its camera for _ShakeTime seconds by up to _Amount, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
	public float _ShakeTime = 0.3f;
	public float _Amount = 0.1f;
	Vector3 mStartPos;
	float mEndTime;

	// Use this for initialization
	void Start ()
	{
		mStartPos = transform.localPosition;
		enabled = false;
	}

	void Update ()
	{
		if (Time.time < mEndTime) {
			transform.localPosition = mStartPos + new Vector3 (Random.Range (-_Amount, _Amount), Random.Range (-_Amount, _Amount), 0);
		} else {
			transform.localPosition = mStartPos;
			enabled = false;
		}
	}

	public void enableScript ()
	{
		mEndTime = Time.time + _ShakeTime;
		enabled = true;
	}
}
