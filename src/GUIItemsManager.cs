using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The manager of one screen. Init makes its child items the menu items and plays their entry;
/// setting State to Exiting plays their exit. Items without the animation are done at once.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

	public delegate void exitCompleteCallBack();
	public exitCompleteCallBack onExitCompleteCallBack;
	[HideInInspector]public ScreenManager _screenManager;
	public GameObject[] _menuItems = new GameObject[0];

	protected eGUI_ITEMS_MANAGER_STATE meState;
	private int miPendingItems;

	/// <summary>
	/// Setting Exiting starts the exit once; other values are taken as they are.
	/// </summary>
	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			if (value != eGUI_ITEMS_MANAGER_STATE.Exiting)
			{
				meState = value;
			}
			else if (meState != eGUI_ITEMS_MANAGER_STATE.Exiting && meState != eGUI_ITEMS_MANAGER_STATE.Exited)
			{
				StartExit();
			}
		}
	}

	/// <summary>
	/// Every GUIItem below this object, active or not, becomes a menu item managed here. Child
	/// screens keep their own items.
	/// </summary>
	public void Init()
	{
		List<GameObject> tItems = new List<GameObject>();
		AddItems(transform, tItems);
		_menuItems = tItems.ToArray();
		// A screen told to exit before its Start does not enter any more.
		if (meState != eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			return;
		}
		miPendingItems = 0;
		foreach (GameObject tItem in _menuItems)
		{
			MenuItemEntryAnim tEntry = tItem.GetComponent<MenuItemEntryAnim>();
			if (tEntry != null && tEntry.enabled && tItem.activeInHierarchy)
			{
				miPendingItems++;
				tEntry.Play(this);
			}
		}
		if (miPendingItems == 0)
		{
			EntryCompleted();
		}
	}

	void AddItems(Transform pParent, List<GameObject> pItems)
	{
		foreach (Transform tChild in pParent)
		{
			GUIItem tItem = tChild.GetComponent<GUIItem>();
			if (tItem != null)
			{
				tItem._guiItemsManager = this;
				pItems.Add(tChild.gameObject);
			}
			if (tChild.GetComponent<GUIItemsManager>() == null)
			{
				AddItems(tChild, pItems);
			}
		}
	}

	/// <summary>
	/// Shown items play their exit; items hidden or removed since are skipped. The end never comes
	/// within this call, so a callback set right after State still runs.
	/// </summary>
	void StartExit()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		miPendingItems = 0;
		foreach (GameObject tItem in _menuItems)
		{
			if (tItem == null || !tItem.activeInHierarchy)
			{
				continue;
			}
			MenuItemEntryAnim tEntry = tItem.GetComponent<MenuItemEntryAnim>();
			if (tEntry != null)
			{
				tEntry.enabled = false;
			}
			MenuItemExitAnim tExit = tItem.GetComponent<MenuItemExitAnim>();
			if (tExit != null && tExit.enabled)
			{
				miPendingItems++;
				tExit.Play(this);
			}
		}
		if (miPendingItems == 0)
		{
			Invoke("ExitCompleted", 0f);
		}
	}

	/// <summary>
	/// Called by each MenuItemEntryAnim when its item has arrived.
	/// </summary>
	public void OnItemEntered()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Entering && --miPendingItems == 0)
		{
			EntryCompleted();
		}
	}

	/// <summary>
	/// Called by each MenuItemExitAnim when its item has left.
	/// </summary>
	public void OnItemExited()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Exiting && --miPendingItems == 0)
		{
			ExitCompleted();
		}
	}

	void EntryCompleted()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	protected void ExitCompleted()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Exited;
		OnExitAnimationCompleted();
		if (onExitCompleteCallBack != null)
		{
			onExitCompleteCallBack();
		}
	}

	// Update is called once per frame
	protected virtual void Update () {
		// Escape is the hardware back key on Android.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButton();
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton()
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}
}

namespace AnimatedItemsMangerList {}
namespace CFDummiesEnum {}
