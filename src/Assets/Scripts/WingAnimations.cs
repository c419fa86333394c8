/*
 * Picks the wing sprite name from HangarValue by wing type and rank.
 */
using UnityEngine;

public class WingAnimations : MonoBehaviour
{
    [SerializeField]
    private UISprite sWing;

    public void PlayAnimations(WingTypeEnum wingType, Rank rank)
    {
        sWing.spriteName = HangarValue.WingIconSpriteName(wingType, rank);
    }
}
