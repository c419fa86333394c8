using UnityEngine;

public class PopupVip : MonoBehaviour
{
    public static bool OpenFromHome;
}
