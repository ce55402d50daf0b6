/*
 * Publishes itself in a static field on Start and carries a public three-value activity state.
 */
using UnityEngine;

public class GamePlayUiHandler : MonoBehaviour {

	public enum eActiveState
	{
		None,
		Active,
		DeActive,
	}
	public static GamePlayUiHandler _Instances;
	public eActiveState _CurrentState;
	// Use this for initialization
	void Start () {
		_Instances = this;
	}
}
