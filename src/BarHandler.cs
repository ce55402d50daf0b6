using UnityEngine;

/// <summary>
/// The cast power bar. While shown, _Fill swings between empty and full and the power (0 to 1)
/// is kept in EventHandler._finaldis.
/// </summary>
public class BarHandler : MonoBehaviour
{
	public Transform _Fill;
	public float _FillSpeed = 1f;
	float mStartTime;

	void Update ()
	{
		EventHandler._instances._finaldis = Mathf.PingPong ((Time.time - mStartTime) * _FillSpeed, 1f);
		_Fill.localScale = new Vector3 (EventHandler._instances._finaldis, _Fill.localScale.y, _Fill.localScale.z);
	}

	public void enableObject ()
	{
		mStartTime = Time.time;
		gameObject.SetActive (true);
	}

	public void disableObject ()
	{
		gameObject.SetActive (false);
	}
}
