using UnityEngine;

/// <summary>
/// The daily bonus timer; GameManager holds it, nothing calls it.
/// </summary>
public class BonusTimer : MonoBehaviour
{
}
