/*
 * Shows the player's VIP state in the shop: a purchase prompt when there are no points, otherwise
 * the tier icon and progress toward the next tier target in PopupVip.listTarget. The UI refreshes
 * on every enable and on each VIP change message. That listener is added in Start and removed in
 * OnDestroy, so it also fires while the panel is disabled.
 */
using UnityEngine;
using DorleNoGame.Tools;
using OSNet;
using System;

public class PanelVipInShop : MonoBehaviour
{
    [SerializeField]
    UILabel lNotVip;
    [SerializeField]
    UILabel lMorePoints;
    [SerializeField]
    UILabel lProgressBar;
    [SerializeField]
    UISprite sVipIcon;
    [SerializeField]
    UISprite sProgressBar;

    void Start()
    {
        com.ootii.Messages.MessageDispatcher.AddListener(EventName.ChangeProperties.ChangeVip.ToString(), OnChangeVipPoint, true);
    }

    void OnDestroy()
    {
        com.ootii.Messages.MessageDispatcher.RemoveListener(EventName.ChangeProperties.ChangeVip.ToString(), OnChangeVipPoint, true);
    }

    void OnChangeVipPoint(com.ootii.Messages.IMessage msg)
    {
        ReloadUI();
    }

    void OnEnable()
    {
        ReloadUI();
    }

    void ReloadUI()
    {
        // Zero or negative points count as not VIP, so the text label, progress bar and icon are
        // hidden.
        if (CachePvp.myVipPoint < 1)
        {
            lNotVip.gameObject.SetActive(true);
            lMorePoints.gameObject.SetActive(false);
            sProgressBar.transform.parent.gameObject.SetActive(false);
            // Wraps "VIP" in yellow color markup inside the localized prompt.
            lNotVip.text = I2.Loc.ScriptLocalization.purchaseToGetVip.Replace("VIP", "[FFFF00]VIP[-]");
            sVipIcon.spriteName = "btn_VIP";
        }
        else
        {
            lNotVip.gameObject.SetActive(false);
            lMorePoints.gameObject.SetActive(true);
            sProgressBar.transform.parent.gameObject.SetActive(true);
            // The icon index is the level minus one, so VIP 1 uses "Icon__VIP_0".
            sVipIcon.spriteName = "Icon__VIP_" + (CachePvp.myVip - 1);
            // At or past the last target index there is no next tier, so progress is measured
            // against the last target.
            if (CachePvp.myVip >= PopupVip.listTarget.Count)
            {
                lMorePoints.text = I2.Loc.ScriptLocalization.msg_reach_max_vip;
                float percent = (CachePvp.myVipPoint * 1f) / PopupVip.listTarget[PopupVip.listTarget.Count - 1];
                lProgressBar.text = CachePvp.myVipPoint + "/" + PopupVip.listTarget[PopupVip.listTarget.Count - 1];
                sProgressBar.fillAmount = percent;
            }
            else
            {
                string rMsg = I2.Loc.ScriptLocalization.msg_more_point_to_vip;
                // listTarget[myVip] is the next tier's target. With myVip 2, a target of 500 and
                // 320 points, the label shows 180 points to VIP 3, the bar shows "320/500" and the
                // fill is 0.64.
                lMorePoints.text = rMsg.Replace("%{point_number}", "[ffff00]" + (PopupVip.listTarget[CachePvp.myVip] - CachePvp.myVipPoint).ToString() + "[-]").Replace("%{vip_number}", "[ffff00]" + (CachePvp.myVip + 1).ToString() + "[-]");
                float percent = (CachePvp.myVipPoint * 1f) / PopupVip.listTarget[CachePvp.myVip];
                lProgressBar.text = CachePvp.myVipPoint + "/" + PopupVip.listTarget[CachePvp.myVip];
                sProgressBar.fillAmount = percent;
            }
        }
    }

    public void OnClickBtnInfo() {
        TCore.SoundManager.PlayClickButton();
        PersistentSingleton< PopupManager>.Instance.ShowVipPopup(false);
        // Depth is set after the popup is shown so that it draws above the shop.
        PersistentSingleton<PopupManager>.Instance.ChangePopupVipDepth(12000);
    }
}
