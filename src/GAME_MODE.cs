/// <summary>
/// The two ways a run can be played, kept in GameManager.GameMode.
/// </summary>
public enum GAME_MODE
{
    LEVELS,
    FREE_RIDE
}
