/*
 * Answers "validate_facebook_id" the same way the app-center check works, but for Facebook.
 * Without a player it sends CSFacebookConnect with the Facebook token, the cached Facebook user's
 * id and name, and 1, so CachePvp.facebookUser must be set. With a player, the debug flag enables
 * logging. Then, only in Home, an empty cached FacebookId shows the sync popup, and a non-empty
 * one resends the connect request.
 */
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCValidateFacebookId : OSNet.SCMessage
    {
        public Player player;
        public SCValidateFacebookId()
        {
        }

        public override string GetEvent()
        {
            return "validate_facebook_id";
        }

        public override void OnData()
        {
            if (player == null)
            {
                CSFacebookConnect cs = new CSFacebookConnect(SocialManager.Instance.FBGetUserToken(),
                    CachePvp.facebookUser.id, CachePvp.facebookUser.name, 1);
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
                    if (string.IsNullOrEmpty(CachePvp.FacebookId))
                    {
                        PopupManager.Instance.ShowSyncPopup(player, string.Empty);
                    }
                    else
                    {
                        CSFacebookConnect cs = new CSFacebookConnect(SocialManager.Instance.FBGetUserToken(),
                            CachePvp.facebookUser.id, CachePvp.facebookUser.name, 1);
                        cs.Send(false);
                    }
                }
            }
        }
    }
}
