/*
 * Answers "validate_app_center_id". With no player, it sends CSAppCenterConnect with the local
 * Social user's id and name and 1. With a player, the debug flag enables Unity logging and
 * SRDebug. Then, only in the Home scene, an empty cached GamecenterId shows the sync popup for
 * that player, and a non-empty one sends the same connect request. Outside Home nothing more
 * happens.
 */
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace Mp.Pvp
{
    public class SCValidateAppCenterId : OSNet.SCMessage
    {
        public Player player;
        public SCValidateAppCenterId()
        {
        }

        public override string GetEvent()
        {
            return "validate_app_center_id";
        }

        public override void OnData()
        {
            if (player == null)
            {
                CSAppCenterConnect cs = new CSAppCenterConnect("", Social.localUser.id, Social.localUser.userName, 1);
                cs.Send(false);
            }
            else
            {
                if (player.debug)
                {
                    Debug.unityLogger.logEnabled = true;
                    SRDebug.Init();
                }

                if (SceneManager.GetActiveScene().name == "Home")
                {
                    if (string.IsNullOrEmpty(CachePvp.GamecenterId))
                    {
                        PopupManager.Instance.ShowSyncPopup(player, string.Empty);
                    }
                    else
                    {
                        CSAppCenterConnect cs = new CSAppCenterConnect("", Social.localUser.id, Social.localUser.userName, 1);
                        cs.Send(false);
                    }
                }
            }
        }
    }
}
