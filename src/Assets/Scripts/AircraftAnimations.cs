/*
 * Swaps the aircraft sprite to the name HangarValue gives for the type and rank.
 */
using UnityEngine;

public class AircraftAnimations : MonoBehaviour
{
    [SerializeField]
    private UISprite sAircraft;

    public void PlayAnimations(AircraftTypeEnum aircraftType, Rank rank)
    {
        sAircraft.spriteName = HangarValue.AircraftIconSpriteName(aircraftType, rank);
    }
}
