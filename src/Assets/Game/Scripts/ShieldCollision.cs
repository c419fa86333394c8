using UnityEngine;

public class ShieldCollision : MonoBehaviour
{
}
