/*
 * Turns leaderboard load requests from the ootii message dispatcher into either a server request
 * (a CSLeaderboard sent with a numeric board code) or a "loaded from cache" message, with a
 * ten-second throttle for each board. Each handler picks a loader from the tab (world, local or
 * Facebook) and PopupManager.typeRank. Each loader picks a board code, and the PVP loaders also
 * switch between mega and normal boards on CachePvp.LoadMegaRank. The throttle timers live in
 * PopupManager, and a loader resets the matching timer after each request it sends. The loadRank
 * field remembers the last tab loaded, so a repeated non-forced request for the same tab is
 * dropped, while message data of 1 forces a reload.
 */
using UnityEngine;
using DorleNoGame.Tools;
using Mp.Pvp;

public class SendListenerManager : MonoBehaviour {

    /// <summary>
    /// Marker of the tab most recently chosen: "world", "world_pvp", "local", "local_pvp",
    /// "facebook" or "facebook_pvp". Every loader sets it on entry, whether it then queries the
    /// server or answers from cache. Non-forced handlers compare against it to skip a repeat. It
    /// starts empty, so the first request for any tab always goes through.
    /// </summary>
    private string loadRank = string.Empty;

    /// <summary>
    /// Subscribes the six handlers by the string form of the enum names, for example
    /// "LoadWorldRank". Messages sent before this component wakes are not seen by these handlers.
    /// </summary>
    void Awake()
    {
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldMegaRank.ToString(), OnLoadWorldMegaRank, true);
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadLocalMegaRank.ToString(), OnLoadLocalMegaRank, true);
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadFacebookMegaRank.ToString(), OnLoadFacebookMegaRank, true);
    }

    /// <summary>
    /// Removes exactly the registrations made in Awake, with the same names, handlers and flag, so
    /// the dispatcher stops calling into a destroyed component.
    /// </summary>
    void OnDestroy()
    {
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadWorldMegaRank.ToString(), OnLoadWorldMegaRank, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadLocalMegaRank.ToString(), OnLoadLocalMegaRank, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadFacebookMegaRank.ToString(), OnLoadFacebookMegaRank, true);
    }

    /// <summary>
    /// Routes by typeRank: 0 and 2 go to LoadWorld, 1 goes to LoadWorldPVP, and any other value
    /// does nothing. When present, msg.Data must be a boxed int, because the unboxing cast fails on
    /// any other type.
    /// </summary>
    private void OnLoadWorldRank(com.ootii.Messages.IMessage msg)
    {
        // Data equal to 1 forces the load: it bypasses the loadRank check and makes a cached reply
        // carry this gameObject and the value 1. Null or any other int takes the deduplicated path
        // below.
        if(msg.Data != null && (int)msg.Data == 1)
        {
            if (PersistentSingleton<PopupManager>.Instance.typeRank == 0 || PersistentSingleton<PopupManager>.Instance.typeRank == 2)
                LoadWorld(true);
            else if (PersistentSingleton<PopupManager>.Instance.typeRank == 1)
            {
                LoadWorldPVP(true);
            }
        }
        else
        {
            // Because typeRank 0 and 2 share the "world" marker, a non-forced request after
            // switching between them is skipped until some other tab is loaded. A forced request
            // still loads.
            if (PersistentSingleton<PopupManager>.Instance.typeRank == 0 || PersistentSingleton<PopupManager>.Instance.typeRank == 2)
            {
                if (!loadRank.Equals("world"))
                {
                    LoadWorld();
                }
            }
            else if (PersistentSingleton<PopupManager>.Instance.typeRank == 1)
            {
                if (!loadRank.Equals("world_pvp"))
                {
                    LoadWorldPVP();
                }
            }
        }
    }
    /// <summary>
    /// Ignores typeRank and always goes to LoadWorldPVP. That loader still checks
    /// CachePvp.LoadMegaRank, so when the flag is false this handler loads the normal PVP board.
    /// Mega and normal PVP share the "world_pvp" marker.
    /// </summary>
    private void OnLoadWorldMegaRank(com.ootii.Messages.IMessage msg)
    {
        if (msg.Data != null && (int)msg.Data == 1)
        {
            LoadWorldPVP(true);
        }
        else
        {
            if (!loadRank.Equals("world_pvp"))
            {
                LoadWorldPVP();
            }
        }
    }
    /// <summary>
    /// Board code 6 is used when mega ranks are on and 0 when they are off, but both use the same
    /// PVP world timer in PopupManager. For example, a mega request followed two seconds later by a
    /// normal one is answered from cache.
    /// </summary>
    private void LoadWorldPVP(bool force = false)
    {
        // The marker is set before the throttle decision, so a request served from cache also
        // blocks later non-forced repeats of this tab.
        loadRank = "world_pvp";
        if (CachePvp.LoadMegaRank)
        {
            // A request goes to the server when the click is available. If it is not, the request
            // goes to the server only when strictly more than 10 seconds have passed: 10.0 falls
            // to the cache branch and 10.01 sends.
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickWorldPVP())
            {
                CSLeaderboard lbr = new CSLeaderboard(6);
                lbr.Send(false);
                // Restarts the throttle window after each server request, so the next call within
                // 10 seconds is served from cache.
                PersistentSingleton<PopupManager>.Instance.ResetClickWorldPVP();
                Debug.Log("Load World PVP Mega Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickWorldPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(6);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickWorldPVP();
                    Debug.Log("Load World PVP Mega Rank");
                }
                else
                {
                    // A forced cache reply names this gameObject as sender, carries 1 as data and
                    // uses a zero delay. A non-forced reply carries no sender or data. Listeners
                    // can use the data to tell the two apart.
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheWorldMegaRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheWorldMegaRank.ToString());
                    Debug.Log("Load Cache World PVP Mega Rank");
                }
            }
        }
        else
        {
            // Normal PVP world board, code 0, which uses the same throttle as the mega branch
            // above.
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickWorldPVP())
            {
                CSLeaderboard lbr = new CSLeaderboard(0);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickWorldPVP();
                Debug.Log("Load World PVP Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickWorldPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(0);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickWorldPVP();
                    Debug.Log("Load World PVP Rank");
                }
                else
                {
                    // The cached reply reuses LoadedCacheWorldRank, the same name that LoadWorld
                    // sends. Any listener on that name therefore handles both the normal world
                    // board and the PVP world board.
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString());
                    Debug.Log("Load Cache World PVP Rank");
                }
            }
        }
    }
    /// <summary>
    /// Called only when typeRank is 0 or 2. With typeRank 0 it uses board 3 and the world timer;
    /// with typeRank 2 it uses board 9 and a separate 2v2 world timer. A typeRank of 1 reaching
    /// here would only set the marker and do nothing else.
    /// </summary>
    private void LoadWorld(bool force = false)
    {
        loadRank = "world";
        if (PersistentSingleton<PopupManager>.Instance.typeRank == 0)
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickWorld() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(3);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickWorld();
                Debug.Log("Load World Rank");
            }
            else
            {
                // The number of seconds since the last world request. For example, 4.2 gives a
                // cached reply, while 11 sends a fresh request and resets the timer.
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickWorldPassed();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(3);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickWorld();
                    Debug.Log("Load World Rank");
                }
                else
                {
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString());
                    Debug.Log("Load Cache World Rank");
                }
            }
        }
        else if (PersistentSingleton<PopupManager>.Instance.typeRank == 2)
        {
            // The 2v2 world board, code 9, has its own availability check and timer, so its
            // throttle runs separately from board 3. Its cached reply still uses the
            // LoadedCacheWorldRank name.
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickWorld2v2() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(9);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickWorld2v2();
                Debug.Log("Load World Rank 2v2");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickWorldPassed2v2();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(9);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickWorld2v2();
                    Debug.Log("Load World Rank 2v2");
                }
                else
                {
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString());
                    Debug.Log("Load Cache World Rank 2v2");
                }
            }
        }
    }

    /// <summary>
    /// Mirrors OnLoadWorldRank for the local tab: the same force rule on Data == 1, the same
    /// typeRank routing, and the "local" and "local_pvp" markers.
    /// </summary>
    private void OnLoadLocalRank(com.ootii.Messages.IMessage msg)
    {
        if (msg.Data != null && (int)msg.Data == 1)
        {
            if (PersistentSingleton<PopupManager>.Instance.typeRank == 0 || PersistentSingleton<PopupManager>.Instance.typeRank == 2)
                LoadLocal(true);
            else if (PersistentSingleton<PopupManager>.Instance.typeRank == 1)
            {
                LoadLocalPVP(true);
            }
        }
        else
        {
            if (PersistentSingleton<PopupManager>.Instance.typeRank == 0 || PersistentSingleton<PopupManager>.Instance.typeRank == 2)
            {
                if (!loadRank.Equals("local"))
                {
                    LoadLocal();
                }
            }
            else if (PersistentSingleton<PopupManager>.Instance.typeRank == 1)
            {
                if (!loadRank.Equals("local_pvp"))
                {
                    LoadLocalPVP();
                }
            }
        }
    }
    /// <summary>
    /// Like OnLoadWorldMegaRank, this always goes to LoadLocalPVP, which chooses between mega and
    /// normal through CachePvp.LoadMegaRank.
    /// </summary>
    private void OnLoadLocalMegaRank(com.ootii.Messages.IMessage msg)
    {
        if (msg.Data != null && (int)msg.Data == 1)
        {
            LoadLocalPVP(true);
        }
        else
        {
            if (!loadRank.Equals("local_pvp"))
            {
                LoadLocalPVP();
            }
        }
    }
    /// <summary>
    /// Board 4 for typeRank 0 and board 10 for typeRank 2, each with its own timer. Both cached
    /// replies use LoadedCacheLocalRank.
    /// </summary>
    private void LoadLocal(bool force = false)
    {
        loadRank = "local";
        if (PersistentSingleton<PopupManager>.Instance.typeRank == 0)
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickLocal() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(4);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickLocal();
                Debug.Log("Load Local Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickLocalPassed();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(4);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickLocal();
                    Debug.Log("Load Local Rank");
                }
                else
                {
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString());
                    Debug.Log("Load Cache Local Rank");
                }
            }
        }
        else if (PersistentSingleton<PopupManager>.Instance.typeRank == 2)
        {
            // The 2v2 local board has its own throttle, which is separate from board 4.
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickLocal2v2() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(10);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickLocal2v2();
                Debug.Log("Load Local Rank 2v2");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickLocalPassed2v2();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(10);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickLocal2v2();
                    Debug.Log("Load Local Rank 2v2");
                }
                else
                {
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString());
                    Debug.Log("Load Cache Local Rank 2v2");
                }
            }
        }
    }
    /// <summary>
    /// Board 7 is used when mega ranks are on and board 1 when they are off, and both share the PVP
    /// local timer. Only the mega branch replies with LoadedCacheLocalMegaRank.
    /// </summary>
    private void LoadLocalPVP(bool force = false)
    {
        loadRank = "local_pvp";
        if (CachePvp.LoadMegaRank)
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickLocalPVP())
            {
                CSLeaderboard lbr = new CSLeaderboard(7);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickLocalPVP();
                Debug.Log("Load Local PVP Mega Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickLocalPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(7);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickLocalPVP();
                    Debug.Log("Load Local PVP Mega Rank");
                }
                else
                {
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheLocalMegaRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheLocalMegaRank.ToString());
                    Debug.Log("Load Cache Local PVP Mega Rank");
                }
            }
        }
        else
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickLocalPVP())
            {
                CSLeaderboard lbr = new CSLeaderboard(1);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickLocalPVP();
                Debug.Log("Load Local PVP Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickLocalPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(1);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickLocalPVP();
                    Debug.Log("Load Local PVP Rank");
                }
                else
                {
                    // The normal PVP local cache reply shares the LoadedCacheLocalRank name with
                    // LoadLocal.
                    if (force)
                        com.ootii.Messages.MessageDispatcher.SendMessage(gameObject, EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString(), 1, 0f);
                    else
                        com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString());
                    Debug.Log("Load Cache Local PVP Rank");
                }
            }
        }        
    }

    /// <summary>
    /// Unlike the world and local handlers, this one ignores msg.Data, so it has no forced path. A
    /// repeat request for the current Facebook tab is always dropped.
    /// </summary>
    private void OnLoadFacebookRank(com.ootii.Messages.IMessage msg)
    {
        if (PersistentSingleton<PopupManager>.Instance.typeRank == 0 || PersistentSingleton<PopupManager>.Instance.typeRank == 2)
        {
            if (!loadRank.Equals("facebook"))
            {
                LoadFacebook();
            }
        }
        else if (PersistentSingleton<PopupManager>.Instance.typeRank == 1)
        {
            if (!loadRank.Equals("facebook_pvp"))
            {
                LoadFacebookPVP();
            }
        }
    }
    /// <summary>
    /// Always goes to LoadFacebookPVP, and mega or normal is decided there by
    /// CachePvp.LoadMegaRank.
    /// </summary>
    private void OnLoadFacebookMegaRank(com.ootii.Messages.IMessage msg)
    {
        if (!loadRank.Equals("facebook_pvp"))
        {
            LoadFacebookPVP();
        }
    }
    /// <summary>
    /// Board 5 for typeRank 0 and board 11 for typeRank 2, each throttled on its own timer. It
    /// takes no force flag, so every cached reply is sent with no sender or data.
    /// </summary>
    private void LoadFacebook()
    {
        loadRank = "facebook";
        if (PersistentSingleton<PopupManager>.Instance.typeRank == 0)
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickFacebook() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(5);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickFacebook();
                Debug.Log("Load Facebook Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickFacebookPassed();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(5);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickFacebook();
                    Debug.Log("Load Facebook Rank");
                }
                else
                {
                    // Broadcasts the cache-loaded message with nothing attached, because this
                    // loader has no forced variant.
                    com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheFacebookRank.ToString());
                    Debug.Log("Load Cache Facebook Rank");
                }
            }
        }
        else if (PersistentSingleton<PopupManager>.Instance.typeRank == 2)
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickFacebook2v2() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(11);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickFacebook2v2();
                Debug.Log("Load Facebook Rank 2v2");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickFacebookPassed2v2();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(11);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickFacebook2v2();
                    Debug.Log("Load Facebook Rank 2v2");
                }
                else
                {
                    com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheFacebookRank.ToString());
                    Debug.Log("Load Cache Facebook Rank 2v2");
                }
            }
        }
    }
    /// <summary>
    /// Board 8 is used when mega ranks are on and board 2 when they are off, and both share the PVP
    /// Facebook timer.
    /// </summary>
    private void LoadFacebookPVP()
    {
        loadRank = "facebook_pvp";
        if (CachePvp.LoadMegaRank) //mega
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickFacebookPVP())
            {
                CSLeaderboard lbr = new CSLeaderboard(8);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickFacebookPVP();
                Debug.Log("Load Facebook PVP Mega Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickFacebookPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(8);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickFacebookPVP();
                    Debug.Log("Load Facebook PVP Mega Rank");
                }
                else
                {
                    // Only the mega branch replies with LoadedCacheFacebookMegaRank.
                    com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheFacebookMegaRank.ToString());
                    Debug.Log("Load Cache Facebook PVP Mega Rank");
                }
            }
        }
        else
        {
            if (PersistentSingleton<PopupManager>.Instance.GetAvailableClickFacebookPVP() == true)
            {
                CSLeaderboard lbr = new CSLeaderboard(2);
                lbr.Send(false);
                PersistentSingleton<PopupManager>.Instance.ResetClickFacebookPVP();
                Debug.Log("Load Facebook PVP Rank");
            }
            else
            {
                double timeWait = PersistentSingleton<PopupManager>.Instance.GetSecondsClickFacebookPassedPVP();
                if (timeWait > 10)
                {
                    CSLeaderboard lbr = new CSLeaderboard(2);
                    lbr.Send(false);
                    PersistentSingleton<PopupManager>.Instance.ResetClickFacebookPVP();
                    Debug.Log("Load Facebook PVP Rank");
                }
                else
                {
                    // The normal PVP Facebook cache reply reuses LoadedCacheFacebookRank, the same
                    // name that LoadFacebook sends for boards 5 and 11.
                    com.ootii.Messages.MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadedCacheFacebookRank.ToString());
                    Debug.Log("Load Cache Facebook PVP Rank");
                }
            }  
        }        
    }
}
