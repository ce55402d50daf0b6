/// <summary>
/// One item kind, Button, which is this enum's only value.
/// </summary>
public enum eGUI_ITEM_TYPE
{
	Button
}
