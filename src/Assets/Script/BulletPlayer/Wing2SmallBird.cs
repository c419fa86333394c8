/*
 * Holds a single inspector-set power value.
 */
using UnityEngine;

public class Wing2SmallBird : MonoBehaviour
{
    public int power;
}
