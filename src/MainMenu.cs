/*
 * Entry menu that picks the level-based game or free ride before location selection, toggles a
 * settings panel in place, and offers store links and quitting. The settings panel is forced
 * hidden both in Start and on each enable, so it never carries over from an earlier visit.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : UIScreen
{
    [SerializeField] GameObject settingsObject;
    void Start()
    {
        settingsObject.SetActive(false);
    }
    public override void OnEnable()
    {
        base.OnEnable();
        settingsObject.SetActive(false);
    }
    public void OnPlayButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.GameMode = GAME_MODE.LEVELS;
        GameManager.UI.Show(SCREEN_NAME.LOCATIOIN_SELECTION);
    }

    public void OnFreeRideButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.GameMode = GAME_MODE.FREE_RIDE;
        GameManager.UI.Show(SCREEN_NAME.LOCATIOIN_SELECTION);
        // The interstitial is requested after the screen switch, and only when placement 1 is
        // ready.
        if (ConsoliAds.Instance.IsInterstitialAvailable(1))
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
    }
    public void OnMoreGamesbutton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Opens an external store page through the system's URL handler.
        Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en");
    }
    public void OnRateUsButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busgame");
    }
    public void OnExitButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Application.Quit();
    }
    public void OnSettingsButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // activeInHierarchy is used, so the panel also counts as hidden while a parent is
        // inactive, and the press then activates it.
        settingsObject.SetActive(!settingsObject.activeInHierarchy);
    }

}
