// Stand-in for the game's ad manager over its ad network: no ad network here, so a rewarded video is never available and its listeners are kept but never called.
using System;
using System.Collections.Generic;

public class OsAdsManager
{
    public enum LocationClickVideo
    {
        btn_video_Sever
    }

    static readonly OsAdsManager instance = new OsAdsManager();

    readonly List<Action> rewardedListeners = new List<Action>();
    readonly List<Action> closedListeners = new List<Action>();

    public static OsAdsManager Instance
    {
        get { return instance; }
    }

    public bool isRewardedVideoAvailable()
    {
        return false;
    }

    public void AddRewardedListenner(Action listener)
    {
        rewardedListeners.Add(listener);
    }

    public void AddClosedListenner(Action listener)
    {
        closedListeners.Add(listener);
    }

    public void ShowRewardedAds(LocationClickVideo location)
    {
    }
}
