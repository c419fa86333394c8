/*
 * Shows the player's count of one event item type in a label and keeps it current while the popup
 * is open. The count is looked up in ZaltebexCacheGame by the item type's name. It comes from the
 * accumulated store or the stand-alone store depending on GameContext.eventType, and any other
 * event type leaves the label unchanged.
 */
using UnityEngine;
using com.ootii.Messages;

public class PopupBuyEventItem : MonoBehaviour
{

    [SerializeField]
    private EventItemType eventItemType;
    [SerializeField]
    private UILabel lTotalItem;

    void OnEnable()
    {
        if (GameContext.eventType == GameContext.EventType.Accumulated)
        {
            lTotalItem.text = ZaltebexCacheGame.GetEventAccumulatedResources(eventItemType.ToString()).ToString();
        }
        else if (GameContext.eventType == GameContext.EventType.StandAlone)
        {
            lTotalItem.text = ZaltebexCacheGame.GetEventResources(eventItemType.ToString()).ToString();
        }

        // Subscribed only while enabled, and OnDisable removes it, so a hidden popup gets no
        // updates.
        MessageDispatcher.AddListener("OnChangeEventResourceAmount", OnChangeResourceAmount);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener("OnChangeEventResourceAmount", OnChangeResourceAmount);
    }

    private void OnChangeResourceAmount(IMessage msg)
    {
        // The message data is unboxed as an EventItemType, and messages for other item types leave
        // the label as it is.
        if (eventItemType.Equals((EventItemType)msg.Data))
        {
            if (GameContext.eventType == GameContext.EventType.Accumulated)
            {
                lTotalItem.text = ZaltebexCacheGame.GetEventAccumulatedResources(eventItemType.ToString()).ToString();
            }
            else if (GameContext.eventType == GameContext.EventType.StandAlone)
            {
                lTotalItem.text = ZaltebexCacheGame.GetEventResources(eventItemType.ToString()).ToString();
            }
        }
    }

    public void OnClickBtnBack()
    {
        TCore.SoundManager.PlayClickButton();
        this.gameObject.SetActive(false);
    }
}
