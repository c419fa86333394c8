/*
 * Shows the inherited message text of a "toast_message" as a PopupManager toast, without checking
 * status.
 */
using I2.Loc;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCToastMessage : OSNet.SCMessage
    {
        public SCToastMessage() { }

        public override string GetEvent()
        {
            return "toast_message";
        }

        public override void OnData()
        {
            PersistentSingleton<PopupManager>.Instance.ShowToast(message);
        }
    }
}
