using UnityEngine;

/// <summary>
/// The bubbles over a hooked fish, shown while it fights.
/// </summary>
public class BubbleParticle : MonoBehaviour
{
	public void SetBubble(bool pState)
	{
		gameObject.SetActive(pState);
	}
}
