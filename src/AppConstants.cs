/// <summary>
/// Keys of the saved settings.
/// </summary>
public static class AppConstants
{
    public const string LOCATION = "LOCATION";
    public const string LEVEL = "LEVEL";
    public const string IS_UNLOCKED_CAR = "IS_UNLOCKED_CAR";
    public const string LEVEL_REMAINING_TIME = "LEVEL_REMAINING_TIME";
    public const string COINS = "COINS";
}
