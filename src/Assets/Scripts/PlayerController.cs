/*
 * Drives the aircraft held by the sibling PlayerInit; SetAircraftTrans must run first because the
 * other methods use the cached aircraftTrans.
 */
using UnityEngine;
using ZenveZa;

public class PlayerController : MonoBehaviour
{
    [HideInInspector] public Transform aircraftTrans;

    [SerializeField] private float timeReloading = 2f;

    public void SetAircraftTrans()
    {
        Aircraft aircraft = GetComponent<PlayerInit>().Aircraft;
        aircraft.playerControllerFalconScript = this;
        aircraftTrans = aircraft.transform;
    }

    public void PlayerCoOpMove(float x, float y)
    {
        aircraftTrans.position = new Vector3(x, y, 0f);
    }

    public void PlayerDie()
    {
        // Each death costs one life. At zero or below, the aircraft is hidden and the game is
        // marked finished. Otherwise the aircraft is flagged reloading, and a callback passed to
        // Delay with timeReloading (2 by default) clears the flag.
        PlayerInit playerInit = GetComponent<PlayerInit>();
        playerInit.ChangeNumberLife(-1);
        if (playerInit.Life <= 0)
        {
            aircraftTrans.gameObject.SetActive(false);
            Singleton<MainScene>.Instance.gameFinished = true;
            return;
        }
        Aircraft aircraft = playerInit.Aircraft;
        aircraft.aircraftIsReloading = true;
        this.Delay(timeReloading, () => aircraft.aircraftIsReloading = false);
    }
}
