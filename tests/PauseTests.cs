/*
 * Checks MainButton.PauseButtonClick in Level1. A campaign pause opens the popup with Restart and
 * sets timeScale to 0, and a finished game ignores the click. In PvP the click is ignored until
 * the StartGamePVP message arrives; after that, the popup shows without Restart and time keeps
 * running at 1.
 */
using com.ootii.Messages;
using UnityEngine;
using Xunit;

public class PauseTests : BattleTest
{
    [Fact]
    public void CampaignPauseOpensThePopupAndStopsTime()
    {
        Open("Level1");

        Object.FindObjectOfType<MainButton>().PauseButtonClick();

        Assert.True(MainScene.Instance.popupPause.activeSelf);
        Assert.True(SceneObjects.Find("BtnRestart").activeSelf);
        Assert.True(MainScene.Instance.gameStopping);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CampaignPauseDoesNothingOnceTheGameIsFinished()
    {
        Open("Level1");
        MainScene.Instance.gameFinished = true;

        Object.FindObjectOfType<MainButton>().PauseButtonClick();

        Assert.False(MainScene.Instance.popupPause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PvpPauseWaitsForTheMatchToStartAndKeepsTimeRunning()
    {
        GameContext.modeGamePlay = GameContext.ModeGamePlay.pvp;
        Open("Level1");
        MainButton button = Object.FindObjectOfType<MainButton>();

        button.PauseButtonClick();
        Assert.False(MainScene.Instance.popupPause.activeSelf);

        MessageDispatcher.SendMessage(EventName.PVP.StartGamePVP.ToString());
        button.PauseButtonClick();

        Assert.True(MainScene.Instance.popupPause.activeSelf);
        Assert.False(SceneObjects.Find("BtnRestart").activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
