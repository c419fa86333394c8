/*
 * Relays a "summer_holiday_event" reply and its EventInfo to SelectLvEvent listeners via
 * MessageDispatcher. The file also defines EventInfo, which holds the event's id, code, ticket
 * count, reward counts and start and end remaining times. SelectLvEventInfo extends EventInfo with
 * a ticket cap, a gain duration and a refill remaining time.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCSelectLvEvent : OSNet.SCMessage
    {
        public EventInfo info;
        public SCSelectLvEvent()
        {
        }
        
        public override string GetEvent()
        {
            return "summer_holiday_event";
        }
        
        public override void OnData()
        {
            MessageDispatcher.SendMessage(this,nameof(EventName.SelectLevelEvent.SelectLvEvent), this, 0);
        }
    }
}

public class EventInfo 
{
    public long id;
    public string code;
    public int ticket;
    // count item rewarded
    public int countRewarded;
    public int totalReward;
    public long startTimeRemain;
    public long endTimeRemain;  
}

public class SelectLvEventInfo : EventInfo
{   
    public int maxTicket;
    public long gainDuration;
    public long refillRemain;

}
