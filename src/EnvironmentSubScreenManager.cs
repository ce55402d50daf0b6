using UnityEngine;

/// <summary>
/// Has no behaviour: Start is empty and there are no fields.
/// </summary>
public class EnvironmentSubScreenManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
