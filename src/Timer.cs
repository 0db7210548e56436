/*
 * Counts the level's time down: Start takes the LevelTime of the chosen location and level, both
 * counted from 1, then runs a coroutine that subtracts deltaTime on each played frame and copies
 * the whole seconds into GameManager.
 */
using System.Collections;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public float RemainingTime;

    void Awake()
    {
        GameManager.TIMER = this;
    }

    void Start()
    {
        RemainingTime = GameManager.CONTROLLER.locations[Singleton<GameManager>.Instance.currentLocation - 1].levels[Singleton<GameManager>.Instance.currentLevel - 1].LevelTime;
        StartCoroutine(StartTime());
    }

    /// <summary>
    /// Counts down only while the game is played, so a pause halts it.
    /// </summary>
    public IEnumerator StartTime()
    {
        while (RemainingTime > 0)
        {
            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                RemainingTime -= Time.deltaTime;
                // The cast truncates, so 89.97 s left reads as 89.
                Singleton<GameManager>.Instance.levelRemainingTime = (int)RemainingTime;
            }
            yield return null;
        }
    }
}
