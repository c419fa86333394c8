using UnityEngine;

public class AllPlayerManager : MonoBehaviour
{
    static AllPlayerManager instance;
    public static AllPlayerManager Instance { get { return instance; } }

    public PlayerInit playerCampaign;
    public PlayerInit playerCoop;
    public Material[] listMaterial;

    void Awake()
    {
        instance = this;
    }
}
