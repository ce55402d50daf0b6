using System;
using UnityEngine;

/// <summary>
/// Serializable so each rod's name, stats and image can be set in the inspector.
/// </summary>
[Serializable]
public class RodDataStore
{
	public string _RodName;
	public float _Strength;
	public float _Speed;
	public Texture _RodImage;
}
