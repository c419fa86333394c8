/*
 * Holds a wheel slot's type and number, shown through an icon and a number label; the type also
 * becomes the GameObject's name.
 */
using DorleNoGame.Tools;
using UnityEngine;

public class LuckyWheelElement : MonoBehaviour
{
	[SerializeField]
	private UISprite spriteIcon;

	[SerializeField]
	private UILabel labelNumber;

	[SerializeField]
	private string type;

	[SerializeField]
	private int number;

	public string ElementType => type;

	public int ElementNumber => System.Convert.ToInt32(number);

	public void SetSprite(string name)
	{
		spriteIcon.spriteName = name;
	}

	public void SetNumber(int number)
	{
		this.number = number;
		// A negative number hides the label instead of showing a value.
		if (number < 0)
		{
			labelNumber.gameObject.SetActive(value: false);
		}
		else
		{
			labelNumber.text = GameContext.FormatNumber(number);
		}
	}

	public void SetType(string type)
	{
		this.type = type;
		base.gameObject.name = type;
	}
}
