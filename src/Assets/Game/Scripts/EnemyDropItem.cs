/*
 * Each call spawns a new copy of itemDrop at this object's position with no rotation.
 */
using UnityEngine;

public class EnemyDropItem : MonoBehaviour
{
    [SerializeField] private Transform itemDrop;

    public void Drop()
    {
        Instantiate(itemDrop, transform.position, Quaternion.identity);
    }
}
