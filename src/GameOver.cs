/*
 * On each enable, hides the minimap, then plays rewarded video placement 4 if one is ready,
 * otherwise interstitial placement 2 if that is ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : UIScreen
{
    public GameObject MiniMap;
    public override void OnEnable()
    {
        base.OnEnable();
        MiniMap.SetActive(false);
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
        {
            ConsoliAds.Instance.ShowRewardedVideo(4);
        }
        else if (ConsoliAds.Instance.IsInterstitialAvailable(2))
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }
}
