using UnityEngine;

/// <summary>
/// Thread data: the thread images, whose names are the thread names.
/// </summary>
public class cRopeDataHandler : MonoBehaviour
{
	public Texture2D[] _ThreadRendereres;
}
