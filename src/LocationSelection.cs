/*
 * Shows which locations are unlocked and sends a chosen location to level selection in LEVELS
 * mode, or to the SELECTION_MENU screen otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationSelection : UIScreen
{
    [SerializeField] GameObject[] locations;
    public override void OnEnable()
    {
        base.OnEnable();
        for (int i = 0; i < locations.Length; i++)
        {
            // The saved LOCATION value counts the unlocked locations: with 2, indices 0 and 1 lose
            // their Lock child. A key never written reads as 0, which locks them all.
            if (i < PlayerPrefs.GetInt(AppConstants.LOCATION))
            {
                locations[i].transform.Find("Lock").gameObject.SetActive(false);
            }
            else
            {
                locations[i].transform.Find("Lock").gameObject.SetActive(true);
            }
        }
    }
    public void OnLocationButton(int location)
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Buttons pass 1-based numbers, so location 2 opens when the saved count is 2 or more.
        if (location <= PlayerPrefs.GetInt(AppConstants.LOCATION))
        {
            Singleton<GameManager>.Instance.currentLocation = location;
            if (Singleton<GameManager>.Instance.GameMode == GAME_MODE.LEVELS)
            {
                GameManager.UI.Show(SCREEN_NAME.LEVEL_SELECTION);
            }
            else
            {
                GameManager.UI.Show(SCREEN_NAME.SELECTION_MENU);
            }
        }
    }

    public void OnBackButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.MAIN_MENU);
    }
}
