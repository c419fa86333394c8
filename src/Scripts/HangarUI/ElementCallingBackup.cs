/*
 * Fills one entry in a backup-aircraft list: icon, rank badge, level, lock state, and a daily
 * counter that allows one use. Clicking an entry that is unlocked and still has a use marks it
 * selected. It then broadcasts its aircraft type through MessageDispatcher under
 * "OnCallingBackup".
 */
using UnityEngine;
using com.ootii.Messages;

public class ElementCallingBackup : MonoBehaviour
{
    [SerializeField]
    UILabel lRemainTimes;

    [SerializeField]
    UISprite sIcon, sRank, sBG;

    [SerializeField]
    GameObject sLock;

    [SerializeField]
    UILabel lLevel;

    [SerializeField]
    GameObject sSelected, sBGMask;

    /// <summary>
    /// Uses left today, computed in CreateItem. OnClickAircraft relies on it, so CreateItem must
    /// run first.
    /// </summary>
    int remainTimes;

    public AircraftTypeEnum AircraftType { get; private set; }

    public void CreateItem(AircraftTypeEnum aircraftType)
    {
        AircraftType = aircraftType;
        Rank rank = CacheGame.GetSpaceShipRank(aircraftType);
        sBG.spriteName = "hangar_item_BG";
        sLock.SetActive(false);
        sSelected.SetActive(false);
        lRemainTimes.gameObject.SetActive(true);
        sBGMask.SetActive(false);
        // With one use per day, 0 used gives 1 and a white "1/1". One use gives 0 and a red "0/1",
        // plus the off background and the mask.
        remainTimes = 1 - ZaltebexCacheGame.GetAircraftUsedTimePerDay(aircraftType);
        if(remainTimes > 0)
        {
            lRemainTimes.text = "[FFFFFFFF]" + remainTimes + "[-]" + "/" + 1;
            sBGMask.SetActive(false);
        }
        else
        {
            lRemainTimes.text = "[FF0000FF]" + remainTimes + "[-]" + "/" + 1;
            sBG.spriteName = "hangar_item_BG_off";
            sBGMask.SetActive(true);
        }

        sIcon.spriteName = HangarValue.AircraftIconSpriteName(aircraftType, rank);
        // MakePixelPerfect resizes the sprite to its native size. The saved local scale is
        // restored afterwards, so the icon keeps its layout scale.
        Vector3 temp = sIcon.transform.localScale;
        sIcon.MakePixelPerfect();
        sIcon.transform.localScale = temp;

        sRank.spriteName = HangarValue.RankSpriteName[rank];
        sRank.MakePixelPerfect();


        // Runs after the usage branch, so a locked aircraft shows the off background and the lock
        // and hides the counter, whatever its usage.
        if(CacheGame.GetSpaceShipIsUnlocked((int)aircraftType) != 1)
        {
            sBG.spriteName = "hangar_item_BG_off";
            sLock.SetActive(true);
            lRemainTimes.gameObject.SetActive(false);
        }

        lLevel.text = CacheGame.GetSpaceShipLevel(aircraftType).ToString();
    }

    public void SetAsSelected()
    {
		sSelected.SetActive(true);
		// Sent with a delay of 0f, and listeners receive AircraftType as the message data.
		MessageDispatcher.SendMessage(this, "OnCallingBackup", AircraftType, 0f);
    }

    public void SetAsDeselected()
    {
        sSelected.SetActive(false);
    }


    public void OnClickAircraft()
    {
        // An entry that is already selected ignores clicks, so the message is not sent twice.
        if(sSelected.activeInHierarchy)
            return;

        if(CacheGame.GetSpaceShipIsUnlocked((int)AircraftType) == 0)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_unlock_aircraft_first, false, 1.5f, 0.1f);
        }
        else if(remainTimes <= 0)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.msg_use_another_aircraft, false, 1.5f, 0.1f);
        }
        else
        {
            SetAsSelected();
        }
    }

}
