/*
 * Fills the reel list with the name and texture of each unlocked reel and marks the equipped one.
 * Start registers this object with EquipedAssetsHandler before filling the list, and
 * SetReelQuipedIndex is public so it can be run again.
 */
using UnityEngine;

public class ReelSelectionMaintainer : MonoBehaviour 
{
	public GUIText[] AllReelNames;
	public GUIItemImage[] _AllReelImages;
	public Texture2D[] _AllReelTextures;
	public GUIItemImage[] _EquipedImages;
	GameManager mGameManager;
	void Start () {
		EquipedAssetsHandler._instance._ReelSelectionMaintainer = this;
		mGameManager = GameManager._instances;
		SetReelInfo();
		SetReelQuipedIndex();
	}
	
	public void SetReelQuipedIndex()
	{
		for(int i=0;i<_EquipedImages.Length;i++)
		{
			_EquipedImages[i].gameObject.SetActive(false);
		}
		
		// All markers are hidden first so that only the one at the stored equipped index stays
		// visible.
		_EquipedImages[PlayerPrefsDataHandler._instance._GetReelsEqipedIndex].gameObject.SetActive(true);
	}
	
	void SetReelInfo()
	{
		for(int i=0;i< PlayerPrefsDataHandler._instance.TotalUnlockedReels;i++)
		{
			// The name shown is the texture's own name. The UI arrays need at least as many
			// entries as there are unlocked reels.
			AllReelNames[i].text = mGameManager._ReelDataHandler._ReelRendereres[i].name;
			_AllReelImages[i].guiTexture.texture = mGameManager._ReelDataHandler._ReelRendereres[i];
		}
	}
}
