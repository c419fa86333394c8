/*
 * Reshapes the summer boss shield each time a core is destroyed, based on how many cores are still
 * active. With none left, the boss time is reset and smoke plays before the boss speeds up and
 * leaves the map. With one left, its shield drops; with two, the shield alternates between them.
 * With three, one core picked at random is exposed and the others are shielded. It also switches
 * the smoke particle group on and off.
 */
using System.Collections.Generic;
using ZenveZa;
using UnityEngine;

public class BossEventSummerSheildController : MonoBehaviour
{
	public BossEventSummerShieldCore[] shieldCore;

	public BossEventSummerAction bossAction;

	public ParticleSystem[] particleSmoke;

	private int count;

	private List<BossEventSummerShieldCore> listShieldCore = new List<BossEventSummerShieldCore>();

	public void ChangeShieldStep1()
	{
		int num = 0;
		for (int i = 0; i < shieldCore.Length; i++)
		{
			if (shieldCore[i].gameObject.activeInHierarchy)
			{
				num++;
			}
		}
		switch (num)
		{
		case 0:
			bossAction.time = 0;
			ShowParticle();
			bossAction.ChangeSpeed();
			bossAction.GoOutMap();
			break;
		case 1:
		{
			BossEventSummerShieldCore[] array2 = shieldCore;
			foreach (BossEventSummerShieldCore bossEventSummerShieldCore2 in array2)
			{
				if (bossEventSummerShieldCore2.gameObject.activeInHierarchy)
				{
					bossEventSummerShieldCore2.HideShield();
				}
			}
			break;
		}
		case 2:
		{
			// count rises on every two-core call, so count % 2 alternates the shielded core: count
			// 1 shields listShieldCore[1], count 2 shields listShieldCore[0].
			count++;
			listShieldCore.Clear();
			BossEventSummerShieldCore[] array2 = shieldCore;
			foreach (BossEventSummerShieldCore bossEventSummerShieldCore in array2)
			{
				if (bossEventSummerShieldCore.gameObject.activeInHierarchy)
				{
					bossEventSummerShieldCore.HideShield();
					listShieldCore.Add(bossEventSummerShieldCore);
				}
			}
			listShieldCore[count % 2].ActiveShield();
			break;
		}
		case 3:
		{
			// The int overload of Range excludes its upper bound, so num2 is 0, 1 or 2 and that
			// index is the one left unshielded.
			int num2 = UnityEngine.Random.Range(0, 3);
			for (int j = 0; j < shieldCore.Length; j++)
			{
				if (j == num2)
				{
					shieldCore[j].HideShield();
				}
				else
				{
					shieldCore[j].ActiveShield();
				}
			}
			break;
		}
		}
	}

	public void ShowParticle()
	{
		for (int i = 0; i < particleSmoke.Length; i++)
		{
			particleSmoke[i].gameObject.SetActive(value: true);
			particleSmoke[i].Play();
		}
	}

	public void HideParticle()
	{
		for (int i = 0; i < particleSmoke.Length; i++)
		{
			particleSmoke[i].Stop();
			particleSmoke[i].gameObject.SetActive(value: false);
		}
	}
}
