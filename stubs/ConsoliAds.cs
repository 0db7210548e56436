// Stand-in of the ConsoliAds ad SDK (not the SDK): a service with no ad to show. No ad is ever
// ready unless a test's own call readies one; showing an ad uses it up.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    readonly HashSet<int> interstitials = new HashSet<int>();
    readonly HashSet<int> rewardedVideos = new HashSet<int>();

    /// <summary>Called when a rewarded video that was shown has been watched to the end.</summary>
    public Action onRewardedVideoCompleted;

    /// <summary>For tests only: makes an ad of the slot ready to show.</summary>
    public void Ready(int slot, bool rewardedVideo)
    {
        (rewardedVideo ? rewardedVideos : interstitials).Add(slot);
    }

    public bool IsInterstitialAvailable(int slot)
    {
        return interstitials.Contains(slot);
    }

    public void ShowInterstitial(int slot)
    {
        Console.WriteLine(interstitials.Remove(slot) ? "ad: interstitial " + slot + " shown" : "ad: no interstitial ready in slot " + slot);
    }

    public bool IsRewardedVideoAvailable(int slot)
    {
        return rewardedVideos.Contains(slot);
    }

    public void ShowRewardedVideo(int slot)
    {
        if (!rewardedVideos.Remove(slot))
        {
            Console.WriteLine("ad: no rewarded video ready in slot " + slot);
            return;
        }
        Console.WriteLine("ad: rewarded video " + slot + " watched");
        onRewardedVideoCompleted?.Invoke();
    }
}
