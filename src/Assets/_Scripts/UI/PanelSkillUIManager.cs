/*
 * Fills a six-slot skill panel, ranks C through SSS, for one aircraft, wingman or wing, and opens
 * a detail popup when a slot is clicked. One of the three LoadSkills overloads must run first. It
 * stores which kind of item and which id is shown, sets each rank sprite from that item's sheet
 * row, and masks the slots above the cached rank. The six OnClickBtnSkill handlers read the stored
 * kind and id to fill the popup's name and description. Called before any load, they fall back to
 * ShowType.Aircraft and the enum's zero value. ClosePopup and OnDisable both hide the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSkillUIManager : MonoBehaviour
{
    /// <summary>
    /// Chooses which sheet and which SkillInfoDescription lookup the click handlers use. Only the
    /// LoadSkills overloads set it.
    /// </summary>
    private enum ShowType
    {
        Aircraft,
        Wing,
        Wingman,
    }

    /// <summary>
    /// Each of these sprites gets the name "Skill" followed by that rank's skill value from the
    /// loaded sheet row.
    /// </summary>
    [SerializeField] private UISprite sRankC;
    [SerializeField] private UISprite sRankB;
    [SerializeField] private UISprite sRankA;
    [SerializeField] private UISprite sRankS;
    [SerializeField] private UISprite sRankSS;
    [SerializeField] private UISprite sRankSSS;

    /// <summary>
    /// Popup parts that every click handler rewrites before making panelSkillInfo visible.
    /// </summary>
    [SerializeField] private GameObject panelSkillInfo;
    [SerializeField] private UISprite sActiveIcon;
    [SerializeField] private GameObject circleAround;
    [SerializeField] private UILabel lSkillName;
    [SerializeField] private UILabel lRankInfo;
    [SerializeField] private UILabel lDes;

    /// <summary>
    /// The click handlers use skillSprites by fixed index, from C at 0 up to SSS at 5. A skillMasks
    /// entry at index i is shown only when i is at least the cached rank and below 6.
    /// </summary>
    [SerializeField] private UISprite[] skillSprites;
    [SerializeField] private UISprite[] skillMasks;

    /// <summary>
    /// These hold the last id loaded for each kind. Only the one matching showType is read. The
    /// other two keep values from earlier loads.
    /// </summary>
    private AircraftTypeEnum aircraftType;
    private WingTypeEnum wingType;
    private WingmanTypeEnum wingmanType;
    private ShowType showType;

    /// <summary>
    /// The cached rank is cast to int and compared with mask indexes. For example, a cast value of
    /// 2 hides masks 0 and 1 and shows masks 2 to 5.
    /// </summary>
    public void LoadSkills(AircraftTypeEnum aircraftType)
    {
        this.aircraftType = aircraftType;
        int id = (int)aircraftType;

        showType = ShowType.Aircraft;

        // AircraftSheet.Get is called again for each rank with the same id, so all six names come
        // from one row.
        sRankC.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_c;
        sRankB.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_b;
        sRankA.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_a;
        sRankS.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_s;
        sRankSS.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_ss;
        sRankSSS.spriteName = "Skill" + AircraftSheet.Get(id).skill_rank_sss;

        int rank = (int)CacheGame.GetSpaceShipRank(aircraftType);

        for (int i = 0; i < skillMasks.Length; i++)
        {
            // The i < 6 bound keeps any mask at index 6 or above hidden, whatever the rank.
            skillMasks[i].gameObject.SetActive(i >= rank && i < 6);
        }
    }

    /// <summary>
    /// Works like the aircraft overload but reads WingmanSheet and the cached wingman rank.
    /// </summary>
    public void LoadSkills(WingmanTypeEnum wingmanType)
    {
        this.wingmanType = wingmanType;
        int id = (int)wingmanType;

        showType = ShowType.Wingman;

        sRankC.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_c;
        sRankB.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_b;
        sRankA.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_a;
        sRankS.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_s;
        sRankSS.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_ss;
        sRankSSS.spriteName = "Skill" + WingmanSheet.Get(id).skill_rank_sss;

        // If the cast rank is 0, all of the first six masks are shown. A rank of 6 or more hides
        // every mask.
        int rank = (int)CacheGame.GetWingmanRank(wingmanType);

        for (int i = 0; i < skillMasks.Length; i++)
        {
            skillMasks[i].gameObject.SetActive(i >= rank && i < 6);
        }
    }

    /// <summary>
    /// Works like the other overloads but reads WingSheet and the cached wing rank. It also updates
    /// a caller-supplied sprite.
    /// </summary>
    public void LoadSkills(WingTypeEnum wingType, UISprite sUpgradeIcon)
    {
        this.wingType = wingType;
        int id = (int)wingType;

        showType = ShowType.Wing;

        sRankC.spriteName = "Skill" + WingSheet.Get(id).skill_rank_c;
        sRankB.spriteName = "Skill" + WingSheet.Get(id).skill_rank_b;
        sRankA.spriteName = "Skill" + WingSheet.Get(id).skill_rank_a;
        sRankS.spriteName = "Skill" + WingSheet.Get(id).skill_rank_s;
        sRankSS.spriteName = "Skill" + WingSheet.Get(id).skill_rank_ss;
        sRankSSS.spriteName = "Skill" + WingSheet.Get(id).skill_rank_sss;

        int rank = (int)CacheGame.GetWingRank(wingType);

        for (int i = 0; i < skillMasks.Length; i++)
        {
            skillMasks[i].gameObject.SetActive(i >= rank && i < 6);
        }

        // This runs after the C sprite name is assigned, so sUpgradeIcon copies the name just
        // built from skill_rank_c.
        sUpgradeIcon.spriteName = sRankC.spriteName;
    }

    /// <summary>
    /// Shows slot 0 (rank C). It moves the highlight icon onto that slot, copies its sprite, and
    /// fills the texts for whichever kind was last loaded.
    /// </summary>
    public void OnClickBtnSkillC()
    {
        sActiveIcon.transform.position = skillSprites[0].transform.position;
        sActiveIcon.spriteName = skillSprites[0].spriteName;
        // Only x is taken from the active icon and the circle keeps its own y, so the circle
        // slides sideways under the selected slot.
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_c;
        // The final else covers ShowType.Wing, because the enum has only three members.
        if (showType == ShowType.Aircraft)
        {
            // The skill value from the sheet is passed to HangarValue.SkillNames, so the popup
            // name and the slot sprite come from the same field.
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_c);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.C);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_c);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.C);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_c);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.C);
        }

        // The popup is activated only after all labels are filled, so it never shows text from a
        // previous slot.
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Same steps as the C handler, using slot index 1, the rank_b fields and Rank.B.
    /// </summary>
    public void OnClickBtnSkillB()
    {
        sActiveIcon.transform.position = skillSprites[1].transform.position;
        sActiveIcon.spriteName = skillSprites[1].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_b;
        if (showType == ShowType.Aircraft)
        {
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_b);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.B);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_b);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.B);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_b);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.B);
        }
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Same steps as the C handler, using slot index 2, the rank_a fields and Rank.A.
    /// </summary>
    public void OnClickBtnSkillA()
    {
        sActiveIcon.transform.position = skillSprites[2].transform.position;
        sActiveIcon.spriteName = skillSprites[2].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_a;
        if (showType == ShowType.Aircraft)
        {
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_a);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.A);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_a);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.A);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_a);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.A);
        }
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Same steps as the C handler, using slot index 3, the rank_s fields and Rank.S.
    /// </summary>
    public void OnClickBtnSkillS()
    {
        sActiveIcon.transform.position = skillSprites[3].transform.position;
        sActiveIcon.spriteName = skillSprites[3].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_s;
        if (showType == ShowType.Aircraft)
        {
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_s);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.S);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_s);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.S);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_s);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.S);
        }
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Same steps as the C handler, using slot index 4, the rank_ss fields and Rank.SS.
    /// </summary>
    public void OnClickBtnSkillSS()
    {
        sActiveIcon.transform.position = skillSprites[4].transform.position;
        sActiveIcon.spriteName = skillSprites[4].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_ss;
        if (showType == ShowType.Aircraft)
        {
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_ss);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.SS);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_ss);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.SS);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_ss);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.SS);
        }
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Same steps as the C handler, using slot index 5, the rank_sss fields and Rank.SSS.
    /// skillSprites needs at least six entries.
    /// </summary>
    public void OnClickBtnSkillSSS()
    {
        sActiveIcon.transform.position = skillSprites[5].transform.position;
        sActiveIcon.spriteName = skillSprites[5].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        this.lRankInfo.text = I2.Loc.ScriptLocalization.rank_sss;
        if (showType == ShowType.Aircraft)
        {
            this.lSkillName.text = HangarValue.SkillNames(AircraftSheet.Get((int)aircraftType).skill_rank_sss);
            this.lDes.text = SkillInfoDescription.GetAircraftSkillDes(aircraftType, Rank.SSS);
        }
        else if (showType == ShowType.Wingman)
        {
            this.lSkillName.text = HangarValue.SkillNames(WingmanSheet.Get((int)wingmanType).skill_rank_sss);
            this.lDes.text = SkillInfoDescription.GetWingmanSkillDes(wingmanType, Rank.SSS);
        }
        else
        {
            this.lSkillName.text = HangarValue.SkillNames(WingSheet.Get((int)wingType).skill_rank_sss);
            this.lDes.text = SkillInfoDescription.GetWingSkillDes(wingType, Rank.SSS);
        }
        panelSkillInfo.SetActive(true);
    }

    /// <summary>
    /// Hides the popup only. The stored kind, id and slot sprites stay as they are, so another
    /// click shows the same item again.
    /// </summary>
    public void ClosePopup()
    {
        panelSkillInfo.SetActive(false);
    }

    /// <summary>
    /// Hides the popup whenever this component is disabled, so it is not left open when the panel
    /// is shown again.
    /// </summary>
    private void OnDisable()
    {
        panelSkillInfo.SetActive(false);
    }
}
