using UnityEngine;

/// <summary>
/// Manager of a GUITexture list seen through _CameraToShow. A vertical drag moves this object up
/// by at most _Bounds.height (viewport units) from where it started. A selected item, once
/// settled, goes by SendMessage to the method _HandlerMethod of this object, e.g. "SelectTank".
/// </summary>
public class Scrolling : GUIItemsManager {

	public Camera _CameraToShow;
	public Rect _Bounds;
	public string _HandlerMethod;

	private float mfStartY;
	private float mfPressY;
	private float mfPressPosY;
	private bool mbIsMouseDown;

	// Use this for initialization
	void Start () {
		mfStartY = transform.localPosition.y;
		Init();
		foreach (GameObject tItem in _menuItems)
		{
			tItem.GetComponent<GUIItem>().setCamera(_CameraToShow);
		}
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update();
		if (Input.GetMouseButtonDown(0))
		{
			mbIsMouseDown = true;
			mfPressY = Input.mousePosition.y / Screen.height;
			mfPressPosY = transform.localPosition.y;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			mbIsMouseDown = false;
		}
		else if (mbIsMouseDown)
		{
			Vector3 tPos = transform.localPosition;
			tPos.y = Mathf.Clamp(mfPressPosY + Input.mousePosition.y / Screen.height - mfPressY, mfStartY, mfStartY + _Bounds.height);
			transform.localPosition = tPos;
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			SendMessage(_HandlerMethod, item);
		}
	}
}
