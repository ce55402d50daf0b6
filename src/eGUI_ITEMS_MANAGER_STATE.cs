/// <summary>
/// A screen enters, settles (clicks count only then), exits and is then exited.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting,
	Exited
}
