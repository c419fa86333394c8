/*
 * Fills a fixed set of rows from a player list that MessageDispatcher broadcasts, listening only
 * while enabled; the clan flag picks both the message type and how the payload is read.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;

public class ListFriends2v2 : MonoBehaviour
{
    [SerializeField]
    private bool clan;
    [SerializeField]
    private List<ItemFriend2v2> rows;

    string MessageType
    {
        get { return clan ? EventName.Clan.ClanMember.ToString() : EventName.LoadProfile.LoadedListFriends.ToString(); }
    }

    void OnEnable()
    {
        MessageDispatcher.AddListener(MessageType, OnPlayers, true);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(MessageType, OnPlayers, true);
    }

    void OnPlayers(IMessage message)
    {
        List<Player> players = clan ? message.Data as List<Player> : ((SCMyFriends)message.Data).friends;
        // With 5 rows and 3 players, rows 0–2 get data and rows 3–4 are hidden; a null list leaves
        // every row untouched, and players past the last row are not shown.
        for (int i = 0; i < rows.Count && players != null; i++)
        {
            if (i < players.Count)
            {
                rows[i].SetData(players[i]);
            }
            else
            {
                rows[i].gameObject.SetActive(false);
            }
        }
    }
}
