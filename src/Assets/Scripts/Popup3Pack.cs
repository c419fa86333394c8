/*
 * Shows only the pack panel whose name matches the enum value; Instance points to the last
 * component that ran Awake.
 */
using UnityEngine;

public class Popup3Pack : MonoBehaviour
{
    public static Popup3Pack Instance { get; private set; }

    [SerializeField]
    private PopupList packs;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPackInPopup(TypePackShowInPopup3Pack typePack)
    {
        packs.ShowOnly(typePack.ToString());
    }
}
