/*
 * Sets the application's target frame rate to 60 when it starts.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
 void Start()
{
    Application.targetFrameRate = 60;
}
}
