using UnityEngine;

/// <summary>
/// One item of a screen. Its manager hears of its clicks and plays its entry and exit.
/// </summary>
public class GUIItem : MonoBehaviour {

	[HideInInspector]public GUIItemsManager _guiItemsManager;
	protected Camera mCamera;
	protected eGUI_ITEM_TYPE meGUIItemType;

	/// <summary>
	/// True once the item's screen has begun to leave; input is ignored from then on.
	/// </summary>
	protected bool mbExiting
	{
		get { return _guiItemsManager != null && (_guiItemsManager.State == eGUI_ITEMS_MANAGER_STATE.Exiting || _guiItemsManager.State == eGUI_ITEMS_MANAGER_STATE.Exited); }
	}

	/// <summary>
	/// The camera the item is seen through; presses are tested against it.
	/// </summary>
	public virtual void setCamera(Camera pCamera)
	{
		mCamera = pCamera;
	}
}
