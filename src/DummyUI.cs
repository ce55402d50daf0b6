using UnityEngine;

/// <summary>
/// Shows the image of the last catch result on its GUITexture, one image per eState.
/// </summary>
public class DummyUI : MonoBehaviour
{
	public enum eState
	{
		fishCaught,
		fishescaped,
		lineSnaped
	}
	public static DummyUI _instances;
	public Texture2D[] _StateImages;

	void Awake ()
	{
		_instances = this;
	}

	public void changeImage (eState pState)
	{
		guiTexture.texture = _StateImages [(int)pState];
	}
}
