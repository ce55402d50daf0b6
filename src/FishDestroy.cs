using UnityEngine;

/// <summary>
/// On the caught fish that is lifted out of the water: shows the line it hangs on.
/// </summary>
public class FishDestroy : MonoBehaviour
{
	public GameObject _Thread;

	public void ActivateThread ()
	{
		_Thread.SetActive (true);
	}
}
