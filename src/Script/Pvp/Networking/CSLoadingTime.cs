/*
 * Message for the loading_time event. It carries a long time-since-start-up value plus a device
 * id, device model, platform, code and bundle id, all assigned from the constructor in parameter
 * order.
 */
namespace Mp.Pvp
{
    public class CSLoadingTime : OSNet.CSMessage
    {
        public long timeSinceStartUp;
        public string deviceId;
        public string deviceModel;
        public string platform;
        public string code;
        public string bundleId;

        public CSLoadingTime(long timeSinceStartUp, string deviceId, string deviceModel, string platform, string code, string bundleId)
        {
            this.timeSinceStartUp = timeSinceStartUp;
            this.deviceId = deviceId;
            this.deviceModel = deviceModel;
            this.platform = platform;
            this.code = code;
            this.bundleId = bundleId;
        }

        public override string GetEvent()
        {
            return "loading_time";
        }
    }
}
