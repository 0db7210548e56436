/*
 * Sets GameManager's GameMode and picks the next screen: free ride skips level choice and goes
 * straight to loading, missions go to level selection, and back returns to SELECTION_MENU.
 */
using UnityEngine;

public class ModeSelection : UIScreen
{
    public override void OnEnable()
    {
        base.OnEnable();
    }
    public void OnFreeRideButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.GameMode = GAME_MODE.FREE_RIDE;
        GameManager.UI.Show(SCREEN_NAME.LOADING);
    }

    public void OnMissionButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.GameMode = GAME_MODE.LEVELS;
        GameManager.UI.Show(SCREEN_NAME.LEVEL_SELECTION);
    }

    public void OnBackButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.SELECTION_MENU);
    }
}
