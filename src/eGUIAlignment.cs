/// <summary>
/// Five alignment values: left, right, centre, up and down.
/// </summary>
public enum eGUIAlignment
{
	Align_Left,
	Align_Right,
	Align_Center,
	Align_Up,
	Align_Down
}
