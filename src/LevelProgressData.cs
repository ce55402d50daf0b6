/*
 * Serializable pair of a level's target fish count and session time.
 */
using UnityEngine;

[System.Serializable]
public class LevelProgressData {

	public int _TargetFishesCount;	
	public float _SessionTime;
	
}
