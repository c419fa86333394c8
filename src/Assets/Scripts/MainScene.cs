using UnityEngine;
using ZenveZa;

public class MainScene : Singleton<MainScene>
{
    public SkillController skillControllerScript;
    public GameObject popupPause;

    [HideInInspector] public bool gameFinished;
    [HideInInspector] public bool gameStopping;
    [HideInInspector] public bool activeSkillIsPlaying;
}
