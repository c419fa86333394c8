/*
 * Drives the hangar loadout panel, with slots for the aircraft, the left and right wingmen and the
 * wing. Each slot shows the current selection or a lock, and an arrow appears when the selected
 * item can be evolved or upgraded with the player's resources. LoadUI redraws everything; it runs
 * on Start, on each "OnSelectDeviceItemChange" message and in ShowPanel. Slot buttons open
 * selection popups only when GameContext.readyClickShowPopup is true and GetMaxLevel3Difficult
 * passes a threshold: above 0 for the left wingman, above 5 for the right wingman, above 35 for
 * the wing. Extra campaign levels fix the aircraft, and event mode fixes the right wingman to
 * LightningBlade.
 */
using UnityEngine;
using I2.Loc;
using com.ootii.Messages;
public class SelectDeviceHandler : MonoBehaviour
{
    public enum OpenSelectFromType { FromHome, FromSelectLevel, FromTournament };

    /// <summary>
    /// Passed to each selection popup so it knows which screen opened it.
    /// </summary>
    [SerializeField]
    OpenSelectFromType openSelectFromType;

    /// <summary>
    /// Sprite names for the slot states. SPRITE_WING_CHOOSEN_BG is the wing button background once
    /// a wing is selected.
    /// </summary>
    const string SPRITE_LOCK = "home_locked_slot";
    const string SPRITE_WINGMAN_NOT_CHOSEN = "home_Dron_empty_slot";
    const string SPRITE_WEAPON_NOT_CHOSEN = "home_SWeapon_empty_slot";
    const string SPRITE_WING_NOT_CHOSEN = "home_Wing_empty_slot";
    const string SPRITE_WING_CHOOSEN_BG = "hangar_bullet_0";


    [SerializeField]
	AircraftAnimations aircraftAnimations;
	[SerializeField]
	UISprite rightWingmanIcon, leftWingmanIcon;
	[SerializeField]
	WingAnimations wingAnimations;
	[SerializeField]
	UISprite btnWingBG;
    [SerializeField]
    GameObject sNotify, aircraftArrow, leftWingmanArrow, rightWingmanArrow, wingArrow, extraLevelUI;

	[SerializeField]
	UILabel lHaveToUseExtra;

    [SerializeField]
    GameObject eventUI;
    [SerializeField]
    UILabel lHaveToUseEvent;


    void Start()
    {
        // Registered in Start and removed in OnDestroy, so the panel redraws whenever a selection
        // popup reports a change while this object exists.
        MessageDispatcher.AddListener("OnSelectDeviceItemChange", OnChangeUI, true);
        LoadUI();
    }

    void OnDestroy()
    {
        MessageDispatcher.RemoveListener("OnSelectDeviceItemChange", OnChangeUI, true);
    }

    void OnChangeUI(IMessage msg)
    {
        LoadUI();
    }
	/// <summary>
	/// Handles the on click screen select aircraft.
	/// </summary>
	public void OnClickBtnAircraft()
    {
		// In Extra mode the level fixes the aircraft, so no popup opens. Instead a toast repeats
		// the requirement text that CheckToShowExtraLevelUI wrote into lHaveToUseExtra.
		if(GameContext.levelCampaignMode == GameContext.LevelCampaignMode.Extra)
		{
			PopupManagerDortalor.Instance.ShowTextNotifiToast(lHaveToUseExtra.text, false, 1.8f, 0.1f);
			return;
		}
		
        if(GameContext.readyClickShowPopup)
        {
            TCore.SoundManager.PlayShowPopup();
			PopupManagerDortalor.Instance.HideSelectLevelPopup();
            PopupManagerDortalor.Instance.ShowSelectAircraftPopup(openSelectFromType, false);
            FirebaseLogSpaceWar.LogClickButton("Aircraft");
        }
    }

