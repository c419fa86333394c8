/*
 * Publishes the latest-awakened instance as Instance and exposes the coop popup object.
 */
using UnityEngine;

public class CoOpModeManager : MonoBehaviour
{
    public static CoOpModeManager Instance { get; private set; }

    public GameObject coopPopupObj;

    void Awake()
    {
        Instance = this;
    }
}
