using UnityEngine;

/// <summary>
/// Manager of a sprite list. A vertical drag moves this object up by at most _Bounds.height
/// world units from where it started. Subclasses handle the selected item.
/// </summary>
public class CScrollView : GUIItemsManager {

	public Rect _Bounds;

	private Camera mCamera;
	private float mfStartY;
	private float mfPressY;
	private float mfPressPosY;
	private bool mbIsMouseDown;

	/// <summary>
	/// Call in Start, before adding rows. GuiHandler.instance must exist.
	/// </summary>
	public void InitScroll()
	{
		mCamera = GuiHandler.instance._UiCamera;
		mfStartY = transform.localPosition.y;
		Init();
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update();
		if (Input.GetMouseButtonDown(0))
		{
			mbIsMouseDown = true;
			mfPressY = mCamera.ScreenToWorldPoint(Input.mousePosition).y;
			mfPressPosY = transform.localPosition.y;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			mbIsMouseDown = false;
		}
		else if (mbIsMouseDown)
		{
			Vector3 tPos = transform.localPosition;
			tPos.y = Mathf.Clamp(mfPressPosY + mCamera.ScreenToWorldPoint(Input.mousePosition).y - mfPressY, mfStartY, mfStartY + _Bounds.height);
			transform.localPosition = tPos;
		}
	}

	/// <summary>
	/// A selection ends the drag, so the release that chose a row does not move the list.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item)
	{
		mbIsMouseDown = false;
	}
}
