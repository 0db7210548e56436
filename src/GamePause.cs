/*
 * Hides the minimap on every enable, while Start requests interstitial 3 once, without checking
 * whether it is available.
 */
using UnityEngine;

public class GamePause : UIScreen
{
    public GameObject MiniMap;
    public override void OnEnable()
    {
        base.OnEnable();
        MiniMap.SetActive(false);

    }

    private void Start()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
    }

}
