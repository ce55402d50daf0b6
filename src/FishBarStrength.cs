using UnityEngine;

/// <summary>
/// The fish strength bar (the parent of the Reel's strength bar parts). From the bite until the
/// catch it is shown full and follows _StrengthFollowObj.
/// </summary>
public class FishBarStrength : MonoBehaviour
{
	public Transform _StrengthFollowObj;
	public Vector3 _Offset;

	// Use this for initialization
	void Start ()
	{
		EventHandler._instances._Restart += disablescript;
		EventHandler._instances.resetAllGamePlay += disablescript;
	}

	void Update ()
	{
		transform.position = _StrengthFollowObj.position + _Offset;
	}

	public void enableScript ()
	{
		gameObject.SetActive (true);
		// Each fish starts with a full bar.
		Reel pReel = EventHandler._instances._reel;
		pReel._fishMovingBar.position = pReel._fishStrengthMaxPos.position;
		pReel._fishStrengthScallingBar.localScale = new Vector3 (Vector3.Distance (pReel._fishStrengthIntialPos.position, pReel._fishStrengthMaxPos.position), pReel._fishStrengthScallingBar.localScale.y, pReel._fishStrengthScallingBar.localScale.z);
	}

	public void disablescript ()
	{
		gameObject.SetActive (false);
	}
}
