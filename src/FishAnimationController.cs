using UnityEngine;

public class FishAnimationController : MonoBehaviour
{
    #region Intialization

    [Range(0,100)]
    public float _AnimationSpeed = 11.2f;
    private Vector3 mangle;
    private bool mIsStopAnm;

    public static FishAnimationController _instance = null;

    #endregion

    void Start()
    {
        _instance = this;

        animation["Swim"].speed = _AnimationSpeed * Time.deltaTime;

        mangle = transform.localEulerAngles;
    }

    void Update()
    {
        PlaySwimAnm();
    }

    private void PlaySwimAnm()
    {
        // Multiplying by Time.deltaTime ties playback speed to frame time: at 60 fps, 11.2 ×
        // 0.0167 ≈ 0.19 of normal speed.
        animation["Swim"].speed = _AnimationSpeed * Time.deltaTime;
      
        animation.Play("Swim");
    }
}
