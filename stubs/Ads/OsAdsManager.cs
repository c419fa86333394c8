// Stand-in for the game's ad manager over its ad network: no ad network here, so a rewarded video is never available and no listener is ever called.
using System;

public class OsAdsManager
{
    public enum LocationClickVideo
    {
        btn_video_Sever
    }

    static readonly OsAdsManager instance = new OsAdsManager();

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
    }

    public void AddClosedListenner(Action listener)
    {
    }

    public void ShowRewardedAds(LocationClickVideo location)
    {
    }
}
