using UnityEngine;

/// <summary>
/// When its screen enters, moves the item from where it stands to _EndPos (local) in a short
/// time, then tells the manager. An item hidden on the way counts as arrived.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour {

	public Vector3 _EndPos;

	private float mfDuration = 0.3f;
	private float mfSpeed;
	private GUIItemsManager mManager;

	public void Play(GUIItemsManager pManager)
	{
		mManager = pManager;
		mfSpeed = Vector3.Distance(transform.localPosition, _EndPos) / mfDuration;
	}

	// Update is called once per frame
	void Update () {
		if (mManager == null)
		{
			return;
		}
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, _EndPos, mfSpeed * Time.deltaTime);
		if (transform.localPosition == _EndPos)
		{
			Finished();
		}
	}

	void OnDisable () {
		// Hidden, not destroyed: the item jumps to its end.
		if (mManager != null && !gameObject.activeInHierarchy)
		{
			transform.localPosition = _EndPos;
			Finished();
		}
	}

	void Finished()
	{
		GUIItemsManager tManager = mManager;
		mManager = null;
		tManager.OnItemEntered();
	}
}
