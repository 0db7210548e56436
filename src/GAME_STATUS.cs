/// <summary>
/// Whether gameplay runs or is paused; Timer counts down only in GAME_PLAY.
/// </summary>
public enum GAME_STATUS
{
    GAME_PLAY,
    PAUSE
}
