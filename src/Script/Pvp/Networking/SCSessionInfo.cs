/*
 * Drives login from the "session_information" reply. The server time string is cached first. When
 * state is NOT_LOGGED_IN, the client takes exactly one route: revalidate the cached token and
 * code, fetch the advertising ID and validate it as the device id, request a new token, or
 * validate a device id that is already cached. Any other state counts as logged in, so the
 * connection flag is set, a handshake starts and the cached code becomes MyCode.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Mp.Pvp
{
    public class SCSessionInfo : OSNet.SCMessage
    {
        public int state;
        public Player player;
        public RoomInfo roomInfo;
        public string roomId;

        public const int LOGGED_IN = 0;
        public const int NOT_LOGGED_IN = 1;

        public SCSessionInfo()
        {
        }

        public override string GetEvent()
        {
            return "session_information";
        }

        public override void OnData()
        {
            Debug.Log("SCSessionInfo");

            CachePvp.timeFromServer = localTimeString;


            if (state == NOT_LOGGED_IN)
            {
                // The token and code are reused only if both are non-empty; if either is missing,
                // control falls to the device-id routes.
                if (!string.IsNullOrEmpty(CachePvp.Token) && !string.IsNullOrEmpty(CachePvp.Code))
                {
                    new CSValidateToken(CachePvp.Token, CachePvp.Code, CachePvp.deviceId, CachePvp.FacebookId).Send(false);
                    MessageDispatcher.SendMessage(nameof(EventName.SyncData.NoSync));
                }
                else if (string.IsNullOrEmpty(CachePvp.deviceId))
                {
                    // The callback runs later, so the device id is stored and validated only once
                    // the advertising ID arrives.
                    var asyncRequest =
                        Application.RequestAdvertisingIdentifierAsync(
                            (advertisingId, trackingEnabled, error) =>
                            {
                                CachePvp.deviceId = advertisingId;
                                new CSValidateDeviceId(advertisingId).Send(false);
                            });

                    Debug.Log("is support RequestAdvertisingIdentifierAsync : " + asyncRequest);
                    // A false result means the platform cannot supply an advertising ID, so a
                    // token is requested with the still-empty device id and NoSync is broadcast.
                    if (!asyncRequest)
                    {
                        new CSGetToken(CachePvp.deviceId, CachePvp.FacebookId).Send(false);
                        MessageDispatcher.SendMessage(nameof(EventName.SyncData.NoSync));
                    }
                }
                else
                {
                    new CSValidateDeviceId(CachePvp.deviceId).Send(false);
                    
                }
            }
            else
            {
                CachePvp.isConnectServer = true;
                ConnectManager.Instance.HandShake();
                // CachePvp.Code must hold decimal digits here, because int.Parse throws on null or
                // non-numeric text.
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }


        }
    }
}
