/*
 * One selectable row in a friend list: SetData fills the row and shows it, and OnClick stores its
 * player as CachePvp.Opponent and turns on the selection marker.
 */
using Mp.Pvp;
using UnityEngine;

public class ItemFriend2v2 : MonoBehaviour
{
    [SerializeField]
    private UILabel lCode;
    [SerializeField]
    private GameObject selected;

    private Player player;

    public void SetData(Player player)
    {
        this.player = player;
        lCode.text = player.code;
        selected.SetActive(false);
        gameObject.SetActive(true);
    }

    public void OnClick()
    {
        CachePvp.Opponent = player;
        selected.SetActive(true);
    }
}
