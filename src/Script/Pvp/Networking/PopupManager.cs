using DorleNoGame.Tools;
using Mp.Pvp;
using UnityEngine;

public class PopupManager : PersistentSingleton<PopupManager>
{
    public bool isTest;

    [SerializeField]
    GameObject chatWorldPopup;

    [SerializeField]
    GameObject syncPopup;

    [SerializeField]
    UILabel lSyncPlayerCode;

    public void ShowSyncPopup(Player player, string token)
    {
        syncPopup.SetActive(true);
        lSyncPlayerCode.text = player.code;
    }

    public void HideChatWorldPopup()
    {
        if (chatWorldPopup != null)
        {
            chatWorldPopup.SetActive(false);
        }
    }
}
