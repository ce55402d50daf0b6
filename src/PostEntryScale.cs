using UnityEngine;

/// <summary>
/// While enabled, pulses its object's scale between its own size and _ScaleFactor times it;
/// disabling puts the size back.
/// </summary>
public class PostEntryScale : MonoBehaviour {

	public float _ScaleFactor = 1.2f;
	public float _Speed = 4f;

	private Vector3 mStartScale;
	private float mfTime;

	void Awake () {
		mStartScale = transform.localScale;
	}

	// Update is called once per frame
	void Update () {
		mfTime += Time.deltaTime * _Speed;
		transform.localScale = mStartScale * Mathf.Lerp(1f, _ScaleFactor, Mathf.PingPong(mfTime, 1f));
	}

	void OnDisable () {
		mfTime = 0f;
		transform.localScale = mStartScale;
	}
}
