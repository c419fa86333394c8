/*
 * Scene-wide holder of UI references, the camera, screen anchors and game-state flags that other
 * scripts reach through Singleton<MainScene>.Instance; PlayerController and InGamePvP, for
 * example, set gameFinished.
 */
using UnityEngine;
using ZenveZa;

public class MainScene : Singleton<MainScene>
{
    public SkillController skillControllerScript;
    public GameObject popupPause;
    public Camera cameraTk2d;
    public Transform posAnchorTopLeft;
    public Transform posAnchorBottomRight;
    public Transform posAnchorTop;
    public Transform posAnchorBottom;

    [HideInInspector] public bool gameFinished;
    [HideInInspector] public bool gameStopping;
    [HideInInspector] public bool activeSkillIsPlaying;
    [HideInInspector] public bool bossDead;
}
