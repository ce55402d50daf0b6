using UnityEngine;

/// <summary>
/// A stand-in fish's info; LevelEditor holds it, nothing calls it.
/// </summary>
public class DummyFishInfo : MonoBehaviour
{
}
