using UnityEngine;

public class PopupThirtyDaysLogin : MonoBehaviour
{
    static bool autoShown;

    public void CheckToAutoShowPopup()
    {
        if (!autoShown)
        {
            autoShown = true;
            gameObject.SetActive(true);
        }
    }
}
