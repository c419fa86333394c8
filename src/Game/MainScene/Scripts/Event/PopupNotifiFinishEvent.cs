/*
 * Popup that announces when an event finishes, with a live countdown and buttons to dismiss it or
 * go to the event. The countdown coroutine starts once in Start and rewrites the localized message
 * every second until the end time read from CacheFireBase has passed. Going to the event needs a
 * network connection. When offline, a toast is shown and the popup stays open with the game mode
 * unchanged.
 */
using I2.Loc;
using DorleNoGame.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupNotifiFinishEvent : MonoBehaviour
{
    public UILabel textNotifi;

    private void Start()
    {
        StartCoroutine(CountDownEndTime());
    }
    public void CancelButton()
    {
        TCore.SoundManager.PlayClickButton();
        ZenveZa.Singleton<PopupManagerDortalor>.Instance.HideNotifiFinishEventPopup();
    }
    public void StartButton()
    {
        TCore.SoundManager.PlayClickButton();
        if (OSNet.NetManager.Instance.IsOnline() == false)
        {
            PopupManager.Instance.ShowToast(ScriptLocalization.notifi_pvp_disconnect_server);
            return;
        }

        GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
        ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowEventPopup();
        ZenveZa.Singleton<PopupManagerDortalor>.Instance.HideNotifiFinishEventPopup();
    }

    IEnumerator CountDownEndTime()
    {
        DateTime expiredTime = DateTime.Now;
        // If the string fails to parse, TryParse sets expiredTime to DateTime.MinValue, so the
        // loop never runs and the label keeps its previous text.
        DateTime.TryParse(CacheFireBase.GetDayFinishEvent, out expiredTime);
        while (DateTime.Now < expiredTime)
        {
            var interval = expiredTime - DateTime.Now;
            string time = string.Empty;
            // Days are shown only when at least one full day remains: 1 day 2h 3m 4s gives
            // 01:02:03:04, while 2h 3m 4s gives 02:03:04.
            if (interval.Days > 0)
            {
                time = "[FFFF00FF]" + String.Format("{0:00}:{1:00}:{2:00}:{3:00}",
                    interval.Days, interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            else
            {
                time = "[FFFF00FF]" + String.Format("{0:00}:{1:00}:{2:00}",
                    interval.Hours, interval.Minutes, interval.Seconds) + "[-]";
            }
            // The %{time} placeholder in the localized text takes the formatted countdown.
            textNotifi.text = ScriptLocalization.ms_notifi_finish_event.Replace("%{time}", time);
            yield return new WaitForSeconds(1f);
        }
    }
}
