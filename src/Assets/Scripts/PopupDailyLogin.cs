/*
 * Sets the day label to the localized word plus the login day count.
 */
using UnityEngine;

public class PopupDailyLogin : MonoBehaviour
{
    [SerializeField]
    private UILabel lDay;

    public void SetDataStartPopup()
    {
        lDay.text = I2.Loc.ScriptLocalization.day + " " + CacheGame.GetTotalDayLogin();
    }
}
