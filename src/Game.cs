/// <summary>
/// The game's state that every scene shares.
/// </summary>
public static class Game
{
    #region Variables
    private static string language = "en";
    private static int lastChoosedWorld = 1;
    private static bool anyWindowActive;
    #endregion

    #region Properties
    public static string Language { get => language; set => language = value; }
    public static int LastChoosedWorld { get => lastChoosedWorld; set => lastChoosedWorld = value; }
    public static bool AnyWindowActive { get => anyWindowActive; set => anyWindowActive = value; }
    #endregion
}
