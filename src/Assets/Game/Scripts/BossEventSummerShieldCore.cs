/*
 * Runs one destructible core of the summer boss shield, whose hit points are refilled every time
 * it is enabled. ActiveShield shows the shield sprite and turns the collider off so the core
 * cannot be hit, and HideShield does the reverse. Bullet or laser damage is subtracted until the
 * core drops items, plays a death effect, deactivates and asks the shield controller to rearrange
 * the surviving cores.
 */
using PathologicalGames;
using SgkUbhObjectPool;
using ZenveZa;
using Sirenix.OdinInspector;
using UnityEngine;

public class BossEventSummerShieldCore : EnemyCollisionBase
{
	public int hpShieldCore;

	[DisplayAsString]
	public int curHpShieldCore;

	public CircleCollider2D collider;

	private Quaternion offsetEffect;

	public EnemyHPbar enemyHpBarIns;

	public SpriteRenderer shield;

	public bool isShieldCoreDie;

	private EnemyDropItem enemyDropItem;

	private Animator anim;

	public BossEventSummerSheildController bossEventSummerSheildController;

	private void Start()
	{
		anim = GetComponent<Animator>();
		enemyDropItem = GetComponent<EnemyDropItem>();
		collider = GetComponent<CircleCollider2D>();
	}

	private void OnEnable()
	{
		ResetData();
	}

	public void ResetData()
	{
		curHpShieldCore = hpShieldCore;
	}

	public void ActiveShield()
	{
		shield.gameObject.SetActive(value: true);
		if (collider != null)
		{
			collider.enabled = false;
		}
	}

	public void HideShield()
	{
		shield.gameObject.SetActive(value: false);
		if (collider != null)
		{
			collider.enabled = true;
		}
	}

	public override void TakeDamage(int damage, bool fromServer = false)
	{
		curHpShieldCore -= damage;
		// At zero or below the core dies; the object is deactivated before ChangeShieldStep1 runs,
		// so the controller's activeInHierarchy count no longer includes it.
		if (curHpShieldCore <= 0)
		{
			DropItem();
			Pool_EffectDie();
			isShieldCoreDie = true;
			base.gameObject.SetActive(value: false);
			collider.enabled = false;
			bossEventSummerSheildController.ChangeShieldStep1();
		}
		else
		{
			Pool_EffectTriggerBullet(base.transform);
			TCore.SoundManager.SoundBullet_Enemy();
			if (enemyHpBarIns != null)
			{
				enemyHpBarIns.ChangeHPBar(curHpShieldCore, hpShieldCore);
			}
		}
		// The unDamage trigger is set 0.2 s after every hit, whether or not the hit was fatal.
		this.Delay(0.2f, delegate
		{
			anim.SetTrigger("unDamage");
		});
	}

	private void Update()
	{
	}

	public void DropItem()
	{
		enemyDropItem.Drop();
	}

	public override void LaserOnOnLaserHitTriggeredEnemy(int laserPower = 150)
	{
		// Laser hits only do damage while gameplay is running and the game is neither finished nor
		// stopping; the default power is 150.
		if (!Singleton<MainScene>.Instance.gameFinished && !Singleton<MainScene>.Instance.gameStopping && SgkSingleton<LevelManagerCore>.Instance.GameState == LevelManagerCore.GAMESTATE.GAMEPLAY)
		{
			TakeDamage(laserPower);
		}
	}

	public override void Pool_EffectDie()
	{
		if (!(Singleton<EffectList>.Instance.enemyDie == null))
		{
			Transform transform = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.enemyDie, base.transform.position, Quaternion.identity);
			transform.GetComponent<ParticleSystem>().Play(withChildren: true);
		}
	}
}
