/*
 * Pauses the game from the main pause button, with different rules for online modes. In PvP,
 * Tournament and PVP2vs2 the button only opens the pause popup, and only after a PvP start message
 * has set CachePvp.canPause, which OnEnable clears before subscribing. Other modes open the popup
 * and also stop time by setting Time.timeScale to 0 and setting gameStopping.
 */
using UnityEngine;
using ZenveZa;
using com.ootii.Messages;

/// <summary>
/// Khai báo object và action của main button
/// </summary>
public class MainButton : MonoBehaviour
{
    public tk2dButton pauseButton;
    #region PVP2vs2

    /// <summary>
    /// canPause is reset on every enable, so PvP pausing stays blocked until a start message
    /// arrives after this object becomes active.
    /// </summary>
    private void OnEnable()
    {
        CachePvp.canPause = false;
        MessageDispatcher.AddListener(EventName.PVP.StartGamePVP.ToString(), OnStartGamePVP, true);
        MessageDispatcher.AddListener(EventName.PVP.StartGamePVP2v2.ToString(), OnStartGamePVP, true);
    }

    private void OnDisable()
    {
        // Removes the same two listeners, so a disabled button no longer changes canPause.
        MessageDispatcher.RemoveListener(EventName.PVP.StartGamePVP.ToString(), OnStartGamePVP, true);
        MessageDispatcher.RemoveListener(EventName.PVP.StartGamePVP2v2.ToString(), OnStartGamePVP, true);
    }

    private void OnStartGamePVP(IMessage message)
    {
        CachePvp.canPause = true;
    }
    #endregion
    void Start()
    {
        pauseButton.ButtonDownEvent += PauseButtonClickTK2D;
    }

    public void PauseButtonClickTK2D(tk2dButton button_)
    {
    }

    public void PauseButtonClick()
    {
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp 
            || GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament
            || GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            // Requiring timeScale to be exactly 1 stops the popup from opening while time is
            // slowed or already stopped. Time itself is not stopped in these modes.
            if (!MainScene.Instance.activeSkillIsPlaying && Time.timeScale == 1f && CachePvp.canPause)
            {
                TCore.SoundManager.PlayShowPopup();
                MainScene.Instance.popupPause.SetActive(true);
                MainScene.Instance.popupPause.GetComponent<PopupSetting>().Change_When_OpenPopup();
            }
        }
        else
        {
            // The popup is not offered once the game is finished, while the player aircraft is
            // stopped, or while an active skill is playing.
            if (!MainScene.Instance.gameFinished && !AllPlayerManager.Instance.playerCampaign.Aircraft.aircraftIsStopMove && !MainScene.Instance.activeSkillIsPlaying)
            {
                TCore.SoundManager.PlayShowPopup();

                MainScene.Instance.popupPause.SetActive(true);
                MainScene.Instance.popupPause.GetComponent<PopupSetting>().Change_When_OpenPopup();

                MainScene.Instance.gameStopping = true;
                Time.timeScale = 0;

                Debug.Log("<color=#ff33cc>Change timeScale = " + Time.timeScale + "</color>");
            }
        }
    }

    public void ButtonInitPlayerTest()
    {
        AllPlayerManager.Instance.playerCampaign.InitAircraftBackup(AircraftTypeEnum.TwilightX);
    }



}
