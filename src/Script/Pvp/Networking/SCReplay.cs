/*
 * Declares the "replay" message with a code field, and handling it only writes a log line.
 */
using UnityEngine;

namespace Mp.Pvp
{
    public class SCReplay : OSNet.SCMessage
    {
		public string code;

        public SCReplay()
        {
        }

        public override string GetEvent()
        {
            return "replay";
        }

        public override void OnData()
        {
            Debug.Log("SCReplay");
        }
    }
}
