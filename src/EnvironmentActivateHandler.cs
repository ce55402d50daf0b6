using UnityEngine;

/// <summary>
/// Shows the scenery of the environment being fished and hides the others.
/// </summary>
public class EnvironmentActivateHandler : MonoBehaviour
{
	public static EnvironmentActivateHandler _Instance;
	public GameObject[] _Environments;
	public int _CurrentEnvId;

	void Awake()
	{
		_Instance = this;
	}

	public void SetEnvironment(int pEnvId)
	{
		_CurrentEnvId = pEnvId;
		for(int i = 0; i < _Environments.Length; i++)
		{
			_Environments[i].SetActive(i == pEnvId);
		}
		GameManager._instances._LevelEditor._EnvironmentId = pEnvId;
	}

	public void DeactivateEnvironment()
	{
		for(int i = 0; i < _Environments.Length; i++)
		{
			_Environments[i].SetActive(false);
		}
	}
}
