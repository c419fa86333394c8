/*
 * Handles "room_destroy" by notifying the first PvP context that exists, checked in a fixed order.
 */
using UnityEngine;
using I2.Loc;
using DorleNoGame.Tools;
using ZenveZa;

namespace Mp.Pvp
{
    public class SCRoomDestroy : OSNet.SCMessage
    {
		public string roomId;

        public SCRoomDestroy()
        {
        }

        public override string GetEvent()
        {
            return "room_destroy";
        }

        public override void OnData()
        {
            Debug.Log("SCRoomDestroy");

            // While the PvP UI manager exists, the find-match popup stops loading this roomId, and
            // InGamePvP is not consulted even if it also exists.
            if (PvPUIManager.Instance != null)
            {
                PvPUIManager.Instance.popupFindPvP.StopLoadingGameScene(roomId);
            }
            else if(InGamePvP.Instance!=null)
            {
                InGamePvP.Instance.DestroyRoom();
            }
            else
            {
                // When neither manager exists, the destroy is only recorded in a flag.
                CachePvp.isRoomDestroyed = true;
            }
        }
    }
}
