/*
 * Shows only the shop panel whose name matches the enum value; Instance is set to the last
 * component that ran Awake.
 */
using UnityEngine;

public class PopupShop : MonoBehaviour
{
    public static PopupShop Instance { get; private set; }

    [SerializeField]
    private PopupList panels;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPanelInShop(TypePanelShowInShop typePanel)
    {
        panels.ShowOnly(typePanel.ToString());
    }
}
