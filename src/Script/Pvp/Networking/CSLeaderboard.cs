/*
 * Message whose event name is ranking, although the class is named CSLeaderboard. It carries one
 * integer type.
 */
namespace Mp.Pvp
{
    public class CSLeaderboard : OSNet.CSMessage
    {
        public int type;

        public CSLeaderboard(int type)
        {
            this.type = type;
        }

        public override string GetEvent()
        {
            return "ranking";
        }
    }
}
