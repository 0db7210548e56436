/*
 * Button handlers for the settings panel, plus SettingsItem, which only carries a normal sprite, a
 * selected sprite and the image to show them on. SettingsMenu is a plain MonoBehaviour rather than
 * a UIScreen, and its Start requests interstitial 1 without an availability check.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsItem : MonoBehaviour
{
    public Sprite normalSprite;
    public Sprite selectedSprite;
    public Image buttonImage;
}
public class SettingsMenu : MonoBehaviour
{
    public void Start()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }
    public void OnSoundIndicatorButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Only flips GameManager's isSound flag; no audio is changed here.
        if (Singleton<GameManager>.Instance.isSound)
        {
            Singleton<GameManager>.Instance.isSound = false;
        }
        else
        {
            Singleton<GameManager>.Instance.isSound = true;
        }
    }
    public void OnMusicIndicatorButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // AudioListener.pause is global, so this pauses all audio that does not ignore the
        // listener pause, not only music.
        if (!AudioListener.pause)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
    }

    public void OnControlsIndicatorButton()
    {
        // Only the click sound plays here; no setting changes.
        Singleton<GameManager>.Instance.buttonSound.Play();
    }

    public void OnModeIndicatorButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
    }
    public void OnMenuButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Menu and Back both return to MAIN_MENU.
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
    }
    public void OnBackButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
    }
}
