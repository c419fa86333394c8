/*
 * Opens the popup at most once per day of year, storing that day in CacheGame before showing it.
 */
using UnityEngine;

public class PopupThirtyDaysLogin : MonoBehaviour
{
    public void CheckToAutoShowPopup()
    {
        if (CacheGame.GetLastDayShowThirtyDaysLogin() != CachePvp.dateTime.DayOfYear)
        {
            CacheGame.SetLastDayShowThirtyDaysLogin(CachePvp.dateTime.DayOfYear);
            gameObject.SetActive(true);
        }
    }
}
