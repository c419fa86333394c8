/*
 * Picks one of eleven localized loading tips at random each time the component is enabled and
 * writes it into the assigned label, so each showing of the loading screen can display a different
 * tip.
 */
using I2.Loc;
using TCore;
using UnityEngine;

public class LoadingSceneTooltip : MonoBehaviour
{
	[SerializeField]
	private UILabel lToolTip;

	private void OnEnable()
	{
		// The integer overload of Random.Range excludes its upper bound, so the roll is 1 to 11
		// and the default branch only ever handles 11.
		switch (UnityEngine.Random.Range(1, 12))
		{
		case 1:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_1;
			break;
		case 2:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_2;
			break;
		case 3:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_3;
			break;
		case 4:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_4;
			break;
		case 5:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_5;
			break;
		case 6:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_6;
			break;
		case 7:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_7;
			break;
		case 8:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_8;
			break;
		case 9:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_9;
			break;
		case 10:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_10;
			break;
		default:
			lToolTip.text = ScriptLocalization.tooltip_loading_scene_11;
			break;
		}
	}
}
