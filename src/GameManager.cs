using UnityEngine;

/// <summary>
/// Kept across scenes: the player's choices and the objects of the gameplay scene that the screens
/// reach.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public static GameController CONTROLLER;
    public static Timer TIMER;
    public static UIManager UI;
    public static Player player;
    public static bool isVideoShown;

    public AudioSource buttonSound;
    public GAME_STATUS gameStatus;
    public bool isInstructionsShown;
    public int currentLocation = 1;
    public int currentLevel = 1;
    public int levelRemainingTime;
    public GAME_MODE GameMode;
    public int mode;
    public int controlsType;
    public int selectedVehicle;
    public bool isSound = true;

    protected override void Awake()
    {
        base.Awake();
        if (Instance != this)
        {
            return;
        }
        // First run: one location open, level 1 open in each location, bus 1 unlocked.
        if (!PlayerPrefs.HasKey(AppConstants.LOCATION))
        {
            PlayerPrefs.SetInt(AppConstants.LOCATION, 1);
            PlayerPrefsX.SetIntArray(AppConstants.LEVEL, new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
            PlayerPrefsX.SetBool(AppConstants.IS_UNLOCKED_CAR + 1, true);
        }
        ConsoliAds.Instance.onRewardedVideoCompleted = OnRewardedVideoCompleted;
    }

    void Update()
    {
        buttonSound.mute = !isSound;
    }

    /// <summary>
    /// Hands a watched rewarded video to the bus picker, once per visit of it.
    /// </summary>
    void OnRewardedVideoCompleted()
    {
        if (!isVideoShown && SelectionMenu.Instance != null && SelectionMenu.Instance.gameObject.activeInHierarchy)
        {
            isVideoShown = true;
            SelectionMenu.Instance.OnRewardedVideoCompleted();
        }
    }
}
