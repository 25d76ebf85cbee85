using System;

/// <summary>
/// Whether a map event or a new-part notice has been given.
/// </summary>
[Serializable]
public class OtherEventData : AchievedObject
{
}
