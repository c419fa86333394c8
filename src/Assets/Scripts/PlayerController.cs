using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [HideInInspector] public Transform aircraftTrans;

    public void SetAircraftTrans()
    {
        aircraftTrans = GetComponent<PlayerInit>().Aircraft.transform;
    }
}
