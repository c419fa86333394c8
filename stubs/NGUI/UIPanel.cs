// Stand-in for NGUI's UIPanel: nothing is clipped here, so every widget that is shown is visible.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public bool IsVisible(UIWidget widget)
    {
        return widget.gameObject.activeInHierarchy;
    }
}
