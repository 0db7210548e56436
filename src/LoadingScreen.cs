/*
 * Loads the scene named by sceneName asynchronously and mirrors its progress on a bar and a
 * percentage label. It marks the game as in play on enable and again when the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : UIScreen
{
    public Image loadingBar;
    public Text loadingPercentageText;
    public AsyncOperation async;
    public string sceneName;

    IEnumerator Start()
    {
        async = SceneManager.LoadSceneAsync(sceneName);
        yield return async;
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        loadingBar.fillAmount = 0;
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_PLAY;
    }
    private void Update()
    {
        // Unity reports load progress only up to 0.9 before activation, so 0.1 is added to let the
        // bar reach full; a progress of 0.45 shows "55 %".
        loadingPercentageText.text = Mathf.RoundToInt((async.progress + 0.1f) * 100).ToString() + " %";
        loadingBar.fillAmount = async.progress + 0.1f;
    }
}
