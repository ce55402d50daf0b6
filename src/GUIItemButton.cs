using UnityEngine;

/// <summary>
/// A GUITexture button. A press on it shows _texSelectedState; a release still on it tells the
/// manager through OnSelectedEvent. A disabled button shows _texDisabledState and takes no input.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class GUIItemButton : GUIItem {

	public Texture _texNormalState;
	public Texture _texSelectedState;
	public Texture _texDisabledState;

	private bool mbMouseClicked;
	private bool mbDisabled;

	/// <summary>
	/// GuiHandler.instance must exist before this runs.
	/// </summary>
	void Awake () {
		meGUIItemType = eGUI_ITEM_TYPE.Button;
		setCamera(GuiHandler.instance._UiCamera);
	}

	// Update is called once per frame
	void Update () {
		if (mbDisabled || mbExiting)
		{
			return;
		}
		// If down and up land in one frame, only the down is handled.
		if (Input.GetMouseButtonDown(0))
		{
			if (guiTexture.HitTest(Input.mousePosition, mCamera))
			{
				mbMouseClicked = true;
				guiTexture.texture = _texSelectedState;
			}
		}
		else if (Input.GetMouseButtonUp(0) && mbMouseClicked)
		{
			mbMouseClicked = false;
			guiTexture.texture = _texNormalState;
			if (guiTexture.HitTest(Input.mousePosition, mCamera))
			{
				_guiItemsManager.OnSelectedEvent(this);
			}
		}
	}

	/// <summary>
	/// Switches the button's input off (true) or back on (false).
	/// </summary>
	public void setDisabled(bool pState)
	{
		mbDisabled = pState;
		mbMouseClicked = false;
		guiTexture.texture = mbDisabled ? _texDisabledState : _texNormalState;
	}
}
