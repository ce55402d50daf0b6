using System;
using UnityEngine;

/// <summary>
/// One environment's objectives; index i lines up across every array. _ObjectNames[i] is the
/// PlayerPrefs key of the objective's count.
/// </summary>
[Serializable]
public class QuestsInfo
{
	public string[] _DisplayObjective;
	public string[] _ObjectNames;
	public int[] _ObjectsTarget;
	public int[] _CoinsRange;
	public int[] _XpRange;
	public Texture2D[] _fishImgs;
}
