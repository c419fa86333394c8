/*
 * Relays "summer_holiday_event_ticket" and its ticket count to SelectLvEventTicket listeners via
 * MessageDispatcher, whatever the status.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
namespace Mp.Pvp
{
    public class SCSelectLvEventTicket : OSNet.SCMessage
    {
        public int ticket;
        /// <summary>
        /// These two status values are instance fields rather than const, so they are read through
        /// an instance.
        /// </summary>
        public int TICKET_IS_EMPTY = 30;
        public int EVENT_IS_NOT_GOING_ON = 34;
        public SCSelectLvEventTicket()
        {
        }

        public override string GetEvent()
        {
            return "summer_holiday_event_ticket";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.SelectLevelEvent.SelectLvEventTicket), this, 0);
        }
    }
}
