/*
 * Popup with a friends tab and a clan tab for choosing whom to invite to a 2v2 co-op PvP match.
 * Opening it hides the old list entries, clears CachePvp.Opponent, subscribes to the friends-list
 * and clan-member messages and opens the friends tab. A tab switch requests its data only when the
 * tab shows no active entry, and the message handlers then hide the spinner and toggle the
 * empty-list label. bSend invites CachePvp.Opponent with the selected ship and the 2v2 betting
 * amount.
 */
using System.Collections.Generic;
using Mp.Pvp;
using DorleNoGame.Tools;
using UnityEngine;
using MessageDispatcher = com.ootii.Messages.MessageDispatcher;

public class PopupInviteFriends2v2 : MonoBehaviour
{
    public GameObject gFriends;
    public GameObject gClan;

    public UISprite sBtnFriends;
    public UILabel lBtnFriends;

    public UISprite sBtnClan;
    public UILabel lBtnClan;

    public Transform listWrap;
    public GameObject fxloading;
    public GameObject lNoFriends;
    public GameObject lNoClan;

    /// <summary>
    /// Tab state is kept only in the sprite name. bFriends and bClan compare it with TAB_DEACTIVE
    /// to ignore taps on the tab that is already open.
    /// </summary>
    private const string TAB_ACTIVE = "2vs2_list_tab_1";
    private const string TAB_DEACTIVE = "2vs2_list_tab_0";

    private void OnEnable()
    {
        CachePvp.Opponent = null;
        for (int i = 0; i < listWrap.childCount; i++)
        {
            listWrap.GetChild(i).gameObject.SetActive(false);
        }

        MessageDispatcher.AddListener(EventName.LoadProfile.LoadedListFriends.ToString(), OnLoadedListFriends, true);
        MessageDispatcher.AddListener(EventName.Clan.ClanMember.ToString(), OnClanMember, true);

        // Setting both tabs inactive makes bFriends' guard pass, so the friends tab is rebuilt
        // each time the popup opens.
        sBtnFriends.spriteName = TAB_DEACTIVE;
        sBtnClan.spriteName = TAB_DEACTIVE;
        bFriends();
    }

    private void OnDisable()
    {
        MessageDispatcher.RemoveListener(EventName.LoadProfile.LoadedListFriends.ToString(), OnLoadedListFriends, true);
        MessageDispatcher.RemoveListener(EventName.Clan.ClanMember.ToString(), OnClanMember, true);
    }

    /// <summary>
    /// Only the spinner and the empty label are updated here. A Data value that is not a
    /// List&lt;Player&gt; gives null and throws on Count.
    /// </summary>
    private void OnClanMember(com.ootii.Messages.IMessage rMessage)
    {
        List<Player> _data = rMessage.Data as List<Player>;
        fxloading.SetActive(false);
        if (_data.Count == 0)
        {
            lNoClan.SetActive(true);
        }
        else
        {
            lNoClan.SetActive(false);
        }
    }

    private void OnLoadedListFriends(com.ootii.Messages.IMessage rMessage)
    {
        SCMyFriends _data = rMessage.Data as SCMyFriends;
        // A non-zero status shows the server's message as a toast instead of the empty-list label.
        if (_data.status == 0)
        {
            fxloading.SetActive(false);

            if (_data.total == 0)
            {
                lNoFriends.SetActive(true);
            }
            else
            {
                lNoFriends.SetActive(false);
            }
        }
        else
        {
            fxloading.SetActive(false);
            ZenveZa.Singleton<PopupManagerDortalor>.Instance.ShowTextNotifiToast(_data.message, false, 1.5f, 0.1f);
        }
    }

    public void bSend()
    {
        // Nothing is sent until an opponent has been chosen. Every tab switch clears the choice.
        if (CachePvp.Opponent != null)
        {
            new CSCoopPvPInvite(CachePvp.Opponent.code, CacheGame.GetSpaceShipUserSelected(), ZaltebexCacheGame.GetBettingAmountPvP2v2()).Send(false);
        }
    }

    public void bBack()
    {
        PersistentSingleton<PopupManager>.Instance.HideInviteFriends2v2Popup();
    }

    public void bFriends()
    {
        if (sBtnFriends.spriteName.Equals(TAB_DEACTIVE))
        {
            // The second child of every entry is turned off, together with clearing
            // CachePvp.Opponent, so no entry stays marked after the switch.
            for (int i = 0; i < gFriends.transform.GetChild(0).childCount; i++)
            {
                gFriends.transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
            }

            CachePvp.Opponent = null;
            lNoClan.SetActive(false);
            lNoFriends.SetActive(false);
            fxloading.SetActive(false);
            gFriends.SetActive(true);
            gClan.SetActive(false);
            sBtnFriends.spriteName = TAB_ACTIVE;
            lBtnFriends.color = Color.white;
            lBtnFriends.fontSize = 30;
            sBtnClan.spriteName = TAB_DEACTIVE;
            lBtnClan.color = Color.grey;
            lBtnClan.fontSize = 20;
            // Data is requested only when the list has no active entry, so switching back to a
            // filled tab does not fetch again.
            if (!HasChild(gFriends.transform.GetChild(0)))
            {
                fxloading.SetActive(true);
                CSMyFriends _data = new CSMyFriends();
                _data.Send(false);
            }
        }
    }

    public void bClan()
    {
        if (sBtnClan.spriteName.Equals(TAB_DEACTIVE))
        {
            for (int i = 0; i < gClan.transform.GetChild(0).childCount; i++)
            {
                gClan.transform.GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
            }

            CachePvp.Opponent = null;
            lNoFriends.SetActive(false);
            lNoClan.SetActive(false);
            fxloading.SetActive(false);
            gFriends.SetActive(false);
            gClan.SetActive(true);
            sBtnClan.spriteName = TAB_ACTIVE;
            lBtnClan.color = Color.white;
            lBtnClan.fontSize = 30;
            sBtnFriends.spriteName = TAB_DEACTIVE;
            lBtnFriends.color = Color.grey;
            lBtnFriends.fontSize = 20;
            // A value of -1 shows the empty label without sending any request, because there is no
            // clan id to ask for.
            if (CachePvp.TypeMemberClan == -1)
            {
                lNoClan.SetActive(true);
            }
            else if (!HasChild(gClan.transform.GetChild(0)))
            {
                fxloading.SetActive(true);
                CSClanMember _data = new CSClanMember(CachePvp.PlayerClan.id);
                _data.Send(false);
            }
        }
    }

    /// <summary>
    /// Returns true only if at least one child is active in the hierarchy. Three children that are
    /// all inactive count as empty, the same as none.
    /// </summary>
    private bool HasChild(Transform t)
    {
        if (t.childCount == 0)
        {
            return false;
        }

        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeInHierarchy)
            {
                return true;
            }
        }

        return false;
    }
}
