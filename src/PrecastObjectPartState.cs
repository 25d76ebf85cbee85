using System;

/// <summary>
/// Whether a landmark's part has been placed.
/// </summary>
[Serializable]
public class PrecastObjectPartState : AchievedObject
{
}
