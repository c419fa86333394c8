/*
 * Once WingmanStartMove is called, copies the aircraft's world position onto this object in every
 * LateUpdate, after the frame's Update calls.
 */
using UnityEngine;

public class WingmanMove : MonoBehaviour
{
    [HideInInspector] public bool wingmanReadyMove;

    [SerializeField] private PlayerInit playerInit;

    public void WingmanStartMove()
    {
        wingmanReadyMove = true;
    }

    void LateUpdate()
    {
        if (wingmanReadyMove)
        {
            transform.position = playerInit.Aircraft.transform.position;
        }
    }
}
