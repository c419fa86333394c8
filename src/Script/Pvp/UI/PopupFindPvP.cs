using UnityEngine;

public class PopupFindPvP : MonoBehaviour
{
    public void StopLoadingGameScene(string roomId)
    {
        Debug.Log("Stop loading the game scene of room " + roomId);
        gameObject.SetActive(false);
    }
}
