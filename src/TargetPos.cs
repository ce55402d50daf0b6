using UnityEngine;

/// <summary>
/// The landing mark. While shown, it sits EventHandler._finaldis of the way from _NearPoint to
/// _FarPoint.
/// </summary>
public class TargetPos : MonoBehaviour
{
	public Transform _NearPoint;
	public Transform _FarPoint;

	void Update ()
	{
		transform.position = Vector3.Lerp (_NearPoint.position, _FarPoint.position, EventHandler._instances._finaldis);
	}

	public void enableObject ()
	{
		gameObject.SetActive (true);
	}

	public void disableObject ()
	{
		gameObject.SetActive (false);
	}
}
