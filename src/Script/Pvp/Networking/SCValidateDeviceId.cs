/*
 * Resolves the server's answer to a device-id check. Without a player it requests a new token and
 * broadcasts NoSync. With a player whose code differs from the cached one, it either offers a sync
 * popup (or defers it, depending on the scene), or adopts the server player through a sync event
 * or directly. When the codes already match, nothing further happens.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCValidateDeviceId : OSNet.SCMessage
    {
        public string token;
        public Player player;

        public SCValidateDeviceId()
        {
        }

        public override string GetEvent()
        {
            return "validate_device_id";
        }

        public override void OnData()
        {
            if (player == null)
            {
                new CSGetToken(CachePvp.deviceId, CachePvp.FacebookId).Send(false);
                MessageDispatcher.SendMessage(nameof(EventName.SyncData.NoSync));
            }
            else
            {
                if (player.debug)
                {
                    Debug.unityLogger.logEnabled = true;
                    SRDebug.Init();
                }
                Debug.Log("CachePvp.Code : " + CachePvp.Code + " - player.code : " + player.code);
                // An empty cached code counts as a mismatch.
                if (string.IsNullOrEmpty(CachePvp.Code) || !CachePvp.Code.Equals(player.code))
                {
                    // The popup route runs in test mode or once the Normal max level is above 1.
                    // Otherwise the else branch takes the server player's data.
                    if (PersistentSingleton<PopupManager>.Instance.isTest||CacheGame.GetMaxLevel("Normal")>1)
                    {
                        // The time is stored in milliseconds; for example, 3.25 seconds since
                        // startup becomes 3250.
                        CachePvp.timeSinceStartUp = (long)(Time.realtimeSinceStartup * 1000f);
                    // The popup is shown now only in InitScene, Home or SelectLevel. In other
                    // scenes, needSync is set to true instead.
                    if (SceneManager.GetActiveScene().name == "InitScene" ||
                        SceneManager.GetActiveScene().name == "Home" ||
                        SceneManager.GetActiveScene().name == "SelectLevel")
                    {
                        PopupManager.Instance.ShowSyncPopup(player, token);
                        CachePvp.needSync = false;
                        Debug.Log("CachePvp.needSync : " + CachePvp.needSync);
                    }
                    else
                    {
                        CachePvp.needSync = true;
                        Debug.Log("CachePvp.needSync : " + CachePvp.needSync);
                    }
                    // Sent after either scene branch has run.
                    MessageDispatcher.SendMessage(EventName.SyncData.StopCoroutineWait.ToString());
                    }
                    else
                    {
                        if (SceneManager.GetActiveScene().name == "InitScene" ||
                            SceneManager.GetActiveScene().name == "Home" ||
                            SceneManager.GetActiveScene().name == "SelectLevel")
                        {
                            
                            // In these scenes the player and token go out in a DataSync payload on
                            // SyncFromServerToClient rather than being applied here.
                            DataSync dataSync = new DataSync();
                            dataSync.player = player;
                            dataSync.token = token;
                            
                            MessageDispatcher.SendMessage(this, EventName.SyncData.SyncFromServerToClient.ToString(), dataSync, 0); 
                        }
                        else
						{
                            // In other scenes the player and token are applied at once. A cached
                            // Facebook user also triggers CSFacebookConnect with 2 as its last
                            // argument.
                            CachePvp.SetPlayerData(player, token);
                            if (CachePvp.facebookUser != null)
                            {
                                CSFacebookConnect cs = new CSFacebookConnect(
                                    SocialManager.Instance.FBGetUserToken(),
                                    CachePvp.facebookUser.id, CachePvp.facebookUser.name, 2);
                                cs.Send(false);
                            }
                        }
                        
                    }
                }
            }
        }
    }
}
