/*
 * Shows the player's life count as text in one label.
 */
using UnityEngine;
using ZenveZa;

public class PanelUITop : Singleton<PanelUITop>
{
    [SerializeField] private UILabel lLife;

    public void SetTextLife(int life)
    {
        lLife.text = life.ToString();
    }
}
