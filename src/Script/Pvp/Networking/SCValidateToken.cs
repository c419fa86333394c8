using com.ootii.Messages;
using Firebase.Analytics;
using DorleNoGame.Tools;
using ZenveZa;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCValidateToken : OSNet.SCMessage
    {
        public const int TOKEN_INVALID = 2;

        public bool pushFriends;
        public bool facebookConnected;
        public bool appCenterConnected;

        public SCValidateToken()
        {
        }

        public override string GetEvent()
        {
            return "validate_token";
        }

        public override void OnData()
        {
            Debug.Log("SCValidateToken: status = " + status);
            if (status == 0)
            {
                CachePvp.isConnectServer = true;
                ConnectManager.Instance.HandShake();
                CachePvp.MyCode = int.Parse(CachePvp.Code);
                if (SceneManager.GetActiveScene().name.Equals("Home"))
                {
                    if (!CachePvp.isHomeOK)
                    {
                        CachePvp.isHomeOK = true;
                        new CSHomeOK(15).Send(false);
                    }

                    if (!CachePvp.isSendLoadingTime)
                    {
                        CachePvp.isSendLoadingTime = true;
                        var timeSinceStartUp = CachePvp.timeSinceStartUp;
                        var deviceId = CachePvp.deviceId;
                        var deviceModel = SystemInfo.deviceModel;
                        var code = CachePvp.Code;
                        string platform = "";
                        platform = "android";
#if UNITY_IOS
                    platform = "ios";
#endif
                        Debug.Log("send CSLoadingTime");
                        new CSLoadingTime(timeSinceStartUp, deviceId, deviceModel, platform, code, Application.identifier).Send(false);
                        Debug.Log("after send CSLoadingTime");
                    }
                }

                if (!facebookConnected)
                {
                    if (!string.IsNullOrEmpty(CachePvp.FacebookId))
                    {
                        CachePvp.FacebookId = "";
                        CachePvp.facebookUser = null;
                        CachePvp.Name = "";
                        if (Facebook.Unity.FB.IsLoggedIn)
                        {
                            Facebook.Unity.FB.LogOut();
                        }
                    }
                }

                OSNet.NetManager.Instance.PushQueue();
                PvpUtil.SendUpdatePlayer("SCValidateToken", string.Empty);
                new CSClientInfo().Send(false);

                Debug.Log("pushFriends : " + pushFriends);
                if (facebookConnected && pushFriends)
                {
                    if (Facebook.Unity.FB.IsLoggedIn)
                    {
                        SocialManager.Instance.SetFriendsFacebookToServer();
                    }
                    else
                    {
                        SocialManager.Instance.FBLogIn();
                    }
                }

                MessageDispatcher.SendMessage(this, EventName.LoadProfile.LoadedProfile.ToString(), 0, 0);
                if (string.IsNullOrEmpty(CachePvp.deviceId))
                {
                    var asyncRequest =
                        Application.RequestAdvertisingIdentifierAsync(
                            (advertisingId, trackingEnabled, error) =>
                            {
                                CachePvp.deviceId = advertisingId;
                                new CSUpdateDeviceId(advertisingId).Send(false);
                            });
                }
                else
                {
                    new CSUpdateDeviceId(CachePvp.deviceId).Send(false);
                }
            }
            else if (status == TOKEN_INVALID)
            {
                new CSGetToken(CachePvp.deviceId, CachePvp.FacebookId).Send(false);

                MessageDispatcher.SendMessage(nameof(EventName.SyncData.NoSync));
            }
        }
    }
}
