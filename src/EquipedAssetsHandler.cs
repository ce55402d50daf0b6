/*
 * Carries the saved equipment choices into the game. UpdateEquipedAsset runs after an equipped
 * index is saved, as the reel popup's equip button does: it refreshes the reel first, then tells
 * each registered selection screen. UpdateStoreEquipedIndex copies all four saved equipped indices
 * into UiManager.
 */
using UnityEngine;

/// <summary>
/// Applies the equipped tackle. The selection maintainers register here while their screens are
/// open; a closed screen's reference reads as null.
/// </summary>
public class EquipedAssetsHandler : MonoBehaviour
{
	public static EquipedAssetsHandler _instance;
	public RodSelectionMaintainer _RodSelectionMaintainer;
	public ReelSelectionMaintainer _ReelSelectionMaintainer;
	public ThreadSelectionMaintainer _ThreadSelectionMaintainer;

	void Awake()
	{
		_instance = this;
	}

	public void UpdateEquipedAsset()
	{
		GameManager._instances._ReelDataHandler.UpdateReel();
		// When no selection screen is open, only the reel refresh runs.
		if(_RodSelectionMaintainer != null)
			_RodSelectionMaintainer.SetRodEquipedIndex();
		if(_ReelSelectionMaintainer != null)
			_ReelSelectionMaintainer.SetReelQuipedIndex();
		if(_ThreadSelectionMaintainer != null)
			_ThreadSelectionMaintainer.SetThreadEquipedIndex();
	}

	public void UpdateStoreEquipedIndex()
	{
		// The values are read straight from PlayerPrefs, so they match the last saved choice.
		UiManager._instance._ActivedRodIndex = PlayerPrefsDataHandler._instance._GetRodsEqipedIndex;
		UiManager._instance._ActivedReelIndex = PlayerPrefsDataHandler._instance._GetReelsEqipedIndex;
		UiManager._instance._ActivedThreadIndex = PlayerPrefsDataHandler._instance._GetThreadsEqipedIndex;
		UiManager._instance._ActivedLureIndex = PlayerPrefsDataHandler._instance._GetLuresEqipedIndex;
	}
}
