using UnityEngine;

/// <summary>
/// Throws the line: the lure lands on _LureTarget and the catch for this cast is picked. A restart
/// or reset takes the lure out of the water.
/// </summary>
public class ThrowThread : MonoBehaviour
{
	public Transform _Lure;
	public Transform _LureTarget;

	// Use this for initialization
	void Start ()
	{
		EventHandler._instances._Restart += deactiveObject;
		EventHandler._instances.resetAllGamePlay += deactiveObject;
		LureInstantiation ();
		deactiveObject ();
	}

	public void activeObject ()
	{
		_Lure.position = _LureTarget.position;
		_Lure.gameObject.SetActive (true);
		GameManager._instances._LevelEditor.StoreData ();
	}

	public void deactiveObject ()
	{
		_Lure.gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows the equipped lure (LuresEqipedIndex) on the line.
	/// </summary>
	public void LureInstantiation ()
	{
		_Lure.renderer.material.mainTexture = GameManager._instances._LuresDataHandler._LureRendereres [PlayerPrefs.GetInt ("LuresEqipedIndex")];
	}
}
