/*
 * Initialises the item manager in Start and, only while settled, matches the selected item's name
 * against the objective screen's button names.
 */
using UnityEngine;
using AnimatedItemsMangerList;

public class ObjectiveGUIItemsManager : GUIItemsManager {
	// Use this for initialization
	void Start () {
		Init();
	} // end Start()
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Collection")
			{
				
			}
			else if(item.name == "CashAddsButton")
			{
				
			}
			else if(item.name == "EXPAddButton")
			{
				
			}
			else if(item.name == "CoinsAddButton")
			{
				
			}
			else if(item.name == "RejecteButton")
			{
				
			}
			else if(item.name == "AcceptButton")
			{
				
			}
			
		}
	}
}
