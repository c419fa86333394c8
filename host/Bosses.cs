/*
 * Builds every boss that BuildBattle can request. BuildBoss maps a name to a builder, and each
 * builder calls Boss to make a body with health, collider, spline mover and entry path. The
 * builder then hangs weapon children, animators with timed events, bullet prefabs and guns beneath
 * it, and most finish by setting phaseData. Phase, Action and Loop turn a timeline into data. Each
 * action names a method on the boss component, bound as a delegate at build time, together with
 * the guns it uses. Gun, GunPrefab and Shots build UbhShotCtrl guns with one linear shot per
 * angle, and 180 degrees sits at the centre of most spreads.
 */
using System;
using SWS;
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
    /// <summary>
    /// Matching is exact and case-sensitive. A name with no case, null included, falls through to
    /// the ArgumentException.
    /// </summary>
    static GameObject BuildBoss(string name)
    {
        switch (name)
        {
            case "BossEventSummer":
                return BossEventSummer();
            case "BossBoLanCut":
                return BossBoLanCut();
            case "BossNhenCua":
                return BossNhenCua();
            case "BossThienSu":
                return BossThienSu();
            case "BossMotherFBrain":
                return BossMotherFBrain();
            case "BossDomDom":
                return BossDomDom();
            case "BossBuomChua":
                return BossBuomChua();
            case "BossBirdBrain":
                return BossBirdBrain();
        }
        throw new ArgumentException("No boss " + name);
    }

    static GameObject BossEventSummer()
    {
        // Passing true links the collision body's baseEnemy field to this boss component. This
        // builder sets a 90 second time and assigns no phaseData.
        BossEventSummerAction brain = Boss<BossEventSummerAction, BossEventSummerCollision>("BossEventSummer", true);
        GameObject boss = brain.gameObject;
        // One bullet prefab is shared by the centre guns and both side weapons.
        GameObject bullet = EnemyBulletPrefab();
        brain.time = 90f;
        brain.weaponCenter = Make("WeaponCenter", boss).AddComponent<BossEventSummerWeaponCenter>();
        brain.weaponCenter.animSpawnLeft = Make("SpawnLeft", brain.weaponCenter.gameObject).AddComponent<Animator>();
        brain.weaponCenter.animSpawnRight = Make("SpawnRight", brain.weaponCenter.gameObject).AddComponent<Animator>();
        // The mixed gun fires a three-way spread at 150, 180 and 210 degrees. The spawn gun fires
        // spawn bullets at 135 and 225.
        brain.weaponCenter.gunCtrlMixed = new[] { Gun(brain.weaponCenter.gameObject, "GunMixed", bullet, 150f, 180f, 210f) };
        brain.weaponCenter.gunCtrlSpawnEnemy = new[] { Gun(brain.weaponCenter.gameObject, "GunSpawnEnemy", SpawnBulletPrefab(), 135f, 225f) };
        brain.weaponCenter.effectGunMixed = Make("EffectGunMixed", brain.weaponCenter.gameObject).AddComponent<ParticleSystem>();
        brain.weaponLeft = SummerWeaponLeftRight(boss, "WeaponLeft", bullet);
        brain.weaponRight = SummerWeaponLeftRight(boss, "WeaponRight", bullet);

        BossEventSummerSheildController controller = Make("ShieldController", boss).AddComponent<BossEventSummerSheildController>();
        controller.bossAction = brain;
        controller.particleSmoke = new[] { Make("Smoke", controller.gameObject).AddComponent<ParticleSystem>() };
        controller.shieldCore = new BossEventSummerShieldCore[3];
        // All three cores drop the same single PowerUpItem prefab.
        Transform item = Prefab("PowerUpItem").transform;
        for (int i = 0; i < 3; i++)
        {
            GameObject core = Make("ShieldCore" + i, boss);
            // The x offsets are (i-1)*2 and y is -2 only for the middle core. This places core 0
            // at (-2,-1), core 1 at (0,-2) and core 2 at (2,-1) relative to the boss.
            core.transform.localPosition = new Vector3((i - 1) * 2f, i == 1 ? -2f : -1f, 0f);
            core.layer = 8;
            core.AddComponent<Animator>();
            EngineLoop.SetField(core.AddComponent<EnemyDropItem>(), "itemDrop", item);
            BossEventSummerShieldCore shieldCore = core.AddComponent<BossEventSummerShieldCore>();
            shieldCore.hpShieldCore = 40;
            shieldCore.collider = core.AddComponent<CircleCollider2D>();
            shieldCore.collider.isTrigger = true;
            // At the start only core 0 can be hit, and its shield is hidden. Cores 1 and 2 show
            // their shields and have their colliders disabled.
            shieldCore.collider.enabled = i == 0;
            shieldCore.enemyHpBarIns = HPBar(core, "HPBar");
            shieldCore.bossEventSummerSheildController = controller;
            core.AddComponent<EnemyCollisionManager>().enemyCollisionBase = shieldCore;
            GameObject shield = Make("Shield", core);
            shieldCore.shield = shield.AddComponent<SpriteRenderer>();
            shield.AddComponent<CircleCollider2D>().isTrigger = true;
            // The shield's own trigger collider has radius 0.7, separate from the core's collider.
            shield.GetComponent<CircleCollider2D>().radius = 0.7f;
            shield.AddComponent<BossEventSummerShieldCoreCollision>();
            shield.SetActive(i != 0);
            controller.shieldCore[i] = shieldCore;
        }
        return boss;
    }

    /// <summary>
    /// Both animation states land on one Animator, because Anim reuses an existing one. isAttack2
    /// calls ShootMainWeaponStep3 at 0.3 seconds. isAttack3 calls ChangeAnim_Atk_To_Idle at 1
    /// second and FinishTweenShootMainWeapon at 1.2 seconds. The gun fires at 170 and 190 degrees.
    /// </summary>
    static BossEventSummerWeaponLeftRight SummerWeaponLeftRight(GameObject boss, string name, GameObject bullet)
    {
        GameObject weapon = Make(name, boss);
        Anim(weapon, "isAttack2", (0.3f, "ShootMainWeaponStep3"));
        Anim(weapon, "isAttack3", (1f, "ChangeAnim_Atk_To_Idle"), (1.2f, "FinishTweenShootMainWeapon"));
        BossEventSummerWeaponLeftRight weaponLeftRight = weapon.AddComponent<BossEventSummerWeaponLeftRight>();
        weaponLeftRight.gunCtrlList = new[] { Gun(weapon, "Gun", bullet, 170f, 190f) };
        return weaponLeftRight;
    }

    static GameObject BossBoLanCut()
    {
        // Passing false leaves baseEnemy unset here. Child 0 is the "Sprite" object EnemyBody
        // creates first, and its renderer goes to spr.
        BossBoLanCutClanWarAction brain = Boss<BossBoLanCutClanWarAction, BossBoLanCutCollision>("BossBoLanCut", false);
        GameObject boss = brain.gameObject;
        boss.GetComponent<BossBoLanCutCollision>().spr = boss.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GameObject bullet = EnemyBulletPrefab();
        GameObject center = Make("WeaponCenter", boss);
        Anim(center, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        brain.bossMainWeanponCenter = center.AddComponent<BossBoLanCutClanWarMainWeapon>();
        brain.bossMainWeanponLeft = BoLanCutWeaponLeftRight(boss, "WeaponLeft");
        brain.bossMainWeanponRight = BoLanCutWeaponLeftRight(boss, "WeaponRight");
        brain.bossMainWeanponHead = Make("WeaponHead", boss).AddComponent<BossBoLanCutClanWarMainWeaponHead>();
        brain.bossMainWeanponHead.effectStep1Gun = Make("EffectHead", brain.bossMainWeanponHead.gameObject).AddComponent<ParticleSystem>();
        GameObject spitFire = Make("SpitFire", boss);
        Anim(spitFire, "isAttack2", (2.8f, "SpitFireStep3"));
        brain.bossSpitFire = spitFire.AddComponent<BossBoLanCutSpitFire>();
        // The sea of fire effect is a prefab from Effect, and its ParticleSystem is passed on.
        brain.bossSpitFire.effectSpitFirePrefab = Effect("SeaOfFire").GetComponent<ParticleSystem>();
        brain.bossSpitFire.effectTu = Make("EffectTu", spitFire).AddComponent<ParticleSystem>();
        brain.bossSpitFire.gun = Gun(spitFire, "Gun", bullet, 160f, 180f, 200f);

        // There are two 8 second phases. The claw attack repeats in a loop for 3 seconds.
        // ShootSpitFire passes no guns, so its bullet data array is empty. Each named method must
        // exist on the boss component, or Action throws while the boss is being built.
        brain.phaseData = new[]
        {
            Phase(8f,
                Action(brain, "ShootMainWeaponCenter", 2f, Gun(center, "GunMeteor", MeteorPrefab(bullet), 180f)),
                Loop(Action(brain, "ShootMainWeaponLeftRight", 2f, Gun(boss, "GunClaw", bullet, 170f, 190f)), 3f),
                Action(brain, "ShootMainWeaponHead", 2f, Gun(boss, "GunHead", bullet, 180f))),
            Phase(8f,
                Action(brain, "ShootPlasma", 2f, Gun(boss, "GunPlasma", bullet, 150f, 210f)),
                Action(brain, "ShootBulletSole", 2f, Gun(boss, "GunSole", bullet, 90f, 270f)),
                Action(brain, "ShootSpitFire", 2f))
        };
        return boss;
    }

    static BossBoLanCutWeaponLeftRight BoLanCutWeaponLeftRight(GameObject boss, string name)
    {
        GameObject weapon = Make(name, boss);
        Anim(weapon, "isAttack1", (0.3f, "ShootMainWeaponStep2"));
        Anim(weapon, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        Anim(weapon, "isAttack3", (0.5f, "ChangeAnim_Atk_To_Idle"), (0.6f, "FinishTweenShootMainWeapon"));
        return weapon.AddComponent<BossBoLanCutWeaponLeftRight>();
    }

    /// <summary>
    /// A meteor is both a bullet fired by GunMeteor and an enemy with 30 HP and its own death
    /// explosion. Its burst gun fires at 0, 90, 180 and 270 degrees. All after-delays are reset to
    /// 0, so no delay separates the four shots.
    /// </summary>
    static GameObject MeteorPrefab(GameObject bullet)
    {
        GameObject meteor = Prefab("Meteor");
        meteor.AddComponent<UbhBullet>();
        EnemyAction2017 enemyAction = meteor.AddComponent<EnemyAction2017>();
        enemyAction.maxHP = 30;
        enemyAction.dieExplosion = Effect("MeteorExplosion").transform;
        BossBoLanCutThienThachCollision collision = EnemyBody<BossBoLanCutThienThachCollision>(meteor);
        collision.gun = Gun(meteor, "Burst", bullet, 0f, 90f, 180f, 270f);
        collision.gun.m_shotList.ForEach(shotInfo => shotInfo.m_afterDelay = 0f);
        return meteor;
    }

    static GameObject BossNhenCua()
    {
        BossNhenCuaClanWarAction brain = Boss<BossNhenCuaClanWarAction, BossNhenCuaClanWarCollision>("BossNhenCua", false);
        GameObject boss = brain.gameObject;
        // As with the other bosses built with false, child 0 is EnemyBody's "Sprite" child.
        boss.GetComponent<BossNhenCuaClanWarCollision>().spr = boss.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GameObject bullet = EnemyBulletPrefab();
        brain.animBossHead = Make("Head", boss).AddComponent<Animator>();
        brain.bossMainWeanponCenter = Make("WeaponCenter", boss).AddComponent<BossNhenClanWarMainWeapon>();
        brain.bossMainWeanponCenter.effectStep1Gun = Make("Effect", brain.bossMainWeanponCenter.gameObject).AddComponent<ParticleSystem>();
        brain.bossMainWeanponLeft = NhenWeapon<BossNhenClanWarMainWeaponLeftRight>(boss, "WeaponLeft");
        brain.bossMainWeanponRight = NhenWeapon<BossNhenClanWarMainWeaponLeftRight>(boss, "WeaponRight");
        brain.bossNhenCuaMissileLeft = NhenWeapon<BossNhenCuaClanWarMissileLeftRight>(boss, "MissileLeft");
        brain.bossNhenCuaMissileRight = NhenWeapon<BossNhenCuaClanWarMissileLeftRight>(boss, "MissileRight");
        brain.bossMainWeanponLeft.effectStep1Gun = Make("Effect", brain.bossMainWeanponLeft.gameObject).AddComponent<ParticleSystem>();
        brain.bossMainWeanponRight.effectStep1Gun = Make("Effect", brain.bossMainWeanponRight.gameObject).AddComponent<ParticleSystem>();
        brain.bossNhenCuaMissileLeft.effectStep1Gun = Make("Effect", brain.bossNhenCuaMissileLeft.gameObject).AddComponent<ParticleSystem>();
        brain.bossNhenCuaMissileRight.effectStep1Gun = Make("Effect", brain.bossNhenCuaMissileRight.gameObject).AddComponent<ParticleSystem>();
        GameObject random = Make("ShootRandom", boss);
        Anim(random, "isAttack2", (2f, "ShootBulletRandomStep3"));
        brain.bossNhenCuaShootRandom = random.AddComponent<BossNhenCuaShootRandomBullet>();
        brain.bossNhenCuaShootRandom.gun = Gun(random, "Gun", bullet, 170f, 190f);
        // The random bullet gun is a five-shot prefab. GunPrefab spreads it over 150, 165, 180,
        // 195 and 210 degrees.
        brain.bossNhenCuaShootRandom.randomBulletPrefab = GunPrefab("RandomBullet", bullet, 5);
        brain.bossNhenCuaShootRandom.effect = Make("Effect", random).AddComponent<ParticleSystem>();
        GameObject spawnBaby = Make("SpawnSpiderBaby", boss);
        spawnBaby.AddComponent<Animator>();
        brain.bossSpawnSpiderBaby = spawnBaby.AddComponent<BossNhenClanWarSpawnSpiderBaby>();
        brain.bossSpawnSpiderBaby.bossActionIns = brain;
        // At sets the world position, so the spawn point lands at the world origin, whatever the
        // boss position is at build time.
        brain.bossSpawnSpiderBaby.tranSpawnBaby = At(Make("SpawnPoint", spawnBaby), 0f, 0f).transform;

        GameObject missile = Prefab("Missile");
        missile.AddComponent<UbhBullet>();
        BossNhenCuaBulletMissileControll missileControll = missile.AddComponent<BossNhenCuaBulletMissileControll>();
        // Each missile starts at speed 2 with acceleration 2, turns at rate 4 and follows for 1.5
        // seconds.
        missileControll.initialVelocity = 2f;
        missileControll.acceleration = 2f;
        missileControll.speedRotation = 4f;
        missileControll.timeFollow = 1.5f;
        GameObject missileGun = Make("GunMissile", boss);
        CtrMissileBossNhenClanWarControll missileShot = missileGun.AddComponent<CtrMissileBossNhenClanWarControll>();
        missileShot.m_bulletPrefab = missile;
        UbhShotCtrl gunMissile = missileGun.AddComponent<UbhShotCtrl>();
        // The missile gun holds one shot with the default after-delay, because none is set here.
        gunMissile.m_shotList.Add(new UbhShotCtrl.ShotInfo { m_shotObj = missileShot });

        // Two 8 second phases. SpawnBabyEnemy and ShootRandomBullet bind to methods without guns,
        // and ShootMissile uses the missile gun built above.
        brain.phaseData = new[]
        {
            Phase(8f,
                Action(brain, "ShootMainWeaponCenter", 2f, Gun(boss, "GunCenter", bullet, 165f, 180f, 195f)),
                Loop(Action(brain, "ShootMainWeaponLeftRight", 2f, Gun(boss, "GunLeftRight", bullet, 170f, 190f)), 3f),
                Action(brain, "SpawnBabyEnemy", 2f)),
            Phase(8f,
                Action(brain, "ShootRandomBullet", 2f),
                Action(brain, "ShootMissile", 2f, gunMissile))
        };
        return boss;
    }

    /// <summary>
    /// Both animation states go on one Animator. isAttack1 calls ShootMainWeaponStep2 at 0.5
    /// seconds, and isAttack2 calls ShootMainWeaponStep3 at 1.5 seconds.
    /// </summary>
    static T NhenWeapon<T>(GameObject boss, string name) where T : MonoBehaviour
    {
        GameObject weapon = Make(name, boss);
        Anim(weapon, "isAttack1", (0.5f, "ShootMainWeaponStep2"));
        Anim(weapon, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        return weapon.AddComponent<T>();
    }

    static GameObject BossThienSu()
    {
        // The collision type is EnemyCollisionBase itself, with baseEnemy linked to the boss
        // component.
        BossThienSuClanWarAction brain = Boss<BossThienSuClanWarAction, EnemyCollisionBase>("BossThienSu", true);
        GameObject boss = brain.gameObject;
        GameObject bullet = EnemyBulletPrefab();
        GameObject aming = Make("AmingGun", boss);
        // Anim returns the same Animator on both calls. The second call only adds the isAttack3
        // state to the animator already held in amingAnimator.
        Animator amingAnimator = Anim(aming, "isAttack2", (1.5f, "ShootAmingWeaponStep3"));
        Anim(aming, "isAttack3", (1f, "FinishTweenShootMainWeapon"));
        brain.bossAmingGun = aming.AddComponent<BossThienSuAmingGun>();
        brain.bossAmingGun.animList = new[] { amingAnimator };
        brain.bossAmingGun.bossActionObj = brain;
        UbhShotCtrl gunAming = Gun(aming, "Gun", bullet, 180f);
        brain.bossAmingGun.listGunCtrlUse = new[] { gunAming };

        GameObject arrow = Make("ArrowGun", boss);
        brain.bossArrowGun = arrow.AddComponent<BossThienSuArrowGun>();
        brain.bossArrowGun.animLaserList = new[] { Anim(arrow, "isLaserAttack2", (4.5f, "ShootArrowStep3")) };
        // In phase 1 the laser turns through 40 degrees over 1.5 seconds. The rotation tween
        // starts disabled.
        brain.bossArrowGun.laserRotationPhase1 = 40f;
        brain.bossArrowGun.durationRotationPhase1 = 1.5f;
        brain.bossArrowGun.effectLaser = Make("EffectLaser", arrow).AddComponent<ParticleSystem>();
        brain.bossArrowGun.bossActionObj = brain;
        GameObject laser = Make("Laser", arrow);
        brain.bossArrowGun.tweenRotLaser = laser.AddComponent<TweenRotation>();
        brain.bossArrowGun.tweenRotLaser.enabled = false;
        // Ten shots, all at 180 degrees, sit on the Laser child, which is the object the rotation
        // tween turns.
        brain.bossArrowGun.listGun = new[] { Gun(laser, "Gun", bullet, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f) };

        GameObject boomerang = Make("BoomerangGun", boss);
        Anim(boomerang, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        brain.bossBoomerangGun = boomerang.AddComponent<BossThienSuBoomerangGun>();
        brain.bossBoomerangGun.gunCtrlList = new[] { Gun(boomerang, "Gun", bullet, 135f, 225f) };

        GameObject boomerangRandom = Make("BoomerangRandom", boss);
        Anim(boomerangRandom, "isAttack2", (1f, "ShootBoomerangRandomStep3"));
        brain.bossBoomerangRandom = boomerangRandom.AddComponent<BossThienSuBoomerangRandom>();
        brain.bossBoomerangRandom.gun = Gun(boomerangRandom, "Gun", bullet, 180f);
        // The boomerang rain gun is a four-shot prefab at 150, 170, 190 and 210 degrees.
        brain.bossBoomerangRandom.gunBoomerangRandomPrefab = GunPrefab("BoomerangRain", bullet, 4);

        // Two 10 second phases. In the second, the boomerang attack loops for 4 seconds.
        brain.phaseData = new[]
        {
            Phase(10f, Action(brain, "ShootAmingWeapon", 3f, gunAming), Action(brain, "ShootArrow", 6f)),
            Phase(10f, Loop(Action(brain, "ShootBoomerang", 2f), 4f), Action(brain, "ShootBoomerangRandom", 2f))
        };
        return boss;
    }

    static GameObject BossMotherFBrain()
    {
        BossMotherFBrainClanWarAction brain = Boss<BossMotherFBrainClanWarAction, BossMotherFBrainCollision>("BossMotherFBrain", false);
        GameObject boss = brain.gameObject;
        boss.GetComponent<BossMotherFBrainCollision>().spr = boss.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GameObject bullet = EnemyBulletPrefab();
        brain.bossGunTarger = Make("TargetGun", boss).AddComponent<BossMotherFBrainTargetGun>();
        brain.bossGunTarger.effectStep1Gun = Make("Effect", brain.bossGunTarger.gameObject).AddComponent<ParticleSystem>();
        brain.bossGunTarger.bossActionObj = brain;
        brain.bossVeTinhNho = Make("VeTinhNho", boss).AddComponent<BossMotherFBrainVeTinhNho>();
        brain.bossVeTinhNho.effectStep1Gun = new[] { Make("Effect", brain.bossVeTinhNho.gameObject).AddComponent<ParticleSystem>() };
        brain.bossVeTinhNho.bossActionObj = brain;

        GameObject ring = Make("VeTinhTo", boss);
        brain.bossVeTinhTo = ring.AddComponent<BossMotherFBrainVeTinhTo>();
        brain.bossVeTinhTo.bossActionObj = brain;
        brain.bossVeTinhTo.tweenRotation = ring.AddComponent<TweenRotation>();
        // The ring spins endlessly to 360 degrees on z in loop style, carrying the satellites
        // placed under it.
        brain.bossVeTinhTo.tweenRotation.style = UITweener.Style.Loop;
        brain.bossVeTinhTo.tweenRotation.to = new Vector3(0f, 0f, 360f);
        brain.bossVeTinhTo.listVeTinhTo = new BossMotherFBrainVeTinhToMainGun[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject satellite = Make("VeTinh" + i, ring);
            // x is -2 for even i and 2 for odd i, and y is -1 for the first two. This places
            // VeTinh0 at (-2,-1), VeTinh1 at (2,-1), VeTinh2 at (-2,1) and VeTinh3 at (2,1). Every
            // satellite and its shield start inactive.
            satellite.transform.localPosition = new Vector3(i % 2 == 0 ? -2f : 2f, i < 2 ? -1f : 1f, 0f);
            BossMotherFBrainVeTinhToMainGun mainGun = satellite.AddComponent<BossMotherFBrainVeTinhToMainGun>();
            mainGun.gun = Gun(satellite, "Gun", bullet, 180f);
            mainGun.effectShield = Make("Shield", satellite);
            mainGun.effectShield.SetActive(false);
            mainGun.timeShowShield = 2f;
            satellite.SetActive(false);
            brain.bossVeTinhTo.listVeTinhTo[i] = mainGun;
        }
        // The four single-object fields point at the same satellites as the list, in list order.
        brain.bossVeTinhTo.objVetinh1 = brain.bossVeTinhTo.listVeTinhTo[0].gameObject;
        brain.bossVeTinhTo.objVetinh2 = brain.bossVeTinhTo.listVeTinhTo[1].gameObject;
        brain.bossVeTinhTo.objVetinh3 = brain.bossVeTinhTo.listVeTinhTo[2].gameObject;
        brain.bossVeTinhTo.objVetinh4 = brain.bossVeTinhTo.listVeTinhTo[3].gameObject;
        brain.bossVeTinhTo.fxRotationFastList = new[] { Make("FxRotationFast", ring) };
        brain.bossVeTinhTo.fxRotationFastList[0].SetActive(false);

        // The three points around the boss are (-2,-1), (2,-1) and (0,-2).
        brain.listPointAround = new[] { new Vector3(-2f, -1f, 0f), new Vector3(2f, -1f, 0f), new Vector3(0f, -2f, 0f) };
        brain.bossCircleScalePrefab = CircleScalePrefab();
        // An 8 second phase followed by a 10 second phase. The speed-change and add-satellite
        // actions carry no guns and move on after 1 second.
        brain.phaseData = new[]
        {
            Phase(8f,
                Action(brain, "ShootTarget", 2f, Gun(boss, "GunTarget", bullet, 170f, 180f, 190f)),
                Action(brain, "ShootVeTinhNho", 2f, Gun(boss, "GunVeTinhNho", bullet, 150f, 210f)),
                Action(brain, "ShowShieldVeTinhTo", 2f)),
            Phase(10f,
                Action(brain, "ChangeSpeedVeTinhTo", 1f),
                Action(brain, "AddVeTinhTo", 1f),
                Action(brain, "ShootVeTinhNhoSecondGun", 2f, Gun(boss, "GunVeTinhNhoSecond", bullet, 120f, 240f)),
                Action(brain, "CircleScale", 2f))
        };
        return boss;
    }

    /// <summary>
    /// Builds the circle attack prefab with three rings. Ring i scales from zero to i + 2, so the
    /// rings reach 2, 3 and 4. Each ring turns to 180 degrees and calls DeActive when its scale
    /// tween finishes. Every ring starts inactive and has a trigger collider.
    /// </summary>
    static BossMotherFBrainCircleScale CircleScalePrefab()
    {
        GameObject prefab = Prefab("CircleScale");
        BossMotherFBrainCircleScale circleScale = prefab.AddComponent<BossMotherFBrainCircleScale>();
        // The circles show for 3 seconds, with 1 second between them.
        circleScale.timeShowCircle = 3f;
        circleScale.timeBetween = 1f;
        circleScale.circleScaleElement = new CircleScaleControll[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject element = Make("Circle" + i, prefab);
            CircleScaleControll circle = element.AddComponent<CircleScaleControll>();
            circle.circleScale = circleScale;
            circle.tweenScale = element.AddComponent<TweenScale>();
            circle.tweenScale.from = Vector3.zero;
            circle.tweenScale.to = new Vector3(i + 2f, i + 2f, 1f);
            circle.tweenScale.onFinished.Add(new EventDelegate(circle, "DeActive"));
            circle.tweenRotation = element.AddComponent<TweenRotation>();
            circle.tweenRotation.to = new Vector3(0f, 0f, 180f);
            element.AddComponent<CircleCollider2D>().isTrigger = true;
            element.SetActive(false);
            circleScale.circleScaleElement[i] = circle;
        }
        return circleScale;
    }

    static GameObject BossDomDom()
    {
        // Child 0 is EnemyBody's "Sprite" child, as with the other bosses built with false.
        BossDomDomClanWarAction brain = Boss<BossDomDomClanWarAction, BossDomDomClanWarCollision>("BossDomDom", false);
        GameObject boss = brain.gameObject;
        boss.GetComponent<BossDomDomClanWarCollision>().spr = boss.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GameObject bullet = EnemyBulletPrefab();
        brain.bossTargetGun = Make("TargetGun", boss).AddComponent<BossDomDomChuaTargetGun>();
        brain.bossTargetGun.effectStep1Gun = Make("Effect", brain.bossTargetGun.gameObject).AddComponent<ParticleSystem>();
        brain.bossTargetGun.bossActionObj = brain;
        // The plasma ball is a bullet that carries its own gun firing sideways at 90 and 270
        // degrees. GunPlasma fires these balls at 180.
        GameObject plasma = Prefab("PlasmaBall");
        plasma.AddComponent<UbhBullet>();
        plasma.AddComponent<BossDomDomChuaGunPlasma>().gun = Gun(plasma, "Gun", bullet, 90f, 270f);
        brain.bossTargetGun.gunPlasma = Gun(brain.bossTargetGun.gameObject, "GunPlasma", plasma, 180f);

        GameObject center = Make("WeaponCenter", boss);
        Anim(center, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        brain.bossMainWeanponCenter = center.AddComponent<BossDomDomChuaMainWeaponCenter>();
        brain.bossMainWeanponCenter.bossActionObj = brain;
        // The mini gun carrier is also a bullet with guns of its own: GunA at 150 and 210 degrees,
        // GunB at 90 and 270. GunMiniGun on the centre weapon fires it.
        GameObject miniGun = Prefab("MiniGunCarrier");
        miniGun.AddComponent<UbhBullet>();
        BossDomDomBulletMiniGun carrier = miniGun.AddComponent<BossDomDomBulletMiniGun>();
        carrier.gunCtrlListUse = new[] { Gun(miniGun, "GunA", bullet, 150f, 210f), Gun(miniGun, "GunB", bullet, 90f, 270f) };

        GameObject leftRight = Make("WeaponLeftRight", boss);
        brain.bossMainWeanponLeftRight = leftRight.AddComponent<BossDomDomMainWeaponLeftRight>();
        brain.bossMainWeanponLeftRight.animMissileList = new[] { Anim(leftRight, "isAttack2", (1.5f, "ShootMainWeaponStep3")) };
        brain.bossMainWeanponLeftRight.gunCtrlListUse = new[] { Gun(leftRight, "Gun", bullet, 160f, 200f) };
        GameObject laser = Make("LaserLeftRight", boss);
        brain.bossDomDomChuaLaserLeftRight = laser.AddComponent<BossDomDomChuaLaserGunLeftRight>();
        brain.bossDomDomChuaLaserLeftRight.animMissileList = new[] { Anim(laser, "isAttack2", (2f, "ShootMainWeaponStep3")) };
        GameObject rau = Make("WeaponRau", boss);
        brain.bossMainWeanponRau = rau.AddComponent<BossDomDomChuaMainWeaponRau>();
        brain.bossMainWeanponRau.effectStep1GunList = new[] { Make("Effect", rau).AddComponent<ParticleSystem>() };
        brain.bossMainWeanponRau.gunCtrlList = new[] { Gun(rau, "Gun", bullet, 135f, 225f) };

        // Two 8 second phases. ShootRau, ShootMainWeanponLeftRight and ShootPlasma carry no guns
        // in their bullet data, and the laser action fires the laser bullet prefab.
        brain.phaseData = new[]
        {
            Phase(8f,
                Action(brain, "ShootTargetDuoi", 2f, Gun(boss, "GunTargetDuoi", bullet, 180f)),
                Action(brain, "ShootMainWeanponCenter", 2f, Gun(center, "GunMiniGun", miniGun, 180f)),
                Action(brain, "ShootRau", 2f)),
            Phase(8f,
                Action(brain, "ShootMainWeanponLeftRight", 2f),
                Action(brain, "ShootLaserLeftRight", 2f, Gun(laser, "GunLaser", LaserBulletPrefab(), 180f)),
                Action(brain, "ShootPlasma", 2f))
        };
        return boss;
    }

    /// <summary>
    /// The laser bullet has a main LineRenderer with an EdgeCollider2D trigger, plus a second line
    /// and edge collider on the LineStep2 child. Its effect child starts inactive.
    /// </summary>
    static GameObject LaserBulletPrefab()
    {
        GameObject laser = Prefab("LaserBullet");
        laser.AddComponent<UbhBullet>();
        laser.AddComponent<EdgeCollider2D>().isTrigger = true;
        BossDomDomLaserBullet laserBullet = laser.AddComponent<BossDomDomLaserBullet>();
        laserBullet.line = laser.AddComponent<LineRenderer>();
        GameObject step2 = Make("LineStep2", laser);
        laserBullet.lineStep2 = step2.AddComponent<LineRenderer>();
        laserBullet.colliderStep2 = step2.AddComponent<EdgeCollider2D>();
        laserBullet.positionLaserStep2 = step2.transform;
        laserBullet.effect = Make("Effect", laser).AddComponent<ParticleSystem>();
        laserBullet.effect.gameObject.SetActive(false);
        return laser;
    }

    static GameObject BossBuomChua()
    {
        // The returned object is a new root holding the boss, not the boss itself. The boss is
        // activated here, and BuildBattle activates the root.
        BossBuomChuaClanWarAction brain = Boss<BossBuomChuaClanWarAction, BossBuomChuaClanWarCollision>("BossBuomChua", false);
        GameObject boss = brain.gameObject;
        GameObject root = Make("BossBuomChuaRoot", null);
        boss.transform.SetParent(root.transform, false);
        boss.SetActive(true);
        boss.GetComponent<BossBuomChuaClanWarCollision>().spr = boss.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GameObject bullet = EnemyBulletPrefab();
        GameObject patrol = Make("BossBuomChuaPatrol", null);
        // Index 0 keeps the entry path that Boss created. Index 1 is a patrol path through (-2,3),
        // (2,3) and (0,2).
        brain.listPath = new[] { brain.listPath[0], Path(patrol, new Vector3(-2f, 3f, 0f), new Vector3(2f, 3f, 0f), new Vector3(0f, 2f, 0f)) };
        patrol.SetActive(true);
        // The blink points repeat the three patrol waypoints.
        brain.listPoinBlink = new[] { new Vector3(-2f, 3f, 0f), new Vector3(2f, 3f, 0f), new Vector3(0f, 2f, 0f) };
        brain.tweenAlphaBlinkDau = BlinkTween(boss, "Head");
        brain.tweenAlphaBlinkDuoi = BlinkTween(boss, "Tail");

        GameObject center = Make("WeaponCenter", boss);
        Anim(center, "isAttack1", (0.3f, "ShootMainWeaponStep2"));
        Anim(center, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        brain.bossMainWeanponCenter = center.AddComponent<BossBuomChuaMainWeaponCenter>();
        brain.bossMainWeanponCenter.gunAfterBlink = Gun(center, "GunAfterBlink", bullet, 120f, 150f, 180f, 210f, 240f);
        brain.bossMainWeanponCenter.effectBlink = Make("EffectBlink", center).AddComponent<ParticleSystem>();
        brain.bossMainWeanponMiniGunLeft = BuomChuaMiniGun(boss, "MiniGunLeft");
        brain.bossMainWeanponMiniGunRight = BuomChuaMiniGun(boss, "MiniGunRight");
        // The two laser guns sit at local x -1 and 1. Each shows its laser for 1.5 seconds, and
        // each warning sign starts hidden.
        brain.bossLaserGunLeft = BuomChuaLaser(brain, "LaserLeft", -1f);
        brain.bossLaserGunRight = BuomChuaLaser(brain, "LaserRight", 1f);

        GameObject plasma = Make("PlasmaGun", boss);
        brain.bossPlasmaGun = plasma.AddComponent<BossBuomChuaPlasmaGunLeftRight>();
        brain.bossPlasmaGun.bossObj = brain;
        brain.bossPlasmaGun.effect = Make("Effect", plasma).AddComponent<ParticleSystem>();
        // The sweeps turn to 60 and -60 degrees over 4 seconds each. The three-shot gun rides on
        // the left sweep, and only the left sweep's end calls ShootPlasmaStep3.
        brain.bossPlasmaGun.tweenLaserLeft = PlasmaSweep(plasma, "SweepLeft", 60f);
        brain.bossPlasmaGun.tweenLaserRight = PlasmaSweep(plasma, "SweepRight", -60f);
        brain.bossPlasmaGun.gun = Gun(brain.bossPlasmaGun.tweenLaserLeft.gameObject, "Gun", bullet, 180f, 180f, 180f);
        brain.bossPlasmaGun.tweenLaserLeft.onFinished.Add(new EventDelegate(brain.bossPlasmaGun, "ShootPlasmaStep3"));

        GameObject spawn = Make("SpawnButterfly", boss);
        spawn.AddComponent<Animator>();
        brain.bossSpawnBuffterfly = spawn.AddComponent<BossBuomChuaSpawnBuffterFly>();
        brain.bossSpawnBuffterfly.bossActionIns = brain;
        brain.bossSpawnBuffterfly.tranSpawnBaby = Make("SpawnPoint", spawn).transform;

        // Two 10 second phases. ShootLaser, ShootGunPlasma and SpawBuffterfly carry no guns in
        // their bullet data.
        brain.phaseData = new[]
        {
            Phase(10f,
                Action(brain, "ShootMainWeapon", 2f, Gun(center, "Gun", bullet, 170f, 180f, 190f)),
                Action(brain, "ShootMainMiniGun", 2f, Gun(boss, "GunMini", bullet, 160f, 200f)),
                Action(brain, "ShootLaser", 2f)),
            Phase(10f,
                Action(brain, "ShootGunPlasma", 2f),
                Action(brain, "SpawBuffterfly", 2f))
        };
        return root;
    }

    /// <summary>
    /// A head or tail part fades from alpha 1 to 0 over 0.5 seconds. The tween starts disabled.
    /// </summary>
    static TweenAlpha BlinkTween(GameObject boss, string name)
    {
        GameObject part = Make(name, boss);
        part.AddComponent<SpriteRenderer>();
        TweenAlpha tweenAlpha = part.AddComponent<TweenAlpha>();
        tweenAlpha.from = 1f;
        tweenAlpha.to = 0f;
        tweenAlpha.duration = 0.5f;
        tweenAlpha.enabled = false;
        return tweenAlpha;
    }

    static BossBuomChuaMainWeaponMiniGun BuomChuaMiniGun(GameObject boss, string name)
    {
        GameObject weapon = Make(name, boss);
        Anim(weapon, "isAttack1", (0.3f, "ShootMainWeaponStep2"));
        Anim(weapon, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        return weapon.AddComponent<BossBuomChuaMainWeaponMiniGun>();
    }

    /// <summary>
    /// The laser gun is placed by local x relative to the boss.
    /// </summary>
    static BossBuomChuaLaserGun BuomChuaLaser(BossBuomChuaClanWarAction brain, string name, float x)
    {
        GameObject gun = Make(name, brain.gameObject);
        gun.transform.localPosition = new Vector3(x, 0f, 0f);
        gun.AddComponent<Animator>();
        BossBuomChuaLaserGun laserGun = gun.AddComponent<BossBuomChuaLaserGun>();
        laserGun.bossAction = brain;
        laserGun.effectLaser = Make("Effect", gun).AddComponent<ParticleSystem>();
        laserGun.spriteBasedLaser = Make("Laser", gun).AddComponent<TwoDLaserPack.SpriteBasedLaser>();
        laserGun.sign = Make("Sign", gun);
        laserGun.sign.SetActive(false);
        laserGun.timeLaserShow = 1.5f;
        return laserGun;
    }

    /// <summary>
    /// The sweep targets the given z angle over 4 seconds and starts disabled.
    /// </summary>
    static TweenRotation PlasmaSweep(GameObject plasma, string name, float angle)
    {
        TweenRotation sweep = Make(name, plasma).AddComponent<TweenRotation>();
        sweep.to = new Vector3(0f, 0f, angle);
        sweep.duration = 4f;
        sweep.enabled = false;
        return sweep;
    }

    static GameObject BossBirdBrain()
    {
        BossBirdBrainPhaseTime brain = Boss<BossBirdBrainPhaseTime, BossBirdBrandPhaseTimeCollision>("BossBirdBrain", false);
        GameObject boss = brain.gameObject;
        GameObject bullet = EnemyBulletPrefab();
        brain.anim = boss.AddComponent<Animator>();
        brain.rageParticle = Make("Rage", boss).AddComponent<ParticleSystem>();
        brain.overLoadParticle = Make("OverLoad", boss).AddComponent<ParticleSystem>();
        brain.effectSkill2 = new[] { Make("EffectSkill2", boss).AddComponent<ParticleSystem>() };
        brain.effGun2Phase2 = new[] { Make("EffectGun2Phase2", boss).AddComponent<ParticleSystem>() };
        // The skill 2 gun fires at 180 and gets three child barrels at 150, 180 and 210 degrees.
        UbhShotCtrl skill2 = Gun(boss, "GunSkill2", bullet, 180f);
        for (int i = 0; i < 3; i++)
        {
            Gun(skill2.gameObject, "Barrel" + i, bullet, 150f + 30f * i);
        }
        // Three 5 second phases. The skill 2 gun is reused by the first and third phases.
        brain.phaseData = new[]
        {
            Phase(5f, Action(brain, "ShootSkill1", 1f, Gun(boss, "GunSkill1", bullet, 170f, 190f)), Action(brain, "ShootSkill2Phase1", 1f, skill2)),
            Phase(5f, Action(brain, "ShootSkill3", 1f, Gun(boss, "GunSkill3", bullet, 135f, 225f)), Action(brain, "ShootSkill4", 1f, Gun(boss, "GunSkill4", bullet, 90f, 270f))),
            Phase(5f, Action(brain, "ShootSkill2Phase2", 1f, skill2))
        };
        return boss;
    }

    /// <summary>
    /// Makes the body every boss shares: a collider of radius 0.8, spline speed 3 and 500 max HP. A
    /// single entry path runs from (0,8) down to (0,3). That path lives under its own root, named
    /// after the boss and activated at once, outside the boss hierarchy. When collisionTakesHP is
    /// true, the collision component's baseEnemy field is set to the boss component.
    /// </summary>
    static TBrain Boss<TBrain, TCollision>(string name, bool collisionTakesHP) where TBrain : BossAction where TCollision : EnemyCollisionBase
    {
        GameObject boss = Make(name, null);
        TCollision collision = EnemyBody<TCollision>(boss);
        boss.GetComponent<CircleCollider2D>().radius = 0.8f;
        boss.GetComponent<splineMove>().speed = 3f;
        TBrain brain = boss.AddComponent<TBrain>();
        brain.maxHP = 500;
        GameObject bossPath = Make(name + "Path", null);
        brain.listPath = new[] { Path(bossPath, new Vector3(0f, 8f, 0f), new Vector3(0f, 3f, 0f)) };
        bossPath.SetActive(true);
        if (collisionTakesHP)
        {
            EngineLoop.SetField(collision, "baseEnemy", brain);
        }
        return brain;
    }

    /// <summary>
    /// Each phase gets an empty override list, so no override actions are defined.
    /// </summary>
    static PhaseDataChangeTime Phase(float timeInPhase, params ActionInPhase[] actions)
    {
        return new PhaseDataChangeTime
        {
            timeInPhase = timeInPhase,
            listActionInPhase = actions,
            listActionOverride = new ListActionOverride { actionInOverride = new ActionInOverride[0] }
        };
    }

    /// <summary>
    /// Each listed gun becomes one bullet data entry with a 0.3 second gap before the next shot. An
    /// action with no guns gets an empty array.
    /// </summary>
    static ActionInPhase Action(MonoBehaviour brain, string name, float timeNextAction, params UbhShotCtrl[] guns)
    {
        ActionInPhase action = new ActionInPhase
        {
            actionName = name,
            action = new UnityEvent(),
            timeNextAction = timeNextAction,
            bulletData = Array.ConvertAll(guns, gun => new BulletData { bulletInfo = gun, timeNextShoot = 0.3f })
        };
        // CreateDelegate binds the instance method with this exact name on the boss component. A
        // missing or mismatched method throws ArgumentException while the boss is built, not
        // later.
        action.action.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), brain, name));
        return action;
    }

    /// <summary>
    /// Marks an action as looping for timeLoop seconds and returns the same object, so it can wrap
    /// an Action call inline.
    /// </summary>
    static ActionInPhase Loop(ActionInPhase action, float timeLoop)
    {
        action.isLoop = true;
        action.timeLoop = timeLoop;
        return action;
    }

    /// <summary>
    /// Reuses the object's Animator when there is one, so several calls on one object add states to
    /// a single animator. Each tuple becomes an AnimationEvent with that time and function name.
    /// </summary>
    static Animator Anim(GameObject gameObject, string state, params (float time, string function)[] events)
    {
        Animator animator = gameObject.GetComponent<Animator>();
        if (animator == null)
        {
            animator = gameObject.AddComponent<Animator>();
        }
        EngineLoop.SetAnimation(animator, state, Array.ConvertAll(events, e => new AnimationEvent { time = e.time, functionName = e.function }));
        return animator;
    }

    static UbhShotCtrl Gun(GameObject parent, string name, GameObject bullet, params float[] angles)
    {
        return Shots(Make(name, parent), bullet, angles);
    }

    /// <summary>
    /// The shots spread evenly over 60 degrees starting at 150. Shot i gets 150 + 60·i/(shots-1):
    /// five shots give 150, 165, 180, 195 and 210, and four give 150, 170, 190 and 210. The gun is
    /// built on a fresh prefab, not a child.
    /// </summary>
    static UbhShotCtrl GunPrefab(string name, GameObject bullet, int shots)
    {
        float[] angles = new float[shots];
        for (int i = 0; i < shots; i++)
        {
            angles[i] = 150f + 60f * i / (shots - 1);
        }
        return Shots(Prefab(name), bullet, angles);
    }

    /// <summary>
    /// Every angle gets its own UbhLinearShot component on the gun object, all firing the same
    /// bullet prefab. Each is added to the shot list in order with a 0.1 second after-delay.
    /// </summary>
    static UbhShotCtrl Shots(GameObject gunObject, GameObject bullet, float[] angles)
    {
        UbhShotCtrl gun = gunObject.AddComponent<UbhShotCtrl>();
        foreach (float angle in angles)
        {
            UbhLinearShot shot = gunObject.AddComponent<UbhLinearShot>();
            shot.m_bulletPrefab = bullet;
            shot.m_angle = angle;
            gun.m_shotList.Add(new UbhShotCtrl.ShotInfo { m_shotObj = shot, m_afterDelay = 0.1f });
        }
        return gun;
    }

    /// <summary>
    /// Each call builds a new enemy bullet prefab with a 0.15 radius circle collider. Bosses call
    /// it once and share the result across their guns.
    /// </summary>
    static GameObject EnemyBulletPrefab()
    {
        GameObject bullet = Prefab("EnemyBullet");
        bullet.AddComponent<UbhBullet>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.15f;
        return bullet;
    }

    static GameObject SpawnBulletPrefab()
    {
        // A spawn bullet starts as an ordinary enemy bullet. It is then renamed and given the
        // summer-event spawn behaviour.
        GameObject bullet = EnemyBulletPrefab();
        bullet.name = "SpawnBullet";
        bullet.AddComponent<BulletBossEventSummerSpawn>();
        return bullet;
    }

    /// <summary>
    /// The fill transform is a "Fill" child, set on EnemyHPbar through the field name "hpFill".
    /// </summary>
    static EnemyHPbar HPBar(GameObject parent, string name)
    {
        GameObject bar = Make(name, parent);
        EnemyHPbar hpBar = bar.AddComponent<EnemyHPbar>();
        EngineLoop.SetField(hpBar, "hpFill", Make("Fill", bar).transform);
        return hpBar;
    }
}
