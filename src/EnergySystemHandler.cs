using UnityEngine;

/// <summary>
/// Energy spent one per cast. The count is read from DataHandler in Start and again whenever
/// EnergyRefilled reports that DataHandler.EnergyCount was raised.
/// </summary>
public class EnergySystemHandler : MonoBehaviour
{
	public static EnergySystemHandler Instance;
	int mEnergyCount;

	public int GetEnergyCountAlone
	{
		get { return mEnergyCount; }
	}

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start()
	{
		mEnergyCount = DataHandler.EnergyCount;
	}

	public void EnergyConsumed()
	{
		if(mEnergyCount > 0)
		{
			mEnergyCount--;
			DataHandler.EnergyCount = mEnergyCount;
		}
	}

	public void EnergyRefilled()
	{
		mEnergyCount = DataHandler.EnergyCount;
	}
}
