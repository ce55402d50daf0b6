using UnityEngine;
using System.Text;

/// <summary>
/// Lure data; index i lines up across every array.
/// </summary>
public class cLuresDataHandler : MonoBehaviour
{
	public Texture2D[] _LureRendereres;
	public float[] _LureStrengths;
	public float[] _LureSpeeds;
	public float[] _LureUnlockedCost;

	/// <summary>
	/// Bumps the lure's digit in the unlock string, e.g. '0' becomes '1', and counts one more
	/// unlocked lure.
	/// </summary>
	public void SetUnlockedLures(int pIndex)
	{
		StringBuilder _sb = new StringBuilder(PlayerPrefsDataHandler._instance._GetUnlockedLures);
		_sb[pIndex] = (char)(_sb[pIndex] + 1);
		PlayerPrefsDataHandler._instance._setUnlockedLures = _sb.ToString();

		PlayerPrefs.SetInt("TotalUnlockedLures", PlayerPrefs.GetInt("TotalUnlockedLures") + 1);
	}
}
