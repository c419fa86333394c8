// Stand-in for DigitalRuby ThunderAndLightning: a lightning bolt that keeps where it strikes and the camera it is drawn for, and the tracker of its end.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltPrefabScript : MonoBehaviour
    {
        public GameObject Destination;
        public Camera Camera;
    }

    public class LightningBoltTransformTrackerScript : MonoBehaviour
    {
        public Transform EndTarget;
    }
}
