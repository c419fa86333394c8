/*
 * Downloads avatar images and caches them as sprites keyed by the given Facebook id. Each download
 * runs as a coroutine on this object. On success, the texture becomes a sprite covering the whole
 * image with a centred pivot, and the RefreshAvatar message is sent. On an error or missing
 * texture, nothing is stored or sent. The request is disposed in either case.
 */
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;

public class CacheAvatarManager : PersistentSingleton<CacheAvatarManager>
{
    public Sprite defaultAvatar;
    public Dictionary<string, Sprite> dictImageDownloaded = new Dictionary<string, Sprite>();

    public void DownloadImageFormUrl(string url, string facebookId)
    {
        StartCoroutine(DownloadImage(url, facebookId));
    }

    IEnumerator DownloadImage(string url, string facebookId)
    {
        WWW www = new WWW(url);
        yield return www;
        Texture2D texture = www.texture;
        if (string.IsNullOrEmpty(www.error) && texture != null)
        {
            // The indexer overwrites, so when two downloads for one id overlap, the one that
            // finishes last is kept.
            dictImageDownloaded[facebookId] = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            MessageDispatcher.SendMessage(EventName.LoadProfile.RefreshAvatar.ToString());
        }
        www.Dispose();
    }
}
