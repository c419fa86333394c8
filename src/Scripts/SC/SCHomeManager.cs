/*
 * Asks the server for the normal royalty pack status on Start and records the answer in
 * ZaltebexCacheGame. The reply arrives as a message whose data is an SCGetRoyaltyPackInfo. Only
 * NORMAL replies with an OK status change the cached flag, which becomes true only when the pack
 * status is KICHHOAT.
 */
using DPUtils;
using Mp.Pvp;
using UnityEngine;

public class SCHomeManager : MonoBehaviour
{
    private void Start()
    {
        // The listener is registered before the request is sent, so the reply has a handler.
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.RoyaltyPack.GetRoyaltyPackInfo.ToString(), OnGetRoyaltyPackInfo);
        new CSGetRoyaltyPackInfo((int)eRoyaltyPackCategory.NORMAL).Send();
    }

    private void OnDestroy()
    {
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.RoyaltyPack.GetRoyaltyPackInfo.ToString(), OnGetRoyaltyPackInfo);
        StopAllCoroutines();
    }

    private void OnGetRoyaltyPackInfo(com.ootii.Messages.IMessage rMessage)
    {
        SCGetRoyaltyPackInfo data = (rMessage.Data as SCGetRoyaltyPackInfo);
        if (data.type == (int)eRoyaltyPackCategory.NORMAL)
        {
            if (data.status == (int)ePvp_Error.OK)
            {
                RoyaltyPackData royalty = data.data;
                // A reply without pack data counts as not bought.
                if(royalty != null)
                {
                    if(royalty.status == (int)eRoyaltyPackStatus.KICHHOAT)
                    {
                        ZaltebexCacheGame.SetAlreadyBuyRoyalPack(true);
                    }
                    else
                    {
                        ZaltebexCacheGame.SetAlreadyBuyRoyalPack(false);
                    }
                }
                else
                {
                    ZaltebexCacheGame.SetAlreadyBuyRoyalPack(false);
                }
            }
        }
    }
}
