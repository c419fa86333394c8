/*
 * Outgoing update_device_id message; the device id string passed in is its only data field.
 */
namespace Mp.Pvp
{
    public class CSUpdateDeviceId : OSNet.CSMessage
    {
        public string deviceId;

        public CSUpdateDeviceId(string deviceId)
        {
            this.deviceId = deviceId;
        }

        public override string GetEvent()
        {
            return "update_device_id";
        }
    }
}
