/*
 * Serializable record pairing one environment type with the reel data entries available in it, so
 * it can be edited in the Unity inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class EnvironmentSelection1
{
    public enum eEnvironmentType
    {
        None,
        Pond,
        Rivers1,
        Rivers2,
        Rivers3,
        Ocean1,
        Ocean2,
        Ocean3,
        Lake1,
        Lake2,
        Lake3,
        Tropical1,
        Tropical2,
        Tropical3,
        Underwater1,
        Underwater2,
        Underwater3
    }
    /// <summary>
    /// Indexed by reel type in cReelDataHandler.UpdateReel.
    /// </summary>
    public ReelDataStore[] _reelDataStore;
    public eEnvironmentType _currentEnivType;
}
