/*
 * Drives an event popup with two panels, an accumulated panel and a leaderboard panel, and the tab
 * buttons show one while hiding the other. Each button plays the click sound first, then either
 * swaps the panels locally or asks the PopupManagerDortalor singleton to hide this popup or to
 * open the level-select or buy-item popup.
 */
using UnityEngine;
using ZenveZa;

public class PopupAccumulated : MonoBehaviour {

    [SerializeField]
    private GameObject panelLeaderboard;
    [SerializeField]
    private GameObject paneAccumulated;

    /// <summary>
    /// Reopening the popup always lands on the accumulated panel, whichever panel was showing when
    /// it was last closed.
    /// </summary>
    void OnEnable()
    {
        paneAccumulated.SetActive(true);
        panelLeaderboard.SetActive(false);
    }

    public void OnClickBtnBack()
    {
        TCore.SoundManager.PlayClickButton();
        Singleton<PopupManagerDortalor>.Instance.HideEventPopup();
    }

    public void OnClickBtnAccumulated()
    {
        TCore.SoundManager.PlayClickButton();
        paneAccumulated.SetActive(true);
        panelLeaderboard.SetActive(false);
    }

    public void OnClickBtnLeaderboard()
    {
        TCore.SoundManager.PlayClickButton();
        paneAccumulated.SetActive(false);
        panelLeaderboard.SetActive(true);
    }

    public void OnClickBtnPlay()
    {
        TCore.SoundManager.PlayClickButton();
        Singleton<PopupManagerDortalor>.Instance.ShowSelectLevelPopup();
    }

    public void OnClickBtnAdd()
    {
        TCore.SoundManager.PlayClickButton();
        Singleton<PopupManagerDortalor>.Instance.ShowBuyEventItemPopup();
    }
}
