/*
 * Outgoing validate_device_id message with a single deviceId field as data, the same shape as
 * CSUpdateDeviceId.
 */
namespace Mp.Pvp
{
    public class CSValidateDeviceId : OSNet.CSMessage
    {
        public string deviceId;

        public CSValidateDeviceId(string deviceId)
        {
            this.deviceId = deviceId;
        }

        public override string GetEvent()
        {
            return "validate_device_id";
        }
    }
}
