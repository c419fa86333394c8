/*
 * Shows a short notice label with a success or failure background, then destroys its own object
 * after timeShow seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationText : MonoBehaviour
{
    public UILabel lNotifiButton;
    public UISprite sBgNotifiButton;
    public TweenPosition tweenPosition;
    private Transform tran_Cache;
    private float fRunHide;

    public void ShowTextNotifiClickButton(string textNotifi, bool clickSuccess, float timeShow = 1.31f)
    {
        if (clickSuccess)
        {
            sBgNotifiButton.spriteName = "titler_BG_glow4";
        }
        else
        {
            sBgNotifiButton.spriteName = "titler_BG_glow5";
        }
        lNotifiButton.text = string.Empty + textNotifi;
        // The wait runs in real time, so the object is destroyed even while the game is paused;
        // disabling the object stops the coroutine, and then it is not destroyed.
        StartCoroutine("WaitForDestroy", timeShow);
    }

    IEnumerator WaitForDestroy(float timeShow)
    {
        yield return new WaitForSecondsRealtime(timeShow);
        Destroy(this.gameObject);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
