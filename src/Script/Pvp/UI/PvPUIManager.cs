/*
 * Scene-level access point: the latest Awake stores itself as Instance, which exposes its
 * popupFindPvP.
 */
using UnityEngine;

public class PvPUIManager : MonoBehaviour
{
    static PvPUIManager instance;
    public static PvPUIManager Instance { get { return instance; } }

    public PopupFindPvP popupFindPvP;

    void Awake()
    {
        instance = this;
    }
}
