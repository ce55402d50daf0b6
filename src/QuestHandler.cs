using System;
using UnityEngine;

/// <summary>
/// The objectives of every environment, indexed by the level editor's environment id.
/// </summary>
public class QuestHandler : MonoBehaviour
{
	public EnvQuests[] _EnvType;
}

[Serializable]
public class EnvQuests
{
	public QuestsInfo _QuestInfo;
}
