// Stand-in for TwoDLaserPack's SpriteBasedLaser: while on, the laser runs down its object's -up for its length, and each frame raises OnLaserHitTriggered for each collider its line crosses.
using UnityEngine;

namespace TwoDLaserPack
{
    public delegate void LaserHitTriggerHandler(RaycastHit2D hitInfo);

    public class SpriteBasedLaser : MonoBehaviour
    {
        public float maxLaserRaycastDistance = 20f;

        bool laserActive;

        public event LaserHitTriggerHandler OnLaserHitTriggered;

        public void SetLaserState(bool enabledStatus)
        {
            laserActive = enabledStatus;
        }

        void Update()
        {
            if (!laserActive || OnLaserHitTriggered == null)
            {
                return;
            }
            Vector3 start = transform.position;
            foreach (RaycastHit2D hit in Physics2D.LinecastAll(start, start - transform.up * maxLaserRaycastDistance))
            {
                OnLaserHitTriggered(hit);
            }
        }
    }
}
