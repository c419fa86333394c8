/*
 * When an "update_device_id" reply has status 0, sets CachePvp.IsSentValidateId to 1. Other
 * statuses change nothing.
 */
using UnityEngine;

namespace Mp.Pvp
{
    public class SCUpdateDeviceId : OSNet.SCMessage
    {
        public SCUpdateDeviceId()
        {
        }

        public override string GetEvent()
        {
            return "update_device_id";
        }

        public override void OnData()
        {
			if (status == 0)
			{
				CachePvp.IsSentValidateId = 1;
			}
		}
    }
}
