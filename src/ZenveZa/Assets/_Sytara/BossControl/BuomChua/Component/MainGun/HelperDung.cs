/*
 * Rotates obj about z toward a direction, with straight down as zero degrees, clamped to ±maxAngle
 * and eased by lerp each call.
 */
using UnityEngine;

public static class HelperDung
{
    public static void LookAtToDirectionClamp(Vector3 direction, GameObject obj, float maxAngle, float lerp)
    {
        float angle = Mathf.Clamp(Mathf.Atan2(direction.x, -direction.y) * Mathf.Rad2Deg, -maxAngle, maxAngle);
        obj.transform.rotation = Quaternion.Slerp(obj.transform.rotation, Quaternion.Euler(new Vector3(0f, 0f, angle)), lerp);
    }
}
