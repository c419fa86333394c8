using System;
using SWS;
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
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
        }
        throw new ArgumentException("No boss " + name);
    }

    static GameObject BossEventSummer()
    {
        BossEventSummerAction brain = Boss<BossEventSummerAction, BossEventSummerCollision>("BossEventSummer", true);
        GameObject boss = brain.gameObject;
        GameObject bullet = EnemyBulletPrefab();
        brain.time = 90f;
        brain.weaponCenter = Make("WeaponCenter", boss).AddComponent<BossEventSummerWeaponCenter>();
        brain.weaponCenter.animSpawnLeft = Make("SpawnLeft", brain.weaponCenter.gameObject).AddComponent<Animator>();
        brain.weaponCenter.animSpawnRight = Make("SpawnRight", brain.weaponCenter.gameObject).AddComponent<Animator>();
        brain.weaponCenter.gunCtrlMixed = new[] { Gun(brain.weaponCenter.gameObject, "GunMixed", bullet, 150f, 180f, 210f) };
        brain.weaponCenter.gunCtrlSpawnEnemy = new[] { Gun(brain.weaponCenter.gameObject, "GunSpawnEnemy", SpawnBulletPrefab(), 135f, 225f) };
        brain.weaponCenter.effectGunMixed = Make("EffectGunMixed", brain.weaponCenter.gameObject).AddComponent<ParticleSystem>();
        brain.weaponLeft = SummerWeaponLeftRight(boss, "WeaponLeft", bullet);
        brain.weaponRight = SummerWeaponLeftRight(boss, "WeaponRight", bullet);

        BossEventSummerSheildController controller = Make("ShieldController", boss).AddComponent<BossEventSummerSheildController>();
        controller.bossAction = brain;
        controller.particleSmoke = new[] { Make("Smoke", controller.gameObject).AddComponent<ParticleSystem>() };
        controller.shieldCore = new BossEventSummerShieldCore[3];
        Transform item = Prefab("PowerUpItem").transform;
        for (int i = 0; i < 3; i++)
        {
            GameObject core = Make("ShieldCore" + i, boss);
            core.transform.localPosition = new Vector3((i - 1) * 2f, i == 1 ? -2f : -1f, 0f);
            core.layer = 8;
            core.AddComponent<Animator>();
            EngineLoop.SetField(core.AddComponent<EnemyDropItem>(), "itemDrop", item);
            BossEventSummerShieldCore shieldCore = core.AddComponent<BossEventSummerShieldCore>();
            shieldCore.hpShieldCore = 40;
            shieldCore.collider = core.AddComponent<CircleCollider2D>();
            shieldCore.collider.isTrigger = true;
            shieldCore.collider.enabled = i == 0;
            shieldCore.enemyHpBarIns = HPBar(core, "HPBar");
            shieldCore.bossEventSummerSheildController = controller;
            core.AddComponent<EnemyCollisionManager>().enemyCollisionBase = shieldCore;
            GameObject shield = Make("Shield", core);
            shieldCore.shield = shield.AddComponent<SpriteRenderer>();
            shield.AddComponent<CircleCollider2D>().isTrigger = true;
            shield.GetComponent<CircleCollider2D>().radius = 0.7f;
            shield.AddComponent<BossEventSummerShieldCoreCollision>();
            shield.SetActive(i != 0);
            controller.shieldCore[i] = shieldCore;
        }
        return boss;
    }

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
        BossBoLanCutClanWarAction brain = Boss<BossBoLanCutClanWarAction, BossBoLanCutCollision>("BossBoLanCut", false);
        GameObject boss = brain.gameObject;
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
        brain.bossSpitFire.effectSpitFirePrefab = Effect("SeaOfFire").GetComponent<ParticleSystem>();
        brain.bossSpitFire.effectTu = Make("EffectTu", spitFire).AddComponent<ParticleSystem>();
        brain.bossSpitFire.gun = Gun(spitFire, "Gun", bullet, 160f, 180f, 200f);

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

    static GameObject MeteorPrefab(GameObject bullet)
    {
        GameObject meteor = Prefab("Meteor");
        meteor.AddComponent<UbhBullet>();
        meteor.AddComponent<EnemyAction2017>().maxHP = 30;
        UbhShotCtrl burst = Gun(meteor, "Burst", bullet, 0f, 90f, 180f, 270f);
        burst.m_shotList.ForEach(shotInfo => shotInfo.m_afterDelay = 0f);
        EnemyBody<BossBoLanCutThienThachCollision>(meteor).gun = burst;
        return meteor;
    }

    static GameObject BossNhenCua()
    {
        BossNhenCuaClanWarAction brain = Boss<BossNhenCuaClanWarAction, BossNhenCuaClanWarCollision>("BossNhenCua", false);
        GameObject boss = brain.gameObject;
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
        brain.bossNhenCuaShootRandom.randomBulletPrefab = GunPrefab("RandomBullet", bullet, 5);
        brain.bossNhenCuaShootRandom.effect = Make("Effect", random).AddComponent<ParticleSystem>();
        GameObject spawnBaby = Make("SpawnSpiderBaby", boss);
        spawnBaby.AddComponent<Animator>();
        brain.bossSpawnSpiderBaby = spawnBaby.AddComponent<BossNhenClanWarSpawnSpiderBaby>();
        brain.bossSpawnSpiderBaby.bossActionIns = brain;
        brain.bossSpawnSpiderBaby.tranSpawnBaby = At(Make("SpawnPoint", spawnBaby), 0f, 0f).transform;

        GameObject missile = Prefab("Missile");
        missile.AddComponent<UbhBullet>();
        BossNhenCuaBulletMissileControll missileControll = missile.AddComponent<BossNhenCuaBulletMissileControll>();
        missileControll.initialVelocity = 2f;
        missileControll.acceleration = 2f;
        missileControll.speedRotation = 4f;
        missileControll.timeFollow = 1.5f;
        GameObject missileGun = Make("GunMissile", boss);
        CtrMissileBossNhenClanWarControll missileShot = missileGun.AddComponent<CtrMissileBossNhenClanWarControll>();
        missileShot.m_bulletPrefab = missile;
        UbhShotCtrl gunMissile = missileGun.AddComponent<UbhShotCtrl>();
        gunMissile.m_shotList.Add(new UbhShotCtrl.ShotInfo { m_shotObj = missileShot });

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

    static T NhenWeapon<T>(GameObject boss, string name) where T : MonoBehaviour
    {
        GameObject weapon = Make(name, boss);
        Anim(weapon, "isAttack1", (0.5f, "ShootMainWeaponStep2"));
        Anim(weapon, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        return weapon.AddComponent<T>();
    }

    static GameObject BossThienSu()
    {
        BossThienSuClanWarAction brain = Boss<BossThienSuClanWarAction, EnemyCollisionBase>("BossThienSu", true);
        GameObject boss = brain.gameObject;
        GameObject bullet = EnemyBulletPrefab();
        GameObject aming = Make("AmingGun", boss);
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
        brain.bossArrowGun.laserRotationPhase1 = 40f;
        brain.bossArrowGun.durationRotationPhase1 = 1.5f;
        brain.bossArrowGun.effectLaser = Make("EffectLaser", arrow).AddComponent<ParticleSystem>();
        brain.bossArrowGun.bossActionObj = brain;
        GameObject laser = Make("Laser", arrow);
        brain.bossArrowGun.tweenRotLaser = laser.AddComponent<TweenRotation>();
        brain.bossArrowGun.tweenRotLaser.enabled = false;
        brain.bossArrowGun.listGun = new[] { Gun(laser, "Gun", bullet, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f, 180f) };

        GameObject boomerang = Make("BoomerangGun", boss);
        Anim(boomerang, "isAttack2", (1.5f, "ShootMainWeaponStep3"));
        brain.bossBoomerangGun = boomerang.AddComponent<BossThienSuBoomerangGun>();
        brain.bossBoomerangGun.gunCtrlList = new[] { Gun(boomerang, "Gun", bullet, 135f, 225f) };

        GameObject boomerangRandom = Make("BoomerangRandom", boss);
        Anim(boomerangRandom, "isAttack2", (1f, "ShootBoomerangRandomStep3"));
        brain.bossBoomerangRandom = boomerangRandom.AddComponent<BossThienSuBoomerangRandom>();
        brain.bossBoomerangRandom.gun = Gun(boomerangRandom, "Gun", bullet, 180f);
        brain.bossBoomerangRandom.gunBoomerangRandomPrefab = GunPrefab("BoomerangRain", bullet, 4);

        brain.phaseData = new[]
        {
            Phase(10f, Action(brain, "ShootAmingWeapon", 3f, gunAming), Action(brain, "ShootArrow", 6f)),
            Phase(10f, Loop(Action(brain, "ShootBoomerang", 2f), 4f), Action(brain, "ShootBoomerangRandom", 2f))
        };
        return boss;
    }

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

    static PhaseDataChangeTime Phase(float timeInPhase, params ActionInPhase[] actions)
    {
        return new PhaseDataChangeTime
        {
            timeInPhase = timeInPhase,
            listActionInPhase = actions,
            listActionOverride = new ListActionOverride { actionInOverride = new ActionInOverride[0] }
        };
    }

    static ActionInPhase Action(MonoBehaviour brain, string name, float timeNextAction, params UbhShotCtrl[] guns)
    {
        ActionInPhase action = new ActionInPhase
        {
            actionName = name,
            action = new UnityEvent(),
            timeNextAction = timeNextAction,
            bulletData = Array.ConvertAll(guns, gun => new BulletData { bulletInfo = gun, timeNextShoot = 0.3f })
        };
        action.action.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), brain, name));
        return action;
    }

    static ActionInPhase Loop(ActionInPhase action, float timeLoop)
    {
        action.isLoop = true;
        action.timeLoop = timeLoop;
        return action;
    }

    static Animator Anim(GameObject gameObject, string state, params (float time, string function)[] events)
    {
        Animator animator = gameObject.GetComponent<Animator>() ?? gameObject.AddComponent<Animator>();
        EngineLoop.SetAnimation(animator, state, Array.ConvertAll(events, e => new AnimationEvent { time = e.time, functionName = e.function }));
        return animator;
    }

    static UbhShotCtrl Gun(GameObject parent, string name, GameObject bullet, params float[] angles)
    {
        return Shots(Make(name, parent), bullet, angles);
    }

    static UbhShotCtrl GunPrefab(string name, GameObject bullet, int shots)
    {
        float[] angles = new float[shots];
        for (int i = 0; i < shots; i++)
        {
            angles[i] = 150f + 60f * i / (shots - 1);
        }
        return Shots(Prefab(name), bullet, angles);
    }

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

    static GameObject EnemyBulletPrefab()
    {
        GameObject bullet = Prefab("EnemyBullet");
        bullet.AddComponent<UbhBullet>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.15f;
        return bullet;
    }

    static GameObject SpawnBulletPrefab()
    {
        GameObject bullet = EnemyBulletPrefab();
        bullet.name = "SpawnBullet";
        bullet.AddComponent<BulletBossEventSummerSpawn>();
        return bullet;
    }

    static EnemyHPbar HPBar(GameObject parent, string name)
    {
        GameObject bar = Make(name, parent);
        EnemyHPbar hpBar = bar.AddComponent<EnemyHPbar>();
        EngineLoop.SetField(hpBar, "hpFill", Make("Fill", bar).transform);
        return hpBar;
    }
}
