/// <summary>
/// The sounds that AudioController plays.
/// </summary>
public enum AudioKey
{
    Click,
    Hit,
    ColorComplete
}
