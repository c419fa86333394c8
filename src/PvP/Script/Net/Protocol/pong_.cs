/*
 * Handles the "pong_" event by logging the inherited message text and nothing else.
 */
using UnityEngine;
namespace Mp.Pvp
{
    public class SCPong : OSNet.SCMessage
    {
        public SCPong() { }

        public override string GetEvent()
        {
            return "pong_";
        }

        public override void OnData()
        {
            Debug.Log("SCPong: " + message);
        }
    }
}
