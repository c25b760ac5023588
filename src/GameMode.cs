/// <summary>
/// The tutorial's mode, beside the play modes 1, 2 and 3 that GameProcess.GameMode holds.
/// </summary>
public static class GameMode
{
    public const int TEACH = 0;
}
