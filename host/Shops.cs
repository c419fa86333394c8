/*
 * Builds the shop, royalty, lucky box and lucky wheel popups from plain objects, filling each
 * component's fields by name through EngineLoop.SetField. Most text fields go through Fields,
 * which drops the first character of each field name to name a new child and attaches a UILabel
 * there. Plain marker objects are stored in fields of the same name as the object. LuckyBox and
 * LuckyWheel attach under the given home object and return the container the caller works with.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static void Shop(GameObject shopPopup)
    {
        // The three panel names here must match the Find calls below.
        PopupList panels = Popups(shopPopup, "IapGold", "IapGem", "Upgrade");
        EngineLoop.SetField(shopPopup.AddComponent<PopupShop>(), "panels", panels);

        GameObject gold = panels.Find("IapGold");
        PopupIAP popupIAP = gold.AddComponent<PopupIAP>();
        popupIAP.scrollViewPopupIAP = gold.AddComponent<UIScrollView>();
        popupIAP.objInfinityPack = Make("InfinityPack", gold);
        // listPosOrigi starts as an empty list rather than null.
        popupIAP.listPosOrigi = new List<Vector3>();
        // Makes one pack per amount, in this order; for example, 55000 becomes the child Pack55000
        // with numGoldOrigi 55000.
        int[] packGold = { 20000, 55000, 120000, 250000, 650000, 1400000 };
        popupIAP.listPackIAPGold = Array.ConvertAll(packGold, amount => GoldPack(gold, amount));
        // For example, lPrice_Inapp1Usd becomes a label on a child named Price_Inapp1Usd under the
        // gold panel.
        Fields(popupIAP, gold, "lPrice_InfinityPack", "lPrice_Inapp1Usd", "lPrice_Inapp5Usd", "lPrice_Inapp10Usd", "lPrice_Inapp20Usd", "lPrice_Inapp50Usd", "lPrice_InappGem100USD");

        // The card view is a child of the IapGem panel, not the panel itself.
        GameObject card = Make("IapCard", panels.Find("IapGem"));
        PopupIAPCard popupIAPCard = card.AddComponent<PopupIAPCard>();
        popupIAPCard.scrollViewPopupIAPCard = card.AddComponent<UIScrollView>();
        popupIAPCard.megaComboObj = Make("MegaCombo", card);
        popupIAPCard.standardComboObj = Make("StandardCombo", card);
        Fields(popupIAPCard, card, "lTimeEnd", "lMegaCombo100Usd", "lStandardCombo50Usd", "lPrice_Inapp1Usd", "lPrice_Inapp2Usd", "lPrice_Inapp5Usd", "lPrice_Inapp10Usd", "lPrice_Inapp15Usd", "lPrice_napp20Usd");

        GameObject vip = Make("PanelVipInShop", shopPopup);
        PanelVipInShop panelVipInShop = vip.AddComponent<PanelVipInShop>();
        Fields(panelVipInShop, vip, "lNotVip", "lMorePoints", "lProgressBar");
        EngineLoop.SetField(panelVipInShop, "sVipIcon", Make("VipIcon", vip).AddComponent<UISprite>());
        // The progress sprite sits two levels down, at Progress/ProgressBar.
        EngineLoop.SetField(panelVipInShop, "sProgressBar", Make("ProgressBar", Make("Progress", vip)).AddComponent<UISprite>());

        GameObject randomShop = Make("RandomCardShop", shopPopup);
        // Three matching slots, Card1 to Card3, each get their own ElementRandomCard.
        for (int i = 1; i <= 3; i++)
        {
            GameObject slot = Make("Card" + i, randomShop);
            ElementRandomCard randomCard = slot.AddComponent<ElementRandomCard>();
            EngineLoop.SetField(randomCard, "sItem", Make("Item", slot).AddComponent<UISprite>());
            Fields(randomCard, slot, "lQuantity", "lQuantitySale", "lPrice");
            foreach (string button in new[] { "enableBtnBuy", "disableBtnBuy", "saleObjects" })
            {
                EngineLoop.SetField(randomCard, button, Make(button, slot));
            }
        }
    }

    /// <summary>
    /// Builds one gold pack entry under the gold panel: an item object with its background sprite,
    /// title, one-time title and sale children, plus its gold amount.
    /// </summary>
    static PopupIAP.ListPackIAPGold GoldPack(GameObject gold, int amount)
    {
        GameObject item = Make("Pack" + amount, gold);
        return new PopupIAP.ListPackIAPGold
        {
            itemObj = item,
            sBgPack = item.AddComponent<UISprite>(),
            titleOrigiObj = Make("Title", item),
            titleOneTimeObj = Make("TitleOneTime", item),
            numGoldOrigi = amount,
            saleObj = Make("Sale", item)
        };
    }

    static void Royalty(GameObject royaltyPopup)
    {
        PopupRoyalty popupRoyalty = royaltyPopup.AddComponent<PopupRoyalty>();
        Fields(popupRoyalty, royaltyPopup, "lGemDaily", "lGoldDaily", "lFreeRevive", "lAircraftSkill", "lGoldCampain", "l30DaysTitle", "l90DaysTitle",
            "l7DaysTrialPrice", "l7DaysPrice", "l30DaysPrice", "l90DaysPrice", "lMonthPlural");
        // These four are plain objects whose field names equal their object names.
        foreach (string button in new[] { "btn7DaysTrial", "btn7DaysNormal", "noticeSub_IOS", "noticeSub_Android" })
        {
            EngineLoop.SetField(popupRoyalty, button, Make(button, royaltyPopup));
        }
    }

    /// <summary>
    /// Builds the lucky box popup under home and returns its inner PopupLuckyBoxInvi container.
    /// That container holds the countdown labels, the valuable item tiles, the reward panel and the
    /// rewards info. The lucky box button is placed on home itself, next to the popup.
    /// </summary>
    static GameObject LuckyBox(GameObject home)
    {
        GameObject luckyBox = Make("PopupLuckyBox", home);
        PopupLuckyBox popupLuckyBox = luckyBox.AddComponent<PopupLuckyBox>();
        GameObject invi = Hidden("PopupLuckyBoxInvi", luckyBox);
        EngineLoop.SetField(popupLuckyBox, "popupLuckyBoxInvi", invi);
        EngineLoop.SetField(popupLuckyBox, "btnLuckyBox", Make("BtnLuckyBox", home));
        Fields(popupLuckyBox, invi, "lCountDown", "lCountDownBtn");
        EngineLoop.SetField(popupLuckyBox, "goldItemsValuable", new[] { ItemTile(Make("GoldValuable1", invi)), ItemTile(Make("GoldValuable2", invi)) });
        EngineLoop.SetField(popupLuckyBox, "gemItemsValuable", new[] { ItemTile(Make("GemValuable1", invi)), ItemTile(Make("GemValuable2", invi)), ItemTile(Make("GemValuable3", invi)) });

        GameObject royaltyFree = Make("RoyaltyLuckyBoxFree", luckyBox);
        RoyaltyLuckyBoxFree royaltyLuckyBoxFree = royaltyFree.AddComponent<RoyaltyLuckyBoxFree>();
        EngineLoop.SetField(royaltyLuckyBoxFree, "lPrice", Make("Price", royaltyFree));
        EngineLoop.SetField(royaltyLuckyBoxFree, "lFree", Make("Free", royaltyFree));

        GameObject rewardPanel = Hidden("PanelReward", invi);
        PanelReward panelReward = rewardPanel.AddComponent<PanelReward>();
        EngineLoop.SetField(popupLuckyBox, "panelReward", panelReward);
        EngineLoop.SetField(panelReward, "sFade", rewardPanel.AddComponent<UISprite>());
        TweenAlpha fade = rewardPanel.AddComponent<TweenAlpha>();
        // The fade starts from zero alpha. When it finishes, the tween calls PanelReward's
        // OnFadeInSuccessed, found by method name through the event delegate.
        fade.from = 0f;
        fade.onFinished.Add(new EventDelegate(panelReward, "OnFadeInSuccessed"));
        EngineLoop.SetField(panelReward, "tweenAlpha", fade);
        GameObject inside = Make("Inside", rewardPanel);
        EngineLoop.SetField(panelReward, "insideObjects", inside);
        // This object is shared: PanelReward keeps it as itemObject, and PopupLuckyBox keeps its
        // tile as item.
        GameObject one = Make("Item", inside);
        EngineLoop.SetField(panelReward, "itemObject", one);
        EngineLoop.SetField(popupLuckyBox, "item", ItemTile(one));
        GameObject list = Make("ListItem", inside);
        EngineLoop.SetField(panelReward, "listItemObject", list);
        List<ElementItemInfo> listItem = new List<ElementItemInfo>();
        // Ten reward tiles, Item1 to Item10, go under ListItem.
        for (int i = 1; i <= 10; i++)
        {
            listItem.Add(ItemTile(Make("Item" + i, list)));
        }
        EngineLoop.SetField(popupLuckyBox, "listItem", listItem);
        foreach (string chest in new[] { "GoldChest", "GemChest" })
        {
            GameObject chestObject = Make(chest, rewardPanel);
            chestObject.AddComponent<Animator>();
            // Each chest gets an Animator and an OpenFX particle child. GoldChest fills
            // openGoldChestFX and GemChest fills openGemChestFX.
            EngineLoop.SetField(panelReward, chest == "GoldChest" ? "openGoldChestFX" : "openGemChestFX", Make("OpenFX", chestObject).AddComponent<ParticleSystem>());
        }

        GameObject fx = Hidden("ShowReceiveItemsFX", rewardPanel);
        ShowReceiveItemsFX showReceiveItemsFX = fx.AddComponent<ShowReceiveItemsFX>();
        EngineLoop.SetField(showReceiveItemsFX, "particlesFX", fx.AddComponent<ParticleSystem>());
        EngineLoop.SetField(showReceiveItemsFX, "tweenAlphaText", fx.AddComponent<TweenAlpha>());
        EngineLoop.SetField(showReceiveItemsFX, "tweenPositionText", fx.AddComponent<TweenPosition>());
        EngineLoop.SetField(showReceiveItemsFX, "amountText", Make("Amount", fx).AddComponent<UILabel>());
        EngineLoop.SetField(panelReward, "showReceiveItemsFx", showReceiveItemsFX);

        GameObject rewardsInfo = Hidden("PanelRewardsInfo", invi);
        PanelRewardsInfo panelRewardsInfo = rewardsInfo.AddComponent<PanelRewardsInfo>();
        EngineLoop.SetField(popupLuckyBox, "panelRewardsInfo", panelRewardsInfo);
        // The reward element is a parentless prefab root, not a child of the popup. Elements is a
        // separate container whose transform goes to listElementsTrans.
        GameObject elementPrefab = Prefab("RewardElement");
        EngineLoop.SetField(panelRewardsInfo, "elementPrefab", ItemTile(elementPrefab));
        EngineLoop.SetField(panelRewardsInfo, "listElementsTrans", Make("Elements", rewardsInfo).transform);
        return invi;
    }

    /// <summary>
    /// Builds a hidden lucky wheel under home with one wheel slot and one lucky box cell, each with
    /// an icon sprite and a number or amount label, and returns the wheel.
    /// </summary>
    static GameObject LuckyWheel(GameObject home)
    {
        GameObject wheel = Hidden("PopupLuckyWheel", home);
        GameObject slot = Make("WheelSlot", wheel);
        LuckyWheelElement wheelElement = slot.AddComponent<LuckyWheelElement>();
        EngineLoop.SetField(wheelElement, "spriteIcon", Make("Icon", slot).AddComponent<UISprite>());
        EngineLoop.SetField(wheelElement, "labelNumber", Make("Number", slot).AddComponent<UILabel>());
        GameObject cell = Make("LuckyBoxCell", wheel);
        LuckyBoxItem luckyBoxItem = cell.AddComponent<LuckyBoxItem>();
        EngineLoop.SetField(luckyBoxItem, "sIcon", Make("Icon", cell).AddComponent<UISprite>());
        EngineLoop.SetField(luckyBoxItem, "lAmount", Make("Amount", cell).AddComponent<UILabel>());
        return wheel;
    }

    /// <summary>
    /// Each name needs a leading prefix character, which is dropped for the child name. For
    /// example, lGemDaily fills the field lGemDaily with a label on a child named GemDaily.
    /// </summary>
    static void Fields(Component component, GameObject parent, params string[] labels)
    {
        foreach (string label in labels)
        {
            EngineLoop.SetField(component, label, Make(label.Substring(1), parent).AddComponent<UILabel>());
        }
    }
}
