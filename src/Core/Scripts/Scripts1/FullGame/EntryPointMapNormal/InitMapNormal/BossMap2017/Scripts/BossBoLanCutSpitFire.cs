/*
 * Plays the boss's fire-spitting attack through animator triggers and particle effects. Start
 * spawns effectSpitFire from its prefab at the scene's bottom anchor and hides it. Step 1 sets the
 * first trigger, and 0.2 s later step 2 plays effectTu for 2.5 s, then starts the gun if the
 * object is active. Step 3 goes to idle and, 2.3 s later, shows the bottom fire effect for 5 s.
 */
using ZenveZa;
using UnityEngine;

public class BossBoLanCutSpitFire : MonoBehaviour
{
	public ParticleSystem effectSpitFirePrefab, effectTu, effectSpitFire;
	private Animator anim;
	public UbhShotCtrl gun;

	private void Start()
	{
		anim = GetComponent<Animator>();
		effectSpitFire = Instantiate(effectSpitFirePrefab,Singleton<MainScene>.Instance.posAnchorBottom.position, Quaternion.identity) ;
		effectSpitFire.gameObject.SetActive(false);
	}

	public void SpitFireStep1()
	{
		anim.SetTrigger("isAttack1");
		this.Delay(0.2f, () => SpitFireStep2());
	}

	public void SpitFireStep2()
	{
		anim.SetTrigger("isAttack2");
		effectTu.Play();
		this.Delay(2.5f, () =>
		{
			effectTu.Stop();

			if (gameObject.activeInHierarchy)
			{
				if (gun != null)
					gun.StartShotRoutine();
			}
		});
	}

	public void SpitFireStep3()
	{
		anim.SetTrigger("isAttack3");
		Change_Atk_To_Idle();
		
	}

	public void Change_Atk_To_Idle()
	{
		anim.SetTrigger("isIdle");
		this.Delay(2.3f, () =>
		{
			effectSpitFire.gameObject.SetActive(true);
			effectSpitFire.Play();
			EndSeaFire(5f);
		});
	}

	public void EndSeaFire(float time)
	{
		this.Delay(time, () =>
		{
			effectSpitFire.Stop();

			effectSpitFire.gameObject.SetActive(false);

		});
	}
}
