using UnityEngine;

/// <summary>
/// Keeps the player's coins and cash in PlayerPrefs ("TotalCoins", "TotalCash").
/// </summary>
public class ScoresManager : MonoBehaviour
{
	public static ScoresManager _instance;
	public int _TotalCoins;

	public int GetTotalCoins
	{
		get { return _TotalCoins; }
	}

	void Awake()
	{
		_instance = this;
		_TotalCoins = PlayerPrefs.GetInt("TotalCoins");
	}

	/// <summary>
	/// Adds pCoins, a negative value spends them.
	/// </summary>
	public void UpdateCoins(int pCoins)
	{
		_TotalCoins += pCoins;
		PlayerPrefs.SetInt("TotalCoins", _TotalCoins);
	}

	public void UpdateCash(int pCash)
	{
		PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + pCash);
	}
}
