/*
 * Serializable description of one reel's name, strength, speed, chance, type and image for the
 * inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class ReelDataStore
{
    public enum eReelType
    {
        None,
        Normal,
        Special_s1,
        Special_s2
    }
    public string _ReelName;
    public float _Strength;
    public float _Speed;
    public float _Chance;
    public eReelType _CurrentReelType;
    public Texture _ReelImage;
}