    /// <summary>
    /// Handles the on click screen select left wingman.
    /// </summary>
    public void OnClickBtnLeftWingman()
    {
        if(GameContext.readyClickShowPopup)
        {
            // Any click while popups are allowed marks the left-wingman hint as seen and hides the
            // notify badge, even when the slot is still locked.
            ZaltebexCacheGame.SetAlreadyNotifyLeftWingman();
            sNotify.SetActive(false);
            // Progress of 0 or less keeps the slot closed, and the toast fills "%{level_number}"
            // with 0.
            if(CacheGame.GetMaxLevel3Difficult() <= 0)
            {
                TCore.SoundManager.PlayClickButton();
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", 0 + string.Empty), false, 1.5f, 0.1f);
            }
            else
            {
                TCore.SoundManager.PlayShowPopup();
			    PopupManagerDortalor.Instance.HideSelectLevelPopup();
                PopupManagerDortalor.Instance.ShowSelectWingmanPopup(WingmanPosType.LeftWingman, openSelectFromType, false);
                FirebaseLogSpaceWar.LogClickButton("LeftWingman");
            }
        }
    }

    /// <summary>
    /// Handles the on click screen select right wingman.
    /// </summary>
    public void OnClickBtnRightWingman()
    {
        // The click sound plays on every press. In event mode with an event panel, the toast shows
        // the LightningBlade requirement from lHaveToUseEvent, which CheckToShowEventUI fills in.
        TCore.SoundManager.PlayClickButton();
        if(GameContext.modeGamePlay == GameContext.ModeGamePlay.Events && eventUI != null)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(lHaveToUseEvent.text, false, 1.8f, 0.1f);
        }
        else if(GameContext.readyClickShowPopup)
        {
            // Needs progress of 6 or more; at 5 or below, the toast names level 5.
            if (CacheGame.GetMaxLevel3Difficult() <= 5)
            {
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", 5 + string.Empty), false, 1.5f, 0.1f);
            }
            else
            {
                TCore.SoundManager.PlayShowPopup();
			    PopupManagerDortalor.Instance.HideSelectLevelPopup();
                PopupManagerDortalor.Instance.ShowSelectWingmanPopup(WingmanPosType.RightWingman, openSelectFromType, false);
                FirebaseLogSpaceWar.LogClickButton("RightWingman");
            }
        }
    }

    /// <summary>
    /// Handles the on click screen select wing.
    /// </summary>
    public void OnClickBtnWing()
    {
        if(GameContext.readyClickShowPopup)
        {
            // Needs progress of 36 or more; at 35 or below, the toast names level 35.
            if (CacheGame.GetMaxLevel3Difficult() <= 35)
            {
                TCore.SoundManager.PlayClickButton();
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", 35 + string.Empty), false, 1.5f, 0.1f);
            }
            else
            {                
                TCore.SoundManager.PlayShowPopup();
			    PopupManagerDortalor.Instance.HideSelectLevelPopup();
                PopupManagerDortalor.Instance.ShowSelectWingPopup(openSelectFromType, false);
                FirebaseLogSpaceWar.LogClickButton("Wing");
            }
        }
    }

    /// <summary>
    /// Icons are drawn first, then the upgrade arrows, then the mode panels. The mode panels write
    /// the label text that the aircraft and right-wingman click handlers show as toasts.
    /// </summary>
    void LoadUI()
    {
		SetAircraftAnimation();
        SetLeftWingmanIcon();
        SetRightWingmanIcon();
		SetWingIcon();
        CheckToShowAircraftUpgradeArrow();
        CheckToShowLeftWingmanUpgradeArrow();
        CheckToShowRightWingmanUpgradeArrow();
        CheckToShowWingUpgradeArrow();
		CheckToShowExtraLevelUI();
        CheckToShowEventUI();
    }

	void SetAircraftAnimation()
	{
		if(GameContext.levelCampaignMode == GameContext.LevelCampaignMode.Extra)
		{
			// Extra levels use a separately stored aircraft selection, so the preview shows that
			// aircraft at its own rank.
			AircraftTypeEnum extraDevice = (AircraftTypeEnum)CacheGame.GetSpaceShipUserSelectedExtraLevel();
			aircraftAnimations.PlayAnimations(extraDevice, CacheGame.GetSpaceShipRank(extraDevice));
		}
		else
		{
			AircraftTypeEnum aircraftTypeEnum = (AircraftTypeEnum)CacheGame.GetSpaceShipUserSelected();
			aircraftAnimations.PlayAnimations(aircraftTypeEnum, CacheGame.GetSpaceShipRank(aircraftTypeEnum));
		}
	}

	void SetLeftWingmanIcon()
    {
        // The notify badge is only switched on here; OnClickBtnLeftWingman switches it off.
        if(CacheGame.GetWingManLeftUserSelected() == 0 && !ZaltebexCacheGame.IsAlreadyNotifyLeftWingman())
        {
            sNotify.SetActive(true);
        }

        if (CacheGame.GetMaxLevel3Difficult() < 0)
        {
            leftWingmanIcon.spriteName = SPRITE_LOCK;
        }
        else if (CacheGame.GetWingManLeftUserSelected() == 0)
        {
            leftWingmanIcon.spriteName = SPRITE_WINGMAN_NOT_CHOSEN;
        }
        else
        {
            // The stored int is cast to WingmanTypeEnum to look up the bordered icon. The value 0
            // means no wingman and is handled above.
            leftWingmanIcon.spriteName = HangarValue.WingmanIconWithBorderSpriteName[(WingmanTypeEnum)CacheGame.GetWingManLeftUserSelected()];
        }
    }

    void SetRightWingmanIcon()
    {
        // Event mode with an event panel always shows LightningBlade, whatever the stored
        // right-wingman choice.
        if(GameContext.modeGamePlay == GameContext.ModeGamePlay.Events && eventUI != null)
        {
            rightWingmanIcon.spriteName = HangarValue.WingmanIconWithBorderSpriteName[WingmanTypeEnum.LightningBlade];
        }
        else if (CacheGame.GetMaxLevel3Difficult() <= 5)
        {
            rightWingmanIcon.spriteName = SPRITE_LOCK;
        }
        else if (CacheGame.GetWingManRightUserSelected() == 0)
        {
            rightWingmanIcon.spriteName = SPRITE_WINGMAN_NOT_CHOSEN;
        }
        else
        {
            rightWingmanIcon.spriteName = HangarValue.WingmanIconWithBorderSpriteName[(WingmanTypeEnum)CacheGame.GetWingManRightUserSelected()];
        }
    }

	void SetWingIcon()
	{
		// Uses the same threshold as OnClickBtnWing. The wing animation is shown only when the
		// slot is unlocked and a wing is selected.
		if(CacheGame.GetMaxLevel3Difficult() <= 35)
		{
			btnWingBG.spriteName = SPRITE_LOCK;
			wingAnimations.gameObject.SetActive(false);
		}
		else if(CacheGame.GetWingUserSelected() == 0)
		{
			btnWingBG.spriteName = SPRITE_WING_NOT_CHOSEN;
			wingAnimations.gameObject.SetActive(false);
		}
		else
		{
			btnWingBG.spriteName = SPRITE_WING_CHOOSEN_BG;
			wingAnimations.gameObject.SetActive(true);
			WingTypeEnum wingTypeEnum = (WingTypeEnum)CacheGame.GetWingUserSelected();
			wingAnimations.PlayAnimations(wingTypeEnum, CacheGame.GetWingRank(wingTypeEnum));
		}
	}

	void CheckToShowExtraLevelUI()
	{
		if(extraLevelUI == null)
			return;
		if(GameContext.levelCampaignMode == GameContext.LevelCampaignMode.Extra 
			&& GameContext.modeGamePlay == GameContext.ModeGamePlay.Normal)
		{
			extraLevelUI.SetActive(true);
			// The required aircraft comes from ExtraLevelRequirementSheet for the current level.
			// Its name is wrapped in a yellow colour tag inside the localized message.
			int aircraftIndex = ExtraLevelRequirementSheet.Get(CacheGame.GetCurrentLevel()).aircraft_index;
			lHaveToUseExtra.text = ScriptLocalization.msg_extra_level_have_to_use.Replace("%{aircraft_name}", "[FFFF00FF]" +HangarValue.AircraftNames((AircraftTypeEnum)aircraftIndex) + "[-]");
		}
		else{
			extraLevelUI.SetActive(false);
		}
	}

    void CheckToShowEventUI()
    {
        if(eventUI == null)
            return;
        if(GameContext.modeGamePlay == GameContext.ModeGamePlay.Events)
        {
            eventUI.SetActive(true);
            // Reuses the extra-level message template, with the LightningBlade wingman name in
            // place of the aircraft name.
            lHaveToUseEvent.text = ScriptLocalization.msg_extra_level_have_to_use.Replace("%{aircraft_name}", "[FFFF00FF]" +HangarValue.WingmanNames(WingmanTypeEnum.LightningBlade) + "[-]");
        }
        else
        {
            eventUI.SetActive(false);
        }
    }

	/// <summary>
	/// Decides whether the wing slot shows an upgrade arrow. Evolution is checked first: below rank
	/// LV7, the next rank's gem_evolve and card_evolve are compared with total gems and with wing
	/// cards plus general wing cards. Example: the next rank needs 100 gems and 20 cards, and the
	/// player has 150 gems, 12 wing cards and 10 general cards, 22 in all, so the arrow shows.
	/// Otherwise, if the level is below the rank's max_level, the next level's cost is checked.
	/// </summary>
	void CheckToShowWingUpgradeArrow()
	{
		wingArrow.SetActive(false);
		WingTypeEnum wingTypeEnum = (WingTypeEnum)CacheGame.GetWingUserSelected();
		// A value of None or lower means no wing is selected, so the arrow stays hidden.
		if(wingTypeEnum <= WingTypeEnum.None) return;

		Rank rank = CacheGame.GetWingRank(wingTypeEnum);

		if(rank < Rank.LV7)
		{
			int gemCanEvolve = RankSheet.Get((int)rank + 1).gem_evolve;
			int cardCanEvolve = RankSheet.Get((int)rank + 1).card_evolve;
			int totalCards = ZaltebexCacheGame.GetWingCards(wingTypeEnum) + ZaltebexCacheGame.GetWingGeneralCards();

			if(CacheGame.GetTotalGem() >= gemCanEvolve && totalCards >= cardCanEvolve)
			{
				wingArrow.SetActive(true);
				return;
			}
		}

		int level = CacheGame.GetWingLevel(wingTypeEnum);
		// max_level is read for the current rank. An item already at that level shows an arrow
		// only if evolution is affordable.
		int maxLevel = RankSheet.Get((int)rank).max_level;

		if(level >= maxLevel)
			return;

		// Costs are indexed by the level being bought, level + 1.
		int gold = WingUpgradeCostSheet.Get(level + 1).gold;
		int gem = WingUpgradeCostSheet.Get(level + 1).gem;
		int energy = WingUpgradeCostSheet.Get(level + 1).energy;

		// Only one currency is compared: the first nonzero one of gold, gem and energy. If all
		// three are zero, no arrow appears.
		if(gold > 0)
		{
			if(CacheGame.GetTotalCoin() >= gold)
				wingArrow.SetActive(true);
		}
		else if(gem > 0)
		{
			if(CacheGame.GetTotalGem() >= gem)
				wingArrow.SetActive(true);
		}
		else
		{
			if(energy > 0)
			{
				if(CacheGame.GetTotalEnergy() >= energy)
				{
					wingArrow.SetActive(true);
				}
			}
		}
	}

    /// <summary>
    /// Uses the same evolve-then-upgrade check as the wing arrow, but with spaceship cards,
    /// AirCUpgradeCostSheet and no energy cost. It is skipped entirely in Extra mode, where the
    /// level fixes the aircraft.
    /// </summary>
    void CheckToShowAircraftUpgradeArrow()
    {
        aircraftArrow.SetActive(false);
		if(GameContext.levelCampaignMode == GameContext.LevelCampaignMode.Extra)
			return;

        AircraftTypeEnum aircraftTypeEnum = (AircraftTypeEnum)CacheGame.GetSpaceShipUserSelected();
        Rank rank = CacheGame.GetSpaceShipRank(aircraftTypeEnum);

        if(rank < Rank.LV7)
        {
            int gemCanEvolve = RankSheet.Get((int)rank + 1).gem_evolve;
            int cardCanEvolve = RankSheet.Get((int)rank + 1).card_evolve;
            int totalCards = ZaltebexCacheGame.GetSpaceShipCards(aircraftTypeEnum) + ZaltebexCacheGame.GetSpaceShipGeneralCards();

            if(CacheGame.GetTotalGem() >= gemCanEvolve && totalCards >= cardCanEvolve)
            {
                aircraftArrow.SetActive(true);
                return;
            }
        }

        int level = CacheGame.GetSpaceShipLevel(aircraftTypeEnum);
        int maxLevel = RankSheet.Get((int)rank).max_level;

        if(level >= maxLevel)
            return;

        int gold = AirCUpgradeCostSheet.Get(level + 1).gold;
        int gem = AirCUpgradeCostSheet.Get(level + 1).gem;

        // When gold is 0, the gem cost decides, even if it is 0 as well.
        if(gold > 0)
        {
            if(CacheGame.GetTotalCoin() >= gold)
                aircraftArrow.SetActive(true);
        }
        else
        {
            if(CacheGame.GetTotalGem() >= gem)
                aircraftArrow.SetActive(true);
        }
    }

    /// <summary>
    /// Same check for the left wingman, using wingman cards and WingMUpgradeCostSheet. The right
    /// wingman repeats this logic.
    /// </summary>
    void CheckToShowLeftWingmanUpgradeArrow()
    {
        leftWingmanArrow.SetActive(false);
        WingmanTypeEnum wingmanTypeEnum = (WingmanTypeEnum)CacheGame.GetWingManLeftUserSelected();
        if(wingmanTypeEnum <= WingmanTypeEnum.None) return;

        Rank rank = CacheGame.GetWingmanRank(wingmanTypeEnum);

        if(rank < Rank.LV7)
        {
            int gemCanEvolve = RankSheet.Get((int)rank + 1).gem_evolve;
            int cardCanEvolve = RankSheet.Get((int)rank + 1).card_evolve;
            int totalCards = ZaltebexCacheGame.GetWingmanCards(wingmanTypeEnum) + ZaltebexCacheGame.GetWingmanGeneralCards();

            if(CacheGame.GetTotalGem() >= gemCanEvolve && totalCards >= cardCanEvolve)
            {
                leftWingmanArrow.SetActive(true);
                return;
            }
        }

        int level = CacheGame.GetWingmanLevel(wingmanTypeEnum);
        int maxLevel = RankSheet.Get((int)rank).max_level;

        if(level >= maxLevel)
            return;

        int gold = WingMUpgradeCostSheet.Get(level + 1).gold;
        int gem = WingMUpgradeCostSheet.Get(level + 1).gem;

        if(gold > 0)
        {
            if(CacheGame.GetTotalCoin() >= gold)
                leftWingmanArrow.SetActive(true);
        }
        else
        {
            if(CacheGame.GetTotalGem() >= gem)
                leftWingmanArrow.SetActive(true);
        }

    }

    void CheckToShowRightWingmanUpgradeArrow()
    {
        rightWingmanArrow.SetActive(false);
        // In event mode the right slot is fixed to LightningBlade, so no arrow is evaluated. This
        // return happens whether or not an event panel exists.
        if(GameContext.modeGamePlay == GameContext.ModeGamePlay.Events)
        return;
        WingmanTypeEnum wingmanTypeEnum = (WingmanTypeEnum)CacheGame.GetWingManRightUserSelected();
        if(wingmanTypeEnum <= WingmanTypeEnum.None) return;

        Rank rank = CacheGame.GetWingmanRank(wingmanTypeEnum);

        if(rank < Rank.LV7)
        {
            int gemCanEvolve = RankSheet.Get((int)rank + 1).gem_evolve;
            int cardCanEvolve = RankSheet.Get((int)rank + 1).card_evolve;
            int totalCards = ZaltebexCacheGame.GetWingmanCards(wingmanTypeEnum) + ZaltebexCacheGame.GetWingmanGeneralCards();

            if(CacheGame.GetTotalGem() >= gemCanEvolve && totalCards >= cardCanEvolve)
            {
                rightWingmanArrow.SetActive(true);
                return;
            }
        }

        int level = CacheGame.GetWingmanLevel(wingmanTypeEnum);
        int maxLevel = RankSheet.Get((int)rank).max_level;

        if(level >= maxLevel)
            return;

        int gold = WingMUpgradeCostSheet.Get(level + 1).gold;
        int gem = WingMUpgradeCostSheet.Get(level + 1).gem;

        if(gold > 0)
        {
            if(CacheGame.GetTotalCoin() >= gold)
                rightWingmanArrow.SetActive(true);
        }
        else
        {
            if(CacheGame.GetTotalGem() >= gem)
                rightWingmanArrow.SetActive(true);
        }
    }

    /// <summary>
    /// LoadUI runs before activation so the panel appears with current data.
    /// </summary>
    public void ShowPanel()
    {
        LoadUI();
        gameObject.SetActive(true);
    }
}
