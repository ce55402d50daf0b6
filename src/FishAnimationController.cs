/*
 * Loops the legacy Animation clip named Swim and reapplies _AnimationSpeed every frame, so a
 * change made from the inspector or another script takes effect while the clip plays. Start also
 * publishes the instance through the static _instance.
 */
using UnityEngine;

public class FishAnimationController : MonoBehaviour
{
    #region Intialization

    [Range(0,100)]
    public float _AnimationSpeed = 11.2f;
    private Vector3 mAngle;
    private bool mIsStopAnm;

    public static FishAnimationController _instance = null;

    #endregion

    void Start()
    {
        _instance = this;

        animation["Swim"].speed = _AnimationSpeed;

        mAngle = transform.localEulerAngles;
    }

    void Update()
    {
        PlaySwimAnm();
    }

    private void PlaySwimAnm()
    {
        animation["Swim"].speed = _AnimationSpeed;
      
        animation.Play("Swim");
    }
}
