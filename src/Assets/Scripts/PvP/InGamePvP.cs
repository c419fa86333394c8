/*
 * Displays the 2v2 match HUD, namely time left, both scores and the teammate's life. Skill and
 * power-up requests are forwarded as MessageDispatcher messages with no delay. DestroyRoom marks
 * the room destroyed in CachePvp and ends the game through MainScene.
 */
using com.ootii.Messages;
using UnityEngine;
using ZenveZa;

public class InGamePvP : MonoBehaviour
{
    static InGamePvP instance;
    public static InGamePvP Instance { get { return instance; } }

    [SerializeField] private UILabel lTimeRemaining;
    [SerializeField] private UILabel lOpponentScore;
    [SerializeField] private UILabel lTeamScore;
    [SerializeField] private UILabel lTeammateLife;

    void Awake()
    {
        instance = this;
    }

    public void SetTimeRemaining(int amount)
    {
        lTimeRemaining.text = amount.ToString();
    }

    public void DestroyRoom()
    {
        CachePvp.isRoomDestroyed = true;
        Singleton<MainScene>.Instance.gameFinished = true;
    }

    public void ChangeOpponentScore(int score, int scoreBonus, int datas, string code)
    {
        // Shows the sum of score and bonus, so 120 and 30 display 150; datas and code are not
        // used.
        lOpponentScore.text = (score + scoreBonus).ToString();
    }

    public void PlayerDie(string code, int currentHP)
    {
        // Only updates the label when the code matches the stored teammate code, compared as text.
        if (code == CachePvp.MyTeammateCode.ToString())
        {
            lTeammateLife.text = currentHP.ToString();
        }
    }

    public void ActiveSkill(int type)
    {
        MessageDispatcher.SendMessage(this, EventName.UDP.ActiveSkill2v2.ToString(), type, 0f);
    }

    public void AddPowerUp(int amount)
    {
        MessageDispatcher.SendMessage(this, EventName.UDP.AddPowerUp.ToString(), amount, 0f);
    }

    public void UpdateScore(int id, int totalScore)
    {
        lTeamScore.text = totalScore.ToString();
    }
}
