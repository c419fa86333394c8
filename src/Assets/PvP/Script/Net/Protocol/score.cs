/*
 * Forwards an opponent's score update to the running PvP match. When an InGamePvP instance exists
 * and datas parses as an int (for example "12" becomes 12), the score, bonus, parsed value and
 * code go to ChangeOpponentScore. A null, empty or non-numeric datas drops the message silently.
 */
using ZenveZa;
using UnityEngine;

namespace Mp.Pvp
{
    public class SCScore : OSNet.SCMessage
    {
        public const int INVALID_REQUEST = 2;

		public string code;
        public int score;
        public int scoreBonus;
        public int wave;
        public string datas;

        public SCScore()
        {
        }

        public override string GetEvent()
        {
            return "score";
        }

        public override void OnData()
        {
            if (InGamePvP.Instance != null)
            {
                int intDatas;
                bool temporalInt = int.TryParse(datas, out intDatas);
                if (temporalInt)
                {
                    InGamePvP.Instance.ChangeOpponentScore(score, scoreBonus, intDatas, code);
                }
            }
        }
    }
}
