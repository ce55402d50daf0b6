/*
 * Fills the rod list with the name and texture of each unlocked rod and marks the equipped one.
 * Start registers this object with EquipedAssetsHandler, and SetRodEquipedIndex is public so it
 * can be run again.
 */
using UnityEngine;

public class RodSelectionMaintainer : MonoBehaviour {
	
	
	public GUIText[] AllRodNames;
	
	public GUIItemImage[] _AllRodImages;
	
	public GUIItemImage[] _EquipedImages;
	GameManager mGameManager;
	int mRodsCount;
	int mCurrentIndex;
	void Start () {
		EquipedAssetsHandler._instance._RodSelectionMaintainer = this;
		mGameManager = GameManager._instances;
		SetRodInfo();
		SetRodEquipedIndex();
	}

	public void SetRodEquipedIndex()
	{
		for(int i=0;i<_EquipedImages.Length;i++)
		{
			_EquipedImages[i].gameObject.SetActive(false);
		}

		// All markers are hidden first so that only the one at the stored equipped index stays
		// visible.
		_EquipedImages[PlayerPrefsDataHandler._instance._GetRodsEqipedIndex].gameObject.SetActive(true);
	}
	
	void SetRodInfo()
	{
		for(int i=0; i<PlayerPrefsDataHandler._instance.TotalUnlockedRods;i++)
		{
			// The name shown is the texture's own name. The UI arrays need at least as many
			// entries as there are unlocked rods.
			AllRodNames[i].text = mGameManager._RodDataHandler._RodRendereres[i].name;
			_AllRodImages[i].guiTexture.texture = mGameManager._RodDataHandler._RodRendereres[i];
		}

	} 
}
