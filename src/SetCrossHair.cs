using UnityEngine;

/// <summary>
/// The aim mark. Shown while aiming; a sideways drag moves it between -_MaxX and _MaxX.
/// </summary>
public class SetCrossHair : MonoBehaviour
{
	public float _Speed = 1f;
	public float _MaxX = 10f;

	void Update ()
	{
		float pPosX = Mathf.Clamp (transform.localPosition.x + Input.GetAxis ("Mouse X") * _Speed, -_MaxX, _MaxX);
		transform.localPosition = new Vector3 (pPosX, transform.localPosition.y, transform.localPosition.z);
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
