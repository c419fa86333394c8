/*
 * Shows either a price label or a free label on a lucky-box entry, and copies that choice into the
 * parent PopupLuckyBox's hasFreeGoldChest flag. Each enable resets it to the priced state, adds
 * two dispatcher listeners, then sends a royalty-pack info request with type 2. The response
 * handler may switch it to free. A free-gold-box message switches it back. The listeners are
 * removed on disable, and a message is sent at that point.
 */
using UnityEngine;

public class RoyaltyLuckyBoxFree : MonoBehaviour
{
    [SerializeField]
    GameObject lPrice;

    [SerializeField]
    GameObject lFree;

    PopupLuckyBox popupLuckyBox;

    void Awake()
    {
        // The parent object must carry PopupLuckyBox, because OnEnable and both handlers write to
        // it without a null check.
        popupLuckyBox = transform.parent.GetComponent<PopupLuckyBox>();
    }

    void OnEnable()
    {
        // The entry resets to priced on every enable, so the price shows until a response turns it
        // to free.
        lPrice.SetActive(true);
        lFree.SetActive(false);
        popupLuckyBox.hasFreeGoldChest = false;

        com.ootii.Messages.MessageDispatcher.AddListener(EventName.RoyaltyPack.GetRoyaltyPackInfo.ToString(), OnGetRoyaltyPackInfo, true);
        com.ootii.Messages.MessageDispatcher.AddListener("OnGetFreeLuckyBoxGold", OnGetFreeLuckyBoxGold, true); 

        // The listeners are added before the request is sent, so the handler is already registered
        // when the response is dispatched.
        new Mp.Pvp.CSGetRoyaltyPackInfo(2).Send(false);
    }

    void OnDisable()
    {
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.RoyaltyPack.GetRoyaltyPackInfo.ToString(), OnGetRoyaltyPackInfo, true);
        com.ootii.Messages.MessageDispatcher.RemoveListener("OnGetFreeLuckyBoxGold", OnGetFreeLuckyBoxGold, true);
        com.ootii.Messages.MessageDispatcher.SendMessage(this, "OnDisableShowReceiveItemFX", this, 0);
    }

    void OnGetRoyaltyPackInfo(com.ootii.Messages.IMessage rMessage)
    {
        Mp.Pvp.SCGetRoyaltyPackInfo rMess = rMessage.Data as Mp.Pvp.SCGetRoyaltyPackInfo;
        // Only responses with type 2 are handled, which matches the request sent in OnEnable; all
        // other types are ignored.
        if (rMess.type != 2)
        {
            return;
        }
        // Any nonzero status shows the server's message as a toast and leaves the labels and flag
        // unchanged.
        switch (rMess.status)
        {
            case 0:
                RoyaltyPackData royalPack = rMess.data;
                if (royalPack != null) //Bought plan
                {
                    if (royalPack.status == 0) //Royal pack is activating, not expire
                    {
                        ZaltebexCacheGame.SetAlreadyBuyRoyalPack(true);
                        if (!royalPack.goldenChest) //Free daily golden chest is not claimed yet
                        {
                            lPrice.SetActive(false);
                            lFree.SetActive(true);
                            popupLuckyBox.hasFreeGoldChest = true;
                        }
                        else
                        {
                            lPrice.SetActive(true);
                            lFree.SetActive(false); 
                            popupLuckyBox.hasFreeGoldChest = false;
                        }
                    }
                    else //Royal pack is expired
                    {
                        // For an expired pack only the cached flag is cleared; the labels keep the
                        // priced state set in OnEnable.
                        ZaltebexCacheGame.SetAlreadyBuyRoyalPack(false);
                    }
                }
                else //Not buy in any plan 
                {
                    ZaltebexCacheGame.SetAlreadyBuyRoyalPack(false);
                }
                break;

            default:
                PopupManagerDortalor.Instance.ShowTextNotifiToast(rMess.message);
                break;
        }
    }

    /// <summary>
    /// After a free box is taken, the entry goes back to priced until the next info response says
    /// otherwise.
    /// </summary>
    void OnGetFreeLuckyBoxGold(com.ootii.Messages.IMessage msg)
    {
        lPrice.SetActive(true);
        lFree.SetActive(false);
        popupLuckyBox.hasFreeGoldChest = false;
    }
}
