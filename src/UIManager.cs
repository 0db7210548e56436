using UnityEngine;

/// <summary>
/// Shows one screen of the scene at a time, starting with startScreen.
/// </summary>
public class UIManager : MonoBehaviour
{
    [SerializeField] UIScreen[] screens;
    [SerializeField] SCREEN_NAME startScreen;

    void Awake()
    {
        GameManager.UI = this;
    }

    void Start()
    {
        Show(startScreen);
    }

    /// <summary>
    /// Every screen is hidden first, so the named one runs its OnEnable again even when it is
    /// already shown.
    /// </summary>
    public void Show(SCREEN_NAME screenName)
    {
        foreach (UIScreen screen in screens)
        {
            screen.gameObject.SetActive(false);
        }
        foreach (UIScreen screen in screens)
        {
            if (screen.screenName == screenName)
            {
                screen.gameObject.SetActive(true);
            }
        }
    }
}
