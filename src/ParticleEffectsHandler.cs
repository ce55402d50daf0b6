/*
 * Spawns one instance of a prefab per call and keeps no reference to it. The success effect stays
 * where the prefab places it, while both fish effects are moved to the given world position just
 * after spawning.
 */
using UnityEngine;

/// <summary>
/// Spawns the effect prefabs. Each carries AutoDestroyParticle, which removes it.
/// </summary>
public class ParticleEffectsHandler : MonoBehaviour
{
	public GameObject _SuccessEffect;
	public GameObject _FishTakingEffect;
	public GameObject _FishMomentEffect;

	public void PlaySuccessEffects()
	{
		Instantiate(_SuccessEffect);
	}

	public void PlayFishTakingEffect(Vector3 pPosition)
	{
		GameObject tempObj = (GameObject)Instantiate(_FishTakingEffect);
		tempObj.transform.position = pPosition;
	}

	public void PlayFishMomentEffect(Vector3 pPosition)
	{
		GameObject tempObj = (GameObject)Instantiate(_FishMomentEffect);
		tempObj.transform.position = pPosition;
	}
}
