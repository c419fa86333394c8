/*
 * Message for the log_exception event, carrying a condition string and a stack trace string set by
 * the constructor.
 */
namespace Mp.Pvp
{
    public class CSLogException : OSNet.CSMessage
    {
        public string condition;
        public string stackTrace;

        public CSLogException(string condition, string stackTrace)
        {
            this.condition = condition;
            this.stackTrace = stackTrace;
        }

        public override string GetEvent()
        {
            return "log_exception";
        }
    }
}
