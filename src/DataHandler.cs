using UnityEngine;

/// <summary>
/// Saved game values reached without a scene object.
/// </summary>
public class DataHandler
{
	public static int EnergyCount
	{
		get { return PlayerPrefs.GetInt("EnergyCount"); }
		set { PlayerPrefs.SetInt("EnergyCount", value); }
	}
}
