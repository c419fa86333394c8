/*
 * ScriptableObject asset holding the server host and port; NetManager loads it from Resources as
 * NetSettings.
 */
using UnityEngine;

namespace OSNet
{
    public class NetSettings : ScriptableObject
    {
        public string host;
        public int port;
    }
}
