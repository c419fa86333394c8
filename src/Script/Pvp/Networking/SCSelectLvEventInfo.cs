/*
 * Relays "summer_holiday_event_detail" and its SelectLvEventInfo payload to SelectLvEventInfo
 * listeners through MessageDispatcher, regardless of status.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
namespace Mp.Pvp
{
    public class SCSelectLvEventInfo : OSNet.SCMessage
    {
        public SelectLvEventInfo info;

        private int EVENT_IS_NOT_GOING_ON = 34;
        public SCSelectLvEventInfo()
        {
        }

        public override string GetEvent()
        {
            return "summer_holiday_event_detail";
        }

        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.SelectLevelEvent.SelectLvEventInfo), this, 0);
        }
    }
}
