/*
 * Fills the thread list with the name and texture of each unlocked thread and marks the equipped
 * one. Start registers this object with EquipedAssetsHandler, and SetThreadEquipedIndex is public
 * so it can be run again.
 */
using UnityEngine;

public class ThreadSelectionMaintainer : MonoBehaviour {
	
	
	public GUIText[] AllThreadNames;
	
	public GUIItemImage[] _AllThreadImages;
	
	public GUIItemImage[] _EquipedImages;
	cRopeDataHandler mThreadHandler;
	void Start () {
		EquipedAssetsHandler._instance._ThreadSelectionMaintainer = this;
		mThreadHandler = GameManager._instances._RopeDataHandler;
		SetThreadInfo();
		SetThreadEquipedIndex();
	}
	
	public void SetThreadEquipedIndex()
	{
		for(int i=0;i<_EquipedImages.Length;i++)
		{
			_EquipedImages[i].gameObject.SetActive(false);
		}
		
		// All markers are hidden first so that only the one at the stored equipped index stays
		// visible.
		_EquipedImages[PlayerPrefsDataHandler._instance._GetThreadsEqipedIndex].gameObject.SetActive(true);
	}
	
	void SetThreadInfo()
	{
        for (int i = 0; i < PlayerPrefsDataHandler._instance.TotalUnlockedThreads; i++)
		{
			// The name shown is the texture's own name. The UI arrays need at least as many
			// entries as there are unlocked threads.
			AllThreadNames[i].text = mThreadHandler._ThreadRendereres[i].name;
			_AllThreadImages[i].guiTexture.texture = mThreadHandler._ThreadRendereres[i];
		}
	}
}
