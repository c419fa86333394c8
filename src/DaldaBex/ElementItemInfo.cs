/*
 * Shows one item slot. CreateItem stores the type string and quantity and sets the icon from
 * HangarValue.ItemSpriteName, plus the amount label and the valuable and event markers.
 * OnClickItem opens an info popup for the item. When useEditor is on, the click uses the
 * inspector-set enum and quantity instead of the values CreateItem stored, so the two paths keep
 * separate state.
 */
using I2.Loc;
using ZenveZa;
using TCore;
using UnityEngine;
using Sirenix.OdinInspector;

public class ElementItemInfo : MonoBehaviour
{

    [SerializeField] private bool useEditor;
    /// <summary>
    /// Read only when useEditor is true, and passed to the popup as its ToString name in place of
    /// the stored type string.
    /// </summary>
    [SerializeField] [ShowIf("useEditor", true)] private ItemInfoEnumType itemInfoType;
    [SerializeField] [ShowIf("useEditor", true)] private int inputQuantity;

    [SerializeField] private UISprite sIcon;
    [SerializeField] private UILabel lQuantity;
    [SerializeField] private GameObject sIconEventTag;

    private string itemInfoStringType;
    private int quantity;

    [SerializeField]
    private GameObject isValueableEffect;

    public void CreateItem(string itemInfoStringType, int quantity, bool isValueable, bool needChangeIcon = true, bool needEventIcon = false, bool isCenter = false, bool isShowAmount = true)
    {
        this.itemInfoStringType = itemInfoStringType;
        // With needChangeIcon false, the prefab's existing sprite stays. The type string is still
        // stored for clicks.
        if (sIcon != null && needChangeIcon)
        {
            sIcon.spriteName = HangarValue.ItemSpriteName[itemInfoStringType];
        }
        this.quantity = quantity;
        if (lQuantity != null)
        {
            // A negative quantity such as -1 hides the label. Zero is still shown.
            if(quantity < 0 || !isShowAmount)
            {
                lQuantity.gameObject.SetActive(false);
            }
            else
            {
                lQuantity.gameObject.SetActive(true);
                lQuantity.text = GameContext.FormatNumber(quantity);
            }
        }
        if(isValueableEffect != null)
        {
            isValueableEffect.SetActive(isValueable);
        }

        if(sIconEventTag != null)
        {
            sIconEventTag.SetActive(needEventIcon);
        }
    }

    /// <summary>
    /// Update quantity
    /// </summary>
    public void UpdateQuantity(int quantity)
    {
        this.quantity = quantity;
        // Unlike CreateItem, this writes the plain number without GameContext.FormatNumber, has no
        // null check on the label and does not re-show it.
        lQuantity.text= quantity.ToString();
    }

    public void OnClickItem()
    {
        TCore.SoundManager.PlayClickButton();

        if (useEditor)
        {
            PopupManagerDortalor.Instance.ShowItemInfoPopup(itemInfoType.ToString(), inputQuantity);
        }
        else
        {
            PopupManagerDortalor.Instance.ShowItemInfoPopup(itemInfoStringType, quantity);
        }
    }
}
