/*
 * Sets the skill count label, and shows the wing skill button only when the campaign player has a
 * wing.
 */
using UnityEngine;

public class SkillController : MonoBehaviour
{
    [SerializeField] private UILabel lSkillNumber;
    [SerializeField] private GameObject btnWingSkill;

    public void InitButtonSkill()
    {
        lSkillNumber.text = AllPlayerManager.Instance.playerCampaign.Aircraft.usingSkillNumber.ToString();
    }

    public void InitButtonWingSkill()
    {
        btnWingSkill.SetActive(AllPlayerManager.Instance.playerCampaign.Wing != null);
    }
}
