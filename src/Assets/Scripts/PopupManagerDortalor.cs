using UnityEngine;
using ZenveZa;

public class PopupManagerDortalor : Singleton<PopupManagerDortalor>
{
    [SerializeField] private GameObject notificationTextPrefab;

    public void ShowTextNotifiToast(string textNotifi, bool clickSuccess = false, float timeShow = 1.31f, float timeDelay = 0.1f)
    {
        this.Delay(timeDelay, () =>
        {
            NotificationText notificationText = Instantiate(notificationTextPrefab, transform).GetComponent<NotificationText>();
            notificationText.ShowTextNotifiClickButton(textNotifi, clickSuccess, timeShow);
        }, true);
    }
}
