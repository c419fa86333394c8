/*
 * While enabled, listens for the StartGamePVP message, then switches the game to PvP mode and
 * loads the PvP level scene.
 */
using com.ootii.Messages;
using UnityEngine;

public class PopupFindPvP : MonoBehaviour
{
    void OnEnable()
    {
        MessageDispatcher.AddListener(EventName.PVP.StartGamePVP.ToString(), OnStartGamePVP, true);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(EventName.PVP.StartGamePVP.ToString(), OnStartGamePVP, true);
    }

    void OnStartGamePVP(IMessage message)
    {
        GameContext.modeGamePlay = GameContext.ModeGamePlay.pvp;
        LoadingSceneManager.Instance.LoadSceneMainUI(GameData.LEVEL_PVP);
    }

    public void StopLoadingGameScene(string roomId)
    {
        Debug.Log("Stop loading the game scene of room " + roomId);
        // Stops every coroutine on LoadingSceneManager; deactivating this object then triggers
        // OnDisable, which removes the listener.
        LoadingSceneManager.Instance.StopAllCoroutines();
        gameObject.SetActive(false);
    }
}
