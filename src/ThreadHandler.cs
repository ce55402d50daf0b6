using UnityEngine;

/// <summary>
/// The fishing line's look: thread i shows _ThreadMaterials[i] on the line renderer.
/// </summary>
public class ThreadHandler : MonoBehaviour
{
	public LineRenderer _ThreadRenderer;
	public Material[] _ThreadMaterials;

	public void changeThread(int pIndex)
	{
		_ThreadRenderer.material = _ThreadMaterials[pIndex];
	}
}
