using DorleNoGame.Tools;
using UnityEngine;

public class PopupManager : PersistentSingleton<PopupManager>
{
    [SerializeField]
    GameObject chatWorldPopup;

    public void HideChatWorldPopup()
    {
        if (chatWorldPopup != null)
        {
            chatWorldPopup.SetActive(false);
        }
    }
}
