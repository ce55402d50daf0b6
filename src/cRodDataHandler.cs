using UnityEngine;

/// <summary>
/// Rod data: the per-environment rod lists and the rod images, whose names are the rod names.
/// </summary>
public class cRodDataHandler : MonoBehaviour
{
	public EnvironmentSelection[] EnivBase;
	public Texture2D[] _RodRendereres;
}
