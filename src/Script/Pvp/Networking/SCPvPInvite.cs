/*
 * Turns a "pvp_invite" status into UI. INVITED opens the invite popup for the sending player, but
 * only in the Home, SelectLevel, PVPMain or PVPEndGame scene and only when no invite popup is
 * already active, so an invite that arrives while one is showing is ignored. Each other listed
 * status shows one localized toast through PopupManagerDortalor. A status that matches none of the
 * constants, such as 0, does nothing.
 */
using I2.Loc;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mp.Pvp
{
    public class SCPvPInvite : OSNet.SCMessage
    {
		public const int INVITING = 2;
		public const int INVITED = 3;
		public const int OFFLINE = 5;
		public const int BUSY = 6;
		public const int PVP_MAINTAIN = 7;
		public const int DUPLICATE = 8;
		public const int TIMEOUT = 9;

        public int timeout;
		public Player player;

        public SCPvPInvite()
        {
        }

        public override string GetEvent()
        {
            return "pvp_invite";
        }

        public override void OnData()
        {
            if (status == INVITED)
            {
                Debug.Log("scene : " + SceneManager.GetActiveScene().name);
                if (SceneManager.GetActiveScene().name == "Home" || SceneManager.GetActiveScene().name == "SelectLevel" ||
                    SceneManager.GetActiveScene().name == "PVPMain" || SceneManager.GetActiveScene().name == "PVPEndGame")
                {
                    Debug.Log("PopupManager.Instance.IsInvitePopupActive() : " +
                              PersistentSingleton<PopupManager>.Instance.IsInvitePopupActive());
                    if (!PersistentSingleton<PopupManager>.Instance.IsInvitePopupActive())
                    {
                        // The sender is stored in cachedPlayer before ShowInvitePopup runs, so the
                        // popup opens with this invite's player already cached.
                        PersistentSingleton<PopupManager>.Instance.cachedPlayer = player;
                        PersistentSingleton<PopupManager>.Instance.ShowInvitePopup(1, 0);
                    }
                }
            }
            else if (status == OFFLINE)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_invite_user_offline, false, 1.5f, 0.1f);
            }
            else if (status == INVITING)
            {
                // The INVITING toast passes true and 1.31f, where the failure toasts pass false
                // and 1.5f.
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_you_have_invited_to_friend, true, 1.31f, 0.1f);
            }
            else if (status == BUSY)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_invite_user_busy, false, 1.5f, 0.1f);
            }
            else if (status == PVP_MAINTAIN)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_invite_server_maintain, false, 1.5f, 0.1f);
            }
            else if (status == DUPLICATE)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_invite_duplicate_invite, false, 1.5f, 0.1f);
            }
            else if (status == TIMEOUT)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_invite_timeout, false, 1.5f, 0.1f);
            }
        }
    }
}
