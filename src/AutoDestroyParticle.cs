/*
 * Destroys its own game object _DestroyTime seconds after start, unless _IsLoop is set.
 */
using UnityEngine;

public class AutoDestroyParticle : MonoBehaviour
{
    public bool _IsLoop = false;
    public float _DestroyTime = 0;

    // Use this for initialization
    void Start()
    {
        if (!_IsLoop)
        {
            Destroy(this.gameObject, _DestroyTime);
        }
    }
}
