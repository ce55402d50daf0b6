using UnityEngine;

/// <summary>
/// The random fishes of the scenery; GameManager holds it, nothing calls it.
/// </summary>
public class RandomFishesController : MonoBehaviour
{
}
