/*
 * Settles a finished level. On enable it stops the level timer, hides the Next button after level
 * 10, raises the saved unlock array and keeps the best remaining time. It also banks the coins
 * earned and shows the completion time and the coins. Start requests interstitial 2 once, if it is
 * available. OnNextButton raises the current level and reloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : UIScreen
{
    [SerializeField] Text coins;
    [SerializeField] Text completionTime;
    public GameObject MiniMap;
    int[] levels = new int[10];
    private void Start()
    {
        if (ConsoliAds.Instance.IsInterstitialAvailable(2))
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }
    public override void OnEnable()
    {
        base.OnEnable();
        MiniMap.SetActive(false);
        // Stopping the timer's coroutines freezes RemainingTime, which the completion time below
        // reads.
        GameManager.TIMER.StopAllCoroutines();
        // There is no Next button after level 10, the highest value the unlock array records.
        if (Singleton<GameManager>.Instance.currentLevel == 10)
        {
            transform.Find("DialogueBG").Find("Next").gameObject.SetActive(false);
        }
        // The saved LEVEL array holds the highest unlocked level for each location. It is
        // rewritten only when the finished level is at or above that value, so a replay keeps it.
        if (Singleton<GameManager>.Instance.currentLevel >= PlayerPrefsX.GetIntArray(AppConstants.LEVEL)[Singleton<GameManager>.Instance.currentLocation - 1])
        {
            // Each branch fills all ten entries, for every location, with currentLevel + 1; e.g.
            // finishing level 3 writes ten 4s. Level 10 matches no branch, so nothing is written
            // then.
            int[] levels = new int[10];
            if (Singleton<GameManager>.Instance.currentLevel == 1)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 2;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 2)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 3;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 3)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 4;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 4)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 5;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 5)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 6;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 6)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 7;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 7)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 8;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
            else if (Singleton<GameManager>.Instance.currentLevel == 8)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 9;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);

            }
            else if (Singleton<GameManager>.Instance.currentLevel == 9)
            {
                for (int i = 0; i < 10; i++)
                {
                    levels[i] = 10;
                }
                PlayerPrefsX.SetIntArray(AppConstants.LEVEL, levels);
            }
        }
        Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
        // The best-time key holds the level number but not the location, so one record serves that
        // level at every location. More time left is the better result, so a value is stored only
        // when it beats the saved one; a key never written reads as 0.
        if (PlayerPrefs.GetInt(AppConstants.LEVEL_REMAINING_TIME + Singleton<GameManager>.Instance.currentLevel.ToString()) < Singleton<GameManager>.Instance.levelRemainingTime)
        {
            PlayerPrefs.SetInt(AppConstants.LEVEL_REMAINING_TIME + Singleton<GameManager>.Instance.currentLevel.ToString(), Singleton<GameManager>.Instance.levelRemainingTime);
        }
        // Coins from CONTROLLER.coinsEarned are added to the saved total on each enable of this
        // screen.
        PlayerPrefs.SetInt(AppConstants.COINS, PlayerPrefs.GetInt(AppConstants.COINS) + GameManager.CONTROLLER.coinsEarned);
        // Elapsed time is the level length minus the time left; e.g. 180 s minus 85 s gives 95 s.
        System.TimeSpan elapsedTime = System.TimeSpan.FromSeconds(GameManager.CONTROLLER.locations[Singleton<GameManager>.Instance.currentLocation - 1].levels[Singleton<GameManager>.Instance.currentLevel - 1].LevelTime - GameManager.TIMER.RemainingTime);
        // TimeSpan prints hh:mm:ss, so the five characters from index 3 are mm:ss; 95 s prints
        // "00:01:35" and is shown as "01:35".
        completionTime.text = elapsedTime.ToString().Substring(3, 5);
        coins.text = GameManager.CONTROLLER.coinsEarned.ToString();
    }

    public void OnNextButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.currentLevel++;
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
        // Time.timeScale is global and outlives scene loads, so it is set back to 1 before the
        // reload.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
}
