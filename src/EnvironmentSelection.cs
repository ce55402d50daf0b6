using System;
using UnityEngine;

/// <summary>
/// Holds the rod list for one environment, indexed by the level editor's environment id.
/// </summary>
[Serializable]
public class EnvironmentSelection
{
	public RodDataStore[] _rodDataStore;
}
