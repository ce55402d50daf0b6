using UnityEngine;

/// <summary>
/// Turns the rod toward _AimObj until the cast locks it; a restart or reset frees it again.
/// </summary>
public class RodRotationControl : MonoBehaviour
{
	public Transform _AimObj;

	// Use this for initialization
	void Start ()
	{
		EventHandler._instances._Restart += enableRod;
		EventHandler._instances.resetAllGamePlay += enableRod;
	}

	void Update ()
	{
		Vector3 pDir = _AimObj.position - transform.position;
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Mathf.Atan2 (pDir.x, pDir.z) * Mathf.Rad2Deg, transform.eulerAngles.z);
	}

	public void enableRod ()
	{
		enabled = true;
	}

	public void disableRod ()
	{
		enabled = false;
	}
}
