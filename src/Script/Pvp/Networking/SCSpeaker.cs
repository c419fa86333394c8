/*
 * For a "speaker" message with status 0, shows the inherited message text in PopupManager's
 * running-text popup, passing 360f, 0 and an empty string. Other statuses show nothing.
 */
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCSpeaker : OSNet.SCMessage
    {
        public SCSpeaker()
        {
        }

        public override string GetEvent()
        {
            return "speaker";
        }

        public override void OnData()
        {
            if (status == 0)
            {
                PersistentSingleton<PopupManager>.Instance.ShowTextRunningPopup(message,360f,0,string.Empty);
            }
        }
    }
}
