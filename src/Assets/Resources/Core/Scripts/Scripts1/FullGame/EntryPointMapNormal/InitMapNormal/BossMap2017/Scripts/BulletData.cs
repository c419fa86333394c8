/*
 * Inspector record that pairs a UbhShotCtrl with a delay before the next shot.
 */
using System;

[Serializable]
public class BulletData
{
    public UbhShotCtrl bulletInfo;
    public float timeNextShoot;
}
