using UnityEngine;

/// <summary>
/// The rod's animation; EventHandler holds it, nothing calls it.
/// </summary>
public class RodAnimation : MonoBehaviour
{
}
