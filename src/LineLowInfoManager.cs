using UnityEngine;

/// <summary>
/// Start only runs the inherited Init; all behaviour comes from GUIItemsManager.
/// </summary>
public class LineLowInfoManager : GUIItemsManager
{

	// Use this for initialization
	void Start ()
	{
		Init ();
	}
}
