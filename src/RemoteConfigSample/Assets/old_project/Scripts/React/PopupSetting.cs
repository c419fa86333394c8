/*
 * Shows the restart button when the settings popup opens, except in pvp, Tournament and PVP2vs2
 * modes. It must be called on each opening so the button follows the current mode.
 */
using UnityEngine;

public class PopupSetting : MonoBehaviour
{
    [SerializeField] private GameObject btnRestart;

    public void Change_When_OpenPopup()
    {
        btnRestart.SetActive(GameContext.modeGamePlay != GameContext.ModeGamePlay.pvp
            && GameContext.modeGamePlay != GameContext.ModeGamePlay.Tournament
            && GameContext.modeGamePlay != GameContext.ModeGamePlay.PVP2vs2);
    }
}
