/*
 * Drives the in-game HUD. Each frame it maps the remaining level time to a mood sprite and the
 * player's health to a bar. It also runs the timed stop panels for refuelling, repairing and
 * dropping passengers. Each stop follows one pattern: a Show method slows time to 0.2, and a
 * coroutine fills a bar by scaled delta time while printing a percentage. Time then returns to 1,
 * a one-second wait follows, and physics resumes when the player's isKinematic is cleared. Level
 * data is read from GameManager.CONTROLLER by the 1-based current location and level, and rewards
 * build up in CONTROLLER.coinsEarned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUI : UIScreen
{
    [SerializeField] GameObject emptyBusMessage;
    [SerializeField] GameObject refillMessage;
    [SerializeField] GameObject refillIndicator;
    [SerializeField] GameObject dangerSheet;
    [SerializeField] GameObject insObj;
    [SerializeField] GameObject droppingPassengersMessage;
    [SerializeField] GameObject destinationMessage;
    [SerializeField] GameObject repairMessage;
    [SerializeField] GameObject repairIndicator;

    [SerializeField] Text refillBarProgress;
    [SerializeField] Text droppingBarProgress;
    [SerializeField] Text destinationText;
    [SerializeField] Text repairBarProgress;
    [SerializeField] Text rewardText;
    [SerializeField] Text coinsText;
    [SerializeField] Image refillLoadingBar;
    [SerializeField] Image droppingLoadingBar;
    [SerializeField] Image repairLoadingBar;
    [SerializeField] Image healthBar;

    [SerializeField] Image moodImage;
    [SerializeField] Sprite happy;
    [SerializeField] Sprite straight;
    [SerializeField] Sprite sad;
    [SerializeField] GameObject miniMap;

    /// <summary>
    /// Full time of the current level, cached in OnEnable as the divisor for the mood ratio in
    /// Update.
    /// </summary>
    float totalTime;
    public GameObject MiniMap;
    public override void OnEnable()
    {
        base.OnEnable();
        MiniMap.SetActive(true);
        miniMap.SetActive(true);
        // The instruction panel appears only on an enable where the flag is still false; setting
        // the flag here hides the panel on every later enable.
        if (Singleton<GameManager>.Instance.isInstructionsShown)
        {
            insObj.SetActive(false);
        }
        else
        {
            Singleton<GameManager>.Instance.isInstructionsShown = true;
            insObj.SetActive(true);
        }
        // Location and level are both 1-based, hence the -1 on each index.
        totalTime = GameManager.CONTROLLER.locations[Singleton<GameManager>.Instance.currentLocation - 1].levels[Singleton<GameManager>.Instance.currentLevel - 1].LevelTime;
    }

    private void Update()
    {
        // A ratio above 0.6 is happy, above 0.4 up to 0.6 is straight, anything lower is sad; e.g.
        // 50 of 100 seconds left gives 0.5, which is straight.
        if (GameManager.TIMER.RemainingTime / totalTime > 0.6)
        {
            moodImage.sprite = happy;

        }
        else if ((GameManager.TIMER.RemainingTime / totalTime) > 0.4 && (GameManager.TIMER.RemainingTime / totalTime) <= 0.6)
        {
            moodImage.sprite = straight;
        }
        else
        {
            moodImage.sprite = sad;
        }

        // Health runs on a 0 to 10 scale, as RepairBus restores it to 10; health 7 gives a 0.7
        // fill.
        healthBar.fillAmount = GameManager.player.health / 10f;
    }

    public void OnPauseButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.PAUSE;
        GameManager.UI.Show(SCREEN_NAME.PAUSE);
    }

    IEnumerator RefillTankerCoroutine()
    {
        refillMessage.SetActive(false);
        refillIndicator.SetActive(true);

        refillLoadingBar.fillAmount = 0;
        // Unity clamps Image.fillAmount to 0..1, so the loop ends once it reaches 1. Delta time is
        // scaled, so if the 0.2 time scale from ShowRefillTankerMessage is still set, the fill
        // takes about five real seconds.
        while (refillLoadingBar.fillAmount < 1)
        {
            // The label shows the value before this frame's increment, so a fill of 0.5 reads "50
            // %".
            refillBarProgress.text = Mathf.RoundToInt(refillLoadingBar.fillAmount * 100.0f).ToString() + " %";
            refillLoadingBar.fillAmount += Time.deltaTime;
            yield return null;
        }
        // Normal speed returns before the wait, so the wait that follows lasts one real second.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.0f);
        refillIndicator.SetActive(false);

        // Clearing isKinematic hands the bus back to physics after the stop.
        GameManager.player.ThisRigidBody.isKinematic = false;
        StopCoroutine(RefillTankerCoroutine());
    }
    public void RefillTanker()
    {
        // Fuel is topped up at once; the coroutine only animates the bar.
        GameManager.CONTROLLER.fuel = 1.0f;
        StartCoroutine(RefillTankerCoroutine());
    }

    public void ShowRefillTankerMessage()
    {
        refillMessage.SetActive(true);
        // Slowing to a fifth of normal speed keeps the game moving while the message is up.
        Time.timeScale = .20f;
    }

    public void HideRefillTankerMessage()
    {
        refillMessage.SetActive(false);
        // Closing without refuelling still restores physics and normal time.
        GameManager.player.ThisRigidBody.isKinematic = false;
        Time.timeScale = 1f;
    }

    IEnumerator RepairBusCoroutine()
    {
        repairMessage.SetActive(false);
        repairIndicator.SetActive(true);

        repairLoadingBar.fillAmount = 0;
        while (repairLoadingBar.fillAmount < 1)
        {
            repairBarProgress.text = Mathf.RoundToInt(repairLoadingBar.fillAmount * 100.0f).ToString() + " %";
            repairLoadingBar.fillAmount += Time.deltaTime;
            yield return null;
        }
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.0f);
        repairIndicator.SetActive(false);

        GameManager.player.ThisRigidBody.isKinematic = false;
        StopCoroutine(RepairBusCoroutine());
    }
    public void RepairBus()
    {
        // Health goes back to the full value of 10 at once; the coroutine only animates the bar.
        GameManager.player.health = 10;
        StartCoroutine(RepairBusCoroutine());
    }

    public void ShowRepairMessage()
    {
        repairMessage.SetActive(true);
        Time.timeScale = .20f;
    }

    public void HideRepairMessage()
    {
        repairMessage.SetActive(false);

        Time.timeScale = 1f;
        GameManager.player.ThisRigidBody.isKinematic = false;
    }
    IEnumerator DroppingPassengersCoroutine()
    {
        // Unlike refill and repair, this coroutine starts together with its message and needs no
        // second button; the message stays up until the bar is full.
        droppingLoadingBar.fillAmount = 0f;
        while (droppingLoadingBar.fillAmount < 1.0f)
        {
            droppingBarProgress.text = Mathf.RoundToInt(droppingLoadingBar.fillAmount * 100.0f).ToString() + " %";
            droppingLoadingBar.fillAmount += Time.deltaTime;
            yield return null;
        }
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.0f);
        droppingPassengersMessage.SetActive(false);
        // The next destination is shown before physics resumes.
        ShowDestinationText();
        GameManager.player.ThisRigidBody.isKinematic = false;
        StopCoroutine(DroppingPassengersCoroutine());
    }
    public void ShowDroppingPassengersMessage()
    {
        droppingPassengersMessage.SetActive(true);
        Time.timeScale = .20f;
        StartCoroutine(DroppingPassengersCoroutine());
    }

    public void ShowPickupPassengers()
    {
        emptyBusMessage.SetActive(true);
        // Only slows time; HideEmptyBusMessage undoes this and also restores physics.
        Time.timeScale = .20f;
    }

    public void HideEmptyBusMessage()
    {
        emptyBusMessage.SetActive(false);
        Time.timeScale = 1f;

        GameManager.player.ThisRigidBody.isKinematic = false;
    }

    public void ShowDestinationText()
    {
        // The label comes from the Destination component on the first child of the level's
        // Destinations transform, so the order of the children decides which stop is named.
        destinationText.text = GameManager.CONTROLLER.locations[Singleton<GameManager>.Instance.currentLocation - 1].levels[Singleton<GameManager>.Instance.currentLevel - 1].Destinations.GetChild(0).GetComponent<Destination>().destinationText;
        destinationMessage.SetActive(true);
    }

    public void ShowReward(int amount)
    {
        rewardText.text = amount.ToString();
        rewardText.transform.parent.gameObject.SetActive(true);
        // coinsText must hold an integer, since int.Parse throws otherwise; e.g. "120" plus 30
        // shows "150".
        coinsText.text = (int.Parse(coinsText.text) + amount).ToString();
        // Running total for the level, which LevelComplete adds to the saved coins.
        GameManager.CONTROLLER.coinsEarned += amount;
    }

    /// <summary>
    /// Must be run with StartCoroutine. It flashes the danger sheet for half a second of scaled
    /// time, and only during GAME_PLAY; otherwise it does nothing.
    /// </summary>
    public IEnumerator ShowDangerSheet()
    {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
        {
            dangerSheet.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            dangerSheet.SetActive(false);
        }
    }

    /// <summary>
    /// Both minimap references are switched off, matching how OnEnable switched both on.
    /// </summary>
    public void DisableMiniMap()
    {
        MiniMap.SetActive(false);
        miniMap.SetActive(false);
    }
}
