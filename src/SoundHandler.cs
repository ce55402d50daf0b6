using UnityEngine;

/// <summary>
/// Plays named clips on the AudioSource of its object. SetSfx restarts the clip if it is playing.
/// </summary>
public class SoundHandler : MonoBehaviour
{
	public AudioClip[] _Clips;
	AudioSource mAudioSource;

	void Awake()
	{
		mAudioSource = GetComponent<AudioSource>();
	}

	public void SetSfx(string pName)
	{
		for(int i = 0; i < _Clips.Length; i++)
		{
			if(_Clips[i].name == pName)
			{
				mAudioSource.clip = _Clips[i];
				mAudioSource.Play();
				return;
			}
		}
	}
}
