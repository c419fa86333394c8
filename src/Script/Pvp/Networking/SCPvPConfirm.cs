/*
 * Reacts to the answer to a PvP invite. Status 0 clears the PvP bet and opens PvP through
 * PopupManager, and any other status shows a toast and then hides the invite popup.
 */
using DorleNoGame.Tools;
using UnityEngine;
using I2.Loc;

namespace Mp.Pvp
{
    public class SCPvPConfirm : OSNet.SCMessage
    {
		public Player player;

		public const int OFFLINE = 3;
		public const int BUSY = 4;
		public const int PVP_MAINTAIN = 5;
		public const int TIMEOUT = 6;
		public const int DENIDED = 7;

        public SCPvPConfirm()
        {
        }

        public override string GetEvent()
        {
            return "pvp_invite_confirm";
        }

        public override void OnData()
        {
            if (status == 0)
            {
				ZaltebexCacheGame.SetBettingAmountPvP(0);
                PopupManager.Instance.GoToPVP();
            }
			else{
				// OFFLINE, PVP_MAINTAIN and TIMEOUT each get their own text. BUSY, DENIDED and any
				// unlisted non-zero status all fall through to the busy message.
				PopupManager.Instance.ShowToast(status == OFFLINE ? ScriptLocalization.msg_invite_user_offline
					: status == PVP_MAINTAIN ? ScriptLocalization.msg_invite_server_maintain
					: status == TIMEOUT ? ScriptLocalization.msg_invite_timeout : ScriptLocalization.msg_invite_user_busy);
				PopupManager.Instance.HideInvitePopup(false);
			}
		}
    }
}
