/*
 * Fills a fixed set of chat rows whenever a LoadedChat message arrives. The listener is registered
 * only while the component is enabled. The message data is cast to SCClanChat, and row i receives
 * the i-th chat plus a back reference to this populator. ItemIsInvisible hides a row one frame
 * after the caller starts it as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using UnityEngine;

public class InfiniteListChatClanPopulator : MonoBehaviour
{
    public UIScrollView draggablePanel;
    public float padding;
    public Dictionary<int, Chat> itemsPoolChatClanChat = new Dictionary<int, Chat>();
    public Dictionary<int, float> itemsPoolChatClanHeight = new Dictionary<int, float>();
    public Dictionary<int, float> itemsPoolChatClanPositionY = new Dictionary<int, float>();

    [SerializeField]
    private List<InfiniteItemChatClan> rows;

    void OnEnable()
    {
        MessageDispatcher.AddListener(EventName.Clan.LoadedChat.ToString(), OnLoadedChat, true);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(EventName.Clan.LoadedChat.ToString(), OnLoadedChat, true);
    }

    void OnLoadedChat(IMessage message)
    {
        List<Chat> chats = ((Mp.Pvp.SCClanChat)message.Data).chats;
        // Stops at the shorter list; for example, 5 chats and 3 rows fill rows 0 to 2. Rows beyond
        // the chat count keep whatever they showed before.
        for (int i = 0; i < chats.Count && i < rows.Count; i++)
        {
            rows[i].listPopulator = this;
            rows[i].itemNumber = i;
            rows[i].itemDataIndex = i;
            rows[i].SetData(chats[i]);
        }
    }

    public IEnumerator ItemIsInvisible(int itemNumber)
    {
        yield return null;
        rows[itemNumber].gameObject.SetActive(false);
    }
}
