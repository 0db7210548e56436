/*
 * Lets the player pick a level within the current location and cycle the control scheme and
 * difficulty. A level opens only if it is at or below the saved unlock value for that location,
 * and the choice moves on to the SELECTION_MENU screen. Both cycle buttons write their 1-based
 * number straight to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : UIScreen
{
    [SerializeField] Text controllerText;
    [SerializeField] Text modeText;
    int modeNumber = 1;
    int controllerNumber = 1;
    public override void OnEnable()
    {
        base.OnEnable();
        // Interstitial 0 is requested on every enable, without an availability check.
        ConsoliAds.Instance.ShowInterstitial(0);
    }
    public void OnLevelButton(int level)
    {
        Debug.Log(level.ToString());
        Debug.Log(PlayerPrefsX.GetIntArray(AppConstants.LEVEL)[Singleton<GameManager>.Instance.currentLocation - 1]);
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Levels are 1-based; with a saved value of 4, buttons 1 to 4 respond, and 5 and above
        // only play the click sound.
        if (level <= PlayerPrefsX.GetIntArray(AppConstants.LEVEL)[Singleton<GameManager>.Instance.currentLocation - 1])
        {
            Singleton<GameManager>.Instance.currentLevel = level;
            GameManager.UI.Show(SCREEN_NAME.SELECTION_MENU);
        }
    }

    public void OnBackButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.LOCATIOIN_SELECTION);
    }

    public void OnControlsIndicatorButton()
    {

        Singleton<GameManager>.Instance.buttonSound.Play();
        // Cycles 1 → 2 → 3 → 1. The counter starts at 1 and the label is not set until the first
        // press, which selects 2, ACCELEROMETER.
        if (controllerNumber == 3)
        {
            controllerNumber = 1;
        }
        else
        {
            controllerNumber++;
        }
        switch (controllerNumber)
        {
            case 1:
                controllerText.text = "ARROWS";
                break;
            case 2:
                controllerText.text = "ACCELEROMETER";
                break;
            case 3:
                controllerText.text = "STEERING";
                break;
        }
        Singleton<GameManager>.Instance.controlsType = controllerNumber;
    }

    public void OnModeIndicatorButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Same 1 to 3 cycle as the controls; the first press selects NORMAL.
        if (modeNumber == 3)
        {
            modeNumber = 1;
        }
        else
        {
            modeNumber++;
        }
        switch (modeNumber)
        {
            case 1:
                modeText.text = "EASY";
                break;
            case 2:
                modeText.text = "NORMAL";
                break;
            case 3:
                modeText.text = "HARD";
                break;
        }
        Singleton<GameManager>.Instance.mode = modeNumber;
    }
}
