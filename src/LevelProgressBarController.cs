using UnityEngine;

/// <summary>
/// The player's level and the fish caught toward the next one, kept in PlayerPrefs ("LevelNo",
/// "LevelFishesCount"). Level n's target is _LevelsData[n - 1]; levels past the table use its last
/// entry.
/// </summary>
public class LevelProgressBarController : MonoBehaviour
{
	public int _LevelNo;
	public LevelProgressData[] _LevelsData;
	public GameObject _LevelBar;
	public GUIText _LevelText;
	public GUIText _FishesCountText;
	public Transform _FillBar;

	int mFishesCount;
	float mFillWidth;

	// Use this for initialization
	void Start()
	{
		_LevelNo = PlayerPrefs.GetInt("LevelNo");
		mFishesCount = PlayerPrefs.GetInt("LevelFishesCount");
		mFillWidth = _FillBar.localScale.x;
		UpdateLevelBar();
	}

	int GetTargetFishesCount
	{
		get { return _LevelsData[Mathf.Min(_LevelNo, _LevelsData.Length) - 1]._TargetFishesCount; }
	}

	/// <summary>
	/// Shows the bar; with pIsIncrement one more fish is counted first.
	/// </summary>
	public void ActivateLevelBar(bool pIsIncrement)
	{
		if(pIsIncrement)
			IncrementLevelBar();
		_LevelBar.SetActive(true);
		UpdateLevelBar();
	}

	public void DeactivateLevelBar()
	{
		_LevelBar.SetActive(false);
	}

	/// <summary>
	/// On reaching the target the next level starts from zero and LevelChanged is set to 1.
	/// </summary>
	public void IncrementLevelBar()
	{
		mFishesCount++;
		if(mFishesCount >= GetTargetFishesCount)
		{
			_LevelNo++;
			mFishesCount = 0;
			PlayerPrefs.SetInt("LevelChanged", 1);
		}
		PlayerPrefs.SetInt("LevelNo", _LevelNo);
		PlayerPrefs.SetInt("LevelFishesCount", mFishesCount);
		UpdateLevelBar();
	}

	void UpdateLevelBar()
	{
		_LevelText.text = "LEVEL " + _LevelNo;
		_FishesCountText.text = mFishesCount + "/" + GetTargetFishesCount;
		Vector3 tempScale = _FillBar.localScale;
		tempScale.x = mFillWidth * mFishesCount / GetTargetFishesCount;
		_FillBar.localScale = tempScale;
	}
}
