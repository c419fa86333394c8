/*
 * Builds the whole battle scene in code. BuildBattle creates each root object (popups, main UI,
 * boss health bar, pools, effects, background, waves, free waves, HUD, trigger zones, lightning
 * weapon, backup tiles and players), attaches components and fills their fields, then activates
 * the roots in one pass. After that it adds the PvP panel in PvP modes and, last, the named boss.
 * The helpers below it are small factories that BuildBattle and the boss builders share: prefabs
 * for enemies, bullets and effects, trigger zones, waypoint paths, lightning bolt sets, and
 * per-player aircraft, wingman and wing prefabs. Many private fields are filled through
 * EngineLoop.SetField with string names, so those strings have to stay in step with the fields on
 * the target components.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using SWS;
using UnityEngine;
using ZenveZa;
using ZenveZa.Demo;
using DigitalRuby.ThunderAndLightning;

public static partial class Scenes
{
    /// <summary>
    /// A null boss builds the scene with no boss. Any other value goes to BuildBoss, which throws
    /// ArgumentException for a name it does not know. Every root is fully wired before the
    /// activation loop further down runs.
    /// </summary>
    static void BuildBattle(string boss)
    {
        GameObject popups = ToastManager();

        GameObject main = Make("MainScene", null);
        GameObject pause = Make("PopupPause", main);
        // The restart button reaches PopupSetting through the field name "btnRestart" rather than
        // a public member.
        EngineLoop.SetField(pause.AddComponent<PopupSetting>(), "btnRestart", Make("BtnRestart", pause));
        // The pause popup keeps its own inactive flag when main is activated later, because
        // activating a parent does not change a child's own active state.
        pause.SetActive(false);
        GameObject skills = Make("PanelSkill", main);
        SkillController skillController = skills.AddComponent<SkillController>();
        EngineLoop.SetField(skillController, "lSkillNumber", Make("SkillNumber", skills).AddComponent<UILabel>());
        EngineLoop.SetField(skillController, "btnWingSkill", Make("BtnWingSkill", skills));
        MainScene mainScene = main.AddComponent<MainScene>();
        mainScene.skillControllerScript = skillController;
        mainScene.popupPause = pause;
        // The four anchors lie at (-3,5), (3,-5), (0,5) and (0,-5). They bound the same 6 by 10
        // rectangle as ZoneCheckEnemyInScene, which is centred at the origin.
        mainScene.cameraTk2d = Make("Camera", main).AddComponent<Camera>();
        mainScene.posAnchorTopLeft = At(Make("AnchorTopLeft", main), -3f, 5f).transform;
        mainScene.posAnchorBottomRight = At(Make("AnchorBottomRight", main), 3f, -5f).transform;
        mainScene.posAnchorTop = At(Make("AnchorTop", main), 0f, 5f).transform;
        mainScene.posAnchorBottom = At(Make("AnchorBottom", main), 0f, -5f).transform;

        GameObject panelBoss = Make("PanelBossHealbar", null);
        PanelBossHealbar panelBossHealbar = panelBoss.AddComponent<PanelBossHealbar>();
        panelBossHealbar.lTimerBossEvent = Make("TimerBossEvent", panelBoss).AddComponent<UILabel>();
        // The boss event timer label starts hidden. The health bar itself is wired by field name
        // through HPBar.
        panelBossHealbar.lTimerBossEvent.gameObject.SetActive(false);
        EngineLoop.SetField(panelBossHealbar, "bossHealbar", HPBar(panelBoss, "BossHealbar"));

        GameObject pools = Make("Pools", null);
        // Each pool's poolName equals the name of its GameObject, so a lookup by "EnemyPool",
        // "ExplosionPool" or "BulletPlayerPool" matches the object of the same name.
        foreach (string poolName in new[] { "EnemyPool", "ExplosionPool", "BulletPlayerPool" })
        {
            Make(poolName, pools).AddComponent<SpawnPool>().poolName = poolName;
        }
        GameObject effects = Make("EffectList", null);
        EffectList effectList = effects.AddComponent<EffectList>();
        // Each effect is its own prefab built by Effect, so every field gets a separate object
        // that carries a ParticleSystem.
        effectList.bossDie = Effect("BossDie").transform;
        effectList.enemyDie = Effect("EnemyDie").transform;
        effectList.enemyTriggerBullet = Effect("EnemyTriggerBullet").transform;
        effectList.enemyTriggerBulletBurstShot = Effect("EnemyTriggerBulletBurstShot").transform;
        effectList.enemyTriggerBulletLightingBolt = Effect("EnemyTriggerBulletLightingBolt").transform;

        GameObject background = Make("Background", null);
        EngineLoop.SetField(background.AddComponent<ChangeBackground>(), "background", Make("Stars", background).transform);

        Transform enemy = EnemyPrefab();
        GameObject level = Make("LevelManagerCore", null);
        // Wave1 is created under LevelManagerCore and TurnDesign under Wave1, then placed at world
        // (0,4), the first waypoint of its path.
        TurnDesign turnDesign = At(Make("TurnDesign", Make("Wave1", level)), 0f, 4f).AddComponent<TurnDesign>();
        turnDesign.timeToNextEnemy = 0.3f;
        turnDesign.path = Path(turnDesign.gameObject, new Vector3(0f, 4f, 0f), new Vector3(0f, 2f, 0f));
        // One mini turn holds three enemies at start offsets -1, 0 and 1 on x, each starting with
        // 30 HP and speed 2, following the path.
        turnDesign.listMiniTurn = new[]
        {
            new MiniTurnExLevelInGame
            {
                enemyPrefab = enemy,
                propertyFirst = new EFirstProperty { HP = 30, speed = 2f, moveToPath = true },
                startPosition = new List<Vector2> { new Vector2(-1f, 0f), new Vector2(0f, 0f), new Vector2(1f, 0f) }
            }
        };
        // The Wave2 path runs from (0,5) to (3,-6), diagonally past the lower edge of the 6 by 10
        // enemy zone, which sits at y = -5.
        TurnDesignGarlato1 turnGarlato = At(Make("TurnDesignGarlato1", Make("Wave2", level)), 0f, 5f).AddComponent<TurnDesignGarlato1>();
        turnGarlato.path = Path(turnGarlato.gameObject, new Vector3(0f, 5f, 0f), new Vector3(3f, -6f, 0f));
        turnGarlato.listMiniTurn = new[] { new MiniTurnLevelInGame { enemyPrefab = enemy, number = 2, startPosition = new List<Vector2>() } };
        turnGarlato.changeDurationCamera = new ChangeDurationCamera { changeSpeedCamera = true };
        // The two gimmick turns become siblings of TurnDesignGarlato1 under Wave2, found through
        // its parent. The blast bug path stops at y 3.5 and the counter bug path at y 2.
        GimmickTurn(turnGarlato.transform.parent.gameObject, "BlastBugTurn", BlastBugPrefab(), 3.5f);
        GimmickTurn(turnGarlato.transform.parent.gameObject, "CounterBugTurn", CounterBugPrefab(), 2f);
        // LevelManagerCore is attached only after both waves and all their turns exist beneath it.
        level.AddComponent<LevelManagerCore>();

        GameObject freeWave = Make("FreeWaveGarlato", null);
        // The free wave holds two free turns: two baby spiders and one butterfly. FreeWaveGarlato
        // is attached after both exist.
        FreeTurn(freeWave, "BabySpiderBoss4", BabySpiderPrefab(), 2);
        FreeTurn(freeWave, "SpawnBuffterFly", ButterflyPrefab(), 1);
        freeWave.AddComponent<FreeWaveGarlato>();

        GameObject top = Make("PanelUITop", null);
        EngineLoop.SetField(top.AddComponent<PanelUITop>(), "lLife", Make("Life", top).AddComponent<UILabel>());

        GameObject button = Make("MainButton", null);
        // MainButton and the tk2dButton it uses as its pause button sit on the same GameObject.
        button.AddComponent<MainButton>().pauseButton = button.AddComponent<tk2dButton>();

        GameObject zone = Zone("ZoneCheckEnemyInScene", null, 0f, 0f, 6f, 10f);
        GameObject deadZone = Make("DeadZone", null);
        // The four dead zones form a frame around the play area. The top bar centred at y 11 with
        // height 2 spans y 10 to 12, and the bottom bar spans -10 to -8. The side bars centred at
        // x -8 and 8, each 2 wide and 22 tall, span y -10 to 12, so they meet both horizontal
        // bars.
        Zone("DeadZone", deadZone, 0f, 11f, 18f, 2f);
        Zone("DeadZone", deadZone, 0f, -9f, 18f, 2f);
        Zone("DeadZone", deadZone, -8f, 1f, 2f, 22f);
        Zone("DeadZone", deadZone, 8f, 1f, 2f, 22f);

        GameObject lightning = Make("LightningBolt", null);
        ZaltebexLightningBolt lightningBolt = lightning.AddComponent<ZaltebexLightningBolt>();
        // Shooting and waiting times are 0.5 seconds each. numberOfEnemies is 3, the same count as
        // the bolts Bolts creates just below.
        EngineLoop.SetField(lightningBolt, "shootingTime", 0.5f);
        EngineLoop.SetField(lightningBolt, "waitingTime", 0.5f);
        EngineLoop.SetField(lightningBolt, "numberOfEnemies", 3);
        Bolts(lightningBolt, lightning);
        EngineLoop.SetField(lightningBolt, "startPoint", Make("StartPoint", lightning).transform);
        GameObject fxBeforeShoot = Make("FxBeforeShoot", lightning);
        EngineLoop.SetField(lightningBolt, "fxBeforeShoot", fxBeforeShoot.AddComponent<ParticleSystem>());
        // The pre-shot effect object starts inactive under the lightning root.
        fxBeforeShoot.SetActive(false);

        GameObject backups = Make("PanelCallingBackup", null);
        // One backup tile is made for every key in the aircraft sheet, and each key is cast
        // straight to AircraftTypeEnum. The tile count follows the sheet, not the enum.
        foreach (int index in AircraftSheet.GetDictionary().Keys)
        {
            CallingBackupTile(backups).CreateItem((AircraftTypeEnum)index);
        }

        GameObject players = Make("AllPlayerManager", null);
        AllPlayerManager allPlayerManager = players.AddComponent<AllPlayerManager>();
        allPlayerManager.playerCampaign = Player("PlayerCampaign", players, TypePlayerByModeEnum.CampaignPlayer);
        // A coop player is built only in PVP2vs2 mode, with its own separate set of prefabs from
        // another Player call.
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            allPlayerManager.playerCoop = Player("PlayerCoop", players, TypePlayerByModeEnum.PvP2v2Player);
        }

        // These roots are activated together, after all wiring is done. Children that were set
        // inactive above, such as the pause popup, the boss timer label and the pre-shot effect,
        // keep their own inactive flag.
        foreach (GameObject root in new[] { popups, main, panelBoss, pools, effects, background, level, freeWave, top, button, zone, deadZone, lightning, backups, players })
        {
            root.SetActive(true);
        }
        // The PvP panel is built after the main activation loop and activates itself. It appears
        // in both pvp and PVP2vs2 modes.
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp || GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            GameObject pvp = Make("InGamePvP", null);
            InGamePvP inGamePvP = pvp.AddComponent<InGamePvP>();
            foreach (string label in new[] { "TimeRemaining", "OpponentScore", "TeamScore", "TeammateLife" })
            {
                // The field names are "l" plus the label, for example "lTimeRemaining" and
                // "lTeammateLife".
                EngineLoop.SetField(inGamePvP, "l" + label, Make(label, pvp).AddComponent<UILabel>());
            }
            pvp.SetActive(true);
        }
        if (boss != null)
        {
            BuildBoss(boss).SetActive(true);
        }
    }

    /// <summary>
    /// Builds one player holder with its controller and wingman mover, then a full set of aircraft,
    /// wingman and wing prefabs for that player alone. The wingman mover gets a back reference to
    /// this PlayerInit by field name.
    /// </summary>
    static PlayerInit Player(string name, GameObject parent, TypePlayerByModeEnum type)
    {
        GameObject player = Make(name, parent);
        PlayerInit playerInit = player.AddComponent<PlayerInit>();
        playerInit.typePlayerByMode = type;
        playerInit.playerControllerScript = player.AddComponent<PlayerController>();
        playerInit.wingmanMoveScript = Make("Wingmen", player).AddComponent<WingmanMove>();
        EngineLoop.SetField(playerInit.wingmanMoveScript, "playerInit", playerInit);

        // One bullet prefab is shared by every aircraft and every gun-carrying wingman of this
        // player.
        GameObject bullet = PlayerBulletPrefab();
        // The array is as long as ThunderBolt's numeric value, and an aircraft whose value is N
        // goes into slot N-1. For example, value 1 lands in slot 0. The indexing relies on every
        // member's value lying between 1 and ThunderBolt's value.
        GameObject[] aircraftPrefabs = new GameObject[(int)AircraftTypeEnum.ThunderBolt];
        foreach (AircraftTypeEnum aircraftType in Enum.GetValues(typeof(AircraftTypeEnum)))
        {
            GameObject prefab = Prefab(aircraftType.ToString());
            prefab.tag = "player";
            prefab.AddComponent<Aircraft>();
            prefab.AddComponent<SpriteRenderer>();
            prefab.AddComponent<CircleCollider2D>().isTrigger = true;
            prefab.AddComponent<GunPlayerShotBulletHell>().m_bulletPrefab = bullet;
            Make("Mask", prefab).AddComponent<SpriteMask>();
            // The tail object receives two particle systems, and each of them gets one nested
            // particle child of its own.
            GameObject tail = Make("particle_duoi", prefab);
            Particle(Particle(tail).gameObject);
            Particle(Particle(tail).gameObject);
            aircraftPrefabs[(int)aircraftType - 1] = prefab;
        }
        EngineLoop.SetField(playerInit, "listAircraftPrefab", aircraftPrefabs);

        // There is one slot fewer than the member count. Slot i holds the type cast from i + 1, so
        // with four members the prefabs are built for values 1, 2 and 3.
        GameObject[] wingmanPrefabs = new GameObject[Enum.GetValues(typeof(WingmanTypeEnum)).Length - 1];
        for (int i = 0; i < wingmanPrefabs.Length; i++)
        {
            wingmanPrefabs[i] = Prefab(((WingmanTypeEnum)(i + 1)).ToString());
            wingmanPrefabs[i].AddComponent<Wingman>();
            wingmanPrefabs[i].AddComponent<SpriteRenderer>();
            Particle(Make("particle_duoi", wingmanPrefabs[i]));
            // The LightningBlade wingman gets a LightningWeapon with its own three bolts instead
            // of a bullet gun. Every other wingman fires the shared player bullet.
            if (i + 1 == (int)WingmanTypeEnum.LightningBlade)
            {
                LightningWeapon lightningWeapon = wingmanPrefabs[i].AddComponent<LightningWeapon>();
                Bolts(lightningWeapon, wingmanPrefabs[i]);
                lightningWeapon.topLeft = Make("TopLeft", wingmanPrefabs[i]);
                // The corners sit at local (-0.5,4) and (0.5,0.5), marking a box 1 unit wide that
                // reaches from 0.5 to 4 above the wingman.
                lightningWeapon.topLeft.transform.localPosition = new Vector3(-0.5f, 4f, 0f);
                lightningWeapon.bottomRight = Make("BottomRight", wingmanPrefabs[i]);
                lightningWeapon.bottomRight.transform.localPosition = new Vector3(0.5f, 0.5f, 0f);
            }
            else
            {
                wingmanPrefabs[i].AddComponent<GunPlayerShotBulletHell>().m_bulletPrefab = bullet;
            }
        }
        EngineLoop.SetField(playerInit, "listWingmanPrefab", wingmanPrefabs);

        // Wings use the same indexing as wingmen: slot i is the type cast from i + 1, and the
        // array has one slot fewer than the enum's member count.
        GameObject[] wingPrefabs = new GameObject[Enum.GetValues(typeof(WingTypeEnum)).Length - 1];
        for (int i = 0; i < wingPrefabs.Length; i++)
        {
            wingPrefabs[i] = Prefab(((WingTypeEnum)(i + 1)).ToString());
            wingPrefabs[i].AddComponent<Wing>();
            GameObject feathers = Make("feathers", wingPrefabs[i]);
            // Each wing carries two feather sprites, each with a TweenAlpha, plus five particle
            // children.
            for (int feather = 0; feather < 2; feather++)
            {
                GameObject sprite = Make("feather", feathers);
                sprite.AddComponent<SpriteRenderer>();
                sprite.AddComponent<TweenAlpha>();
            }
            GameObject particles = Make("particles", wingPrefabs[i]);
            for (int particle = 0; particle < 5; particle++)
            {
                Particle(particles);
            }
        }
        EngineLoop.SetField(playerInit, "listWingPrefab", wingPrefabs);
        return playerInit;
    }

    /// <summary>
    /// Builds the player bullet prefab: tagged PlayerBullet, with a 0.1 radius circle collider. Its
    /// BulletPlayerValue points at the SpriteRenderer added on the same object.
    /// </summary>
    static GameObject PlayerBulletPrefab()
    {
        GameObject bullet = Prefab("PlayerBullet");
        bullet.tag = "PlayerBullet";
        bullet.AddComponent<UbhBullet>();
        bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        bullet.AddComponent<BulletPlayerValue>().spriteBulletIns = bullet.AddComponent<SpriteRenderer>();
        return bullet;
    }

    /// <summary>
    /// Creates three inactive bolt objects under the parent. Each has a LightningBoltPrefabScript
    /// and a LightningBoltTransformTrackerScript, and the two arrays line up by index. Both
    /// ZaltebexLightningBolt and LightningWeapon receive them, so each must have fields named
    /// "lightningBoltPrefab" and "tracker".
    /// </summary>
    static void Bolts(MonoBehaviour weapon, GameObject parent)
    {
        LightningBoltPrefabScript[] bolts = new LightningBoltPrefabScript[3];
        LightningBoltTransformTrackerScript[] trackers = new LightningBoltTransformTrackerScript[3];
        for (int i = 0; i < bolts.Length; i++)
        {
            GameObject bolt = Make("Bolt", parent);
            bolts[i] = bolt.AddComponent<LightningBoltPrefabScript>();
            trackers[i] = bolt.AddComponent<LightningBoltTransformTrackerScript>();
            bolt.SetActive(false);
        }
        EngineLoop.SetField(weapon, "lightningBoltPrefab", bolts);
        EngineLoop.SetField(weapon, "tracker", trackers);
    }

    /// <summary>
    /// The tag equals the object name. Layer 2 is Unity's built-in Ignore Raycast layer. Because At
    /// sets the world position and the box keeps its default zero offset, the trigger box is
    /// centred on (x, y) with the given width and height.
    /// </summary>
    static GameObject Zone(string tag, GameObject parent, float x, float y, float width, float height)
    {
        GameObject zone = At(Make(tag, parent), x, y);
        zone.tag = tag;
        zone.layer = 2;
        BoxCollider2D box = zone.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(width, height);
        return zone;
    }

    /// <summary>
    /// Builds one backup tile. Two UILabels, three UISprites and three plain marker objects are
    /// each set on ElementCallingBackup by the field name that is also the child's name.
    /// </summary>
    static ElementCallingBackup CallingBackupTile(GameObject panel)
    {
        GameObject tile = Make("ElementCallingBackup", panel);
        ElementCallingBackup element = tile.AddComponent<ElementCallingBackup>();
        foreach (string label in new[] { "lRemainTimes", "lLevel" })
        {
            EngineLoop.SetField(element, label, Make(label, tile).AddComponent<UILabel>());
        }
        foreach (string sprite in new[] { "sIcon", "sRank", "sBG" })
        {
            EngineLoop.SetField(element, sprite, Make(sprite, tile).AddComponent<UISprite>());
        }
        foreach (string marker in new[] { "sLock", "sSelected", "sBGMask" })
        {
            EngineLoop.SetField(element, marker, Make(marker, tile));
        }
        return element;
    }

    /// <summary>
    /// A gimmick turn starts at world (0,5) and follows a straight path down to (0,y). Its single
    /// mini turn has FirstProperty off and an empty start position list.
    /// </summary>
    static void GimmickTurn(GameObject wave, string name, Transform enemy, float y)
    {
        TurnDesign turn = At(Make(name, wave), 0f, 5f).AddComponent<TurnDesign>();
        turn.path = Path(turn.gameObject, new Vector3(0f, 5f, 0f), new Vector3(0f, y, 0f));
        turn.listMiniTurn = new[] { new MiniTurnExLevelInGame { enemyPrefab = enemy, FirstProperty = false, startPosition = new List<Vector2>() } };
    }

    /// <summary>
    /// The blast bug is an enemy with 20 HP whose collision body reports to its EnemyAction2017.
    /// Its only shot fires homing bombs.
    /// </summary>
    static Transform BlastBugPrefab()
    {
        GameObject bug = Prefab("BlastBug");
        EnemyAction2017 enemyAction = bug.AddComponent<EnemyAction2017>();
        enemyAction.maxHP = 20;
        EngineLoop.SetField(EnemyBody<EnemyCollisionBase>(bug), "baseEnemy", enemyAction);
        GameObject bomb = Prefab("BlastBugBomb");
        bomb.AddComponent<UbhBullet>();
        BulletBlastBugControll control = bomb.AddComponent<BulletBlastBugControll>();
        // Each bomb starts at speed 2 with acceleration 2 and turns at rate 6. It follows for 1.2
        // seconds, and its explosion timing is 0.3.
        control.initialVelocity = 2f;
        control.acceleration = 2f;
        control.speedRotation = 6f;
        control.timeFollow = 1.2f;
        control.timeExplosive = 0.3f;
        control.particleExplosive = Effect("BlastBugExplosion");
        CtrMissibleBlastBug shot = bug.AddComponent<CtrMissibleBlastBug>();
        shot.m_bulletPrefab = bomb;
        UbhShotCtrl gun = bug.AddComponent<UbhShotCtrl>();
        // The shot list holds that single shot with a 2 second after-delay, and m_loop repeats it.
        gun.m_shotList.Add(new UbhShotCtrl.ShotInfo { m_shotObj = shot, m_afterDelay = 2f });
        gun.m_loop = true;
        // The "Fly" entry animation raises StartShotRoutine at the 1 second mark, and that event
        // starts shooting.
        EngineLoop.SetEntryAnimation(bug.AddComponent<Animator>(), "Fly", new AnimationEvent { time = 1f, functionName = "StartShotRoutine" });
        return bug.transform;
    }

    /// <summary>
    /// The counter bug has 30 HP. Its Fly animation calls Shoot at 0.5 seconds and ActiveShieldLoop
    /// at 1 second. The shield child starts inactive, and its own animator calls DeActiveShield 0.3
    /// seconds into the isDeActive state.
    /// </summary>
    static Transform CounterBugPrefab()
    {
        GameObject bug = Prefab("CounterBug");
        EnemyAction2017 enemyAction = bug.AddComponent<EnemyAction2017>();
        enemyAction.maxHP = 30;
        CounterBugShieldControl counterBug = EnemyBody<CounterBugShieldControl>(bug);
        EngineLoop.SetField(counterBug, "baseEnemy", enemyAction);
        counterBug.enemy = enemyAction;
        counterBug.animEnemy = bug.AddComponent<Animator>();
        EngineLoop.SetEntryAnimation(counterBug.animEnemy, "Fly", new AnimationEvent { time = 0.5f, functionName = "Shoot" }, new AnimationEvent { time = 1f, functionName = "ActiveShieldLoop" });
        GameObject shield = Make("Shield", bug);
        counterBug.shield = shield.AddComponent<ShieldCollision>();
        counterBug.animShield = Anim(shield, "isDeActive", (0.3f, "DeActiveShield"));
        shield.SetActive(false);
        counterBug.timeActiveShield = 1.5f;
        counterBug.timeShieldLoop = 4f;
        // A single straight shot at 180 degrees repeats in a loop with a 1 second after-delay.
        UbhShotCtrl gun = Gun(bug, "Gun", EnemyBulletPrefab(), 180f);
        gun.m_shotList[0].m_afterDelay = 1f;
        gun.m_loop = true;
        counterBug.listGun = new[] { gun };
        return bug.transform;
    }

    /// <summary>
    /// A free turn spawns at its target with 0.2 seconds between enemies. Its one mini turn holds
    /// the given prefab and count.
    /// </summary>
    static void FreeTurn(GameObject freeWave, string name, Transform enemy, int number)
    {
        FreeTurnGarlato freeTurn = Make(name, freeWave).AddComponent<FreeTurnGarlato>();
        freeTurn.spawnInTarget = true;
        freeTurn.timeToNextEnemy = 0.2f;
        freeTurn.listMiniTurn = new[] { new MiniTurnEx1 { enemyPrefab = enemy, number = number } };
    }

    /// <summary>
    /// Waypoints are kept in argument order. They are placed at world coordinates through At, so
    /// the path ignores where its turn object sits.
    /// </summary>
    static PathManager Path(GameObject turn, params Vector3[] points)
    {
        PathManager path = Make("Path", turn).AddComponent<PathManager>();
        path.waypoints = Array.ConvertAll(points, point => At(Make("Waypoint", path.gameObject), point.x, point.y).transform);
        return path;
    }

    /// <summary>
    /// The basic wave enemy has 20 HP. Its collision body reports to its BaseEnemyAI.
    /// </summary>
    static Transform EnemyPrefab()
    {
        GameObject enemy = Prefab("Enemy");
        BaseEnemyAI enemyAI = enemy.AddComponent<BaseEnemyAI>();
        enemyAI.maxHP = 20;
        EngineLoop.SetField(EnemyBody<EnemyCollisionBase>(enemy), "baseEnemy", enemyAI);
        return enemy.transform;
    }

    static Transform ButterflyPrefab()
    {
        GameObject butterfly = Prefab("Butterfly");
        EnemyAction2017 enemyAction = butterfly.AddComponent<EnemyAction2017>();
        enemyAction.maxHP = 20;
        EngineLoop.SetField(EnemyBody<EnemyCollisionBase>(butterfly), "baseEnemy", enemyAction);
        ButterflyBombController bomb = butterfly.AddComponent<ButterflyBombController>();
        bomb.animEnemy = butterfly.AddComponent<Animator>();
        // The butterfly's Fly animation calls StartFindPlayerAction at 0.5 seconds. Its explosion
        // effect is a separate prefab.
        EngineLoop.SetEntryAnimation(bomb.animEnemy, "Fly", new AnimationEvent { time = 0.5f, functionName = "StartFindPlayerAction" });
        bomb.effect = Effect("ButterflyExplosion");
        return butterfly.transform;
    }

    /// <summary>
    /// The baby spider has 40 HP, one gun firing at 180 degrees, and a damageHit of 25 on its
    /// collision component.
    /// </summary>
    static Transform BabySpiderPrefab()
    {
        GameObject spider = Prefab("BabySpider");
        EnemyAction2017 enemyAction = spider.AddComponent<EnemyAction2017>();
        enemyAction.maxHP = 40;
        EnemyNhenConClanWarCollision collision = EnemyBody<EnemyNhenConClanWarCollision>(spider);
        enemyAction.gunCtrlList = new[] { Gun(spider, "Gun", EnemyBulletPrefab(), 180f) };
        collision.damageHit = 25;
        collision.effectShoot = Make("EffectShoot", spider).AddComponent<ParticleSystem>();
        return spider.transform;
    }

    /// <summary>
    /// Sets up the body shared by all enemies and bosses: layer 8, a trigger circle collider,
    /// spline movement and the scene check. The collision component T is registered with
    /// EnemyCollisionManager. The "Sprite" child is made before any other child, which the boss
    /// builders rely on when they read GetChild(0).
    /// </summary>
    static T EnemyBody<T>(GameObject enemy) where T : EnemyCollisionBase
    {
        enemy.layer = 8;
        Make("Sprite", enemy).AddComponent<SpriteRenderer>();
        enemy.AddComponent<EnemyData>();
        enemy.AddComponent<CircleCollider2D>().isTrigger = true;
        enemy.AddComponent<splineMove>();
        enemy.AddComponent<CheckEnemyInScene>();
        T collision = enemy.AddComponent<T>();
        enemy.AddComponent<EnemyCollisionManager>().enemyCollisionBase = collision;
        return collision;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Prefab(name);
        effect.AddComponent<ParticleSystem>();
        return effect;
    }

    /// <summary>
    /// Sets the world position, not the local one, with z forced to 0.
    /// </summary>
    static GameObject At(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    static ParticleSystem Particle(GameObject parent)
    {
        GameObject particle = Make("particle", parent);
        particle.AddComponent<Renderer>();
        return particle.AddComponent<ParticleSystem>();
    }

    static GameObject ToastManager()
    {
        // The popup manager starts with an empty popup array and one notification text prefab,
        // both set by field name.
        GameObject popups = Make("PopupManagerDortalor", null);
        PopupManagerDortalor popupManagerDortalor = popups.AddComponent<PopupManagerDortalor>();
        EngineLoop.SetField(popupManagerDortalor, "notificationTextPrefab", NotificationTextPrefab());
        EngineLoop.SetField(popupManagerDortalor, "popups", new PopupList { popups = new GameObject[0] });
        return popups;
    }

    static GameObject NotificationTextPrefab()
    {
        // The notification prefab holds its background sprite and position tween on the root and
        // its text label on a "Label" child.
        GameObject prefab = Prefab("NotificationText");
        NotificationText notificationText = prefab.AddComponent<NotificationText>();
        notificationText.sBgNotifiButton = prefab.AddComponent<UISprite>();
        notificationText.tweenPosition = prefab.AddComponent<TweenPosition>();
        notificationText.lNotifiButton = Make("Label", prefab).AddComponent<UILabel>();
        return prefab;
    }
}
