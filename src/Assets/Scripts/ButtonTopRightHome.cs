/*
 * canShow reads and sets this GameObject's own active state.
 */
using UnityEngine;

public class ButtonTopRightHome : MonoBehaviour
{
    public bool canShow
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
