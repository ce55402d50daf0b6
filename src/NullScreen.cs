using UnityEngine;
using AnimatedItemsMangerList;

/// <summary>
/// Screen with no button handling. Start only runs the base Init.
/// </summary>
public class NullScreen : GUIItemsManager {
	// Use this for initialization
	void Start () {
		Init();
	} // end Start()
} // end NullScreen
