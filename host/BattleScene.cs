using System;
using System.Collections.Generic;
using PathologicalGames;
using SWS;
using UnityEngine;
using ZenveZa;
using ZenveZa.Demo;

public static partial class Scenes
{
    static void BuildBattle(string boss)
    {
        GameObject popups = ToastManager();

        GameObject main = Make("MainScene", null);
        GameObject pause = Make("PopupPause", main);
        EngineLoop.SetField(pause.AddComponent<PopupSetting>(), "btnRestart", Make("BtnRestart", pause));
        pause.SetActive(false);
        GameObject skills = Make("PanelSkill", main);
        SkillController skillController = skills.AddComponent<SkillController>();
        EngineLoop.SetField(skillController, "lSkillNumber", Make("SkillNumber", skills).AddComponent<UILabel>());
        EngineLoop.SetField(skillController, "btnWingSkill", Make("BtnWingSkill", skills));
        MainScene mainScene = main.AddComponent<MainScene>();
        mainScene.skillControllerScript = skillController;
        mainScene.popupPause = pause;
        mainScene.cameraTk2d = Make("Camera", main).AddComponent<Camera>();
        mainScene.posAnchorTopLeft = At(Make("AnchorTopLeft", main), -3f, 5f).transform;
        mainScene.posAnchorBottomRight = At(Make("AnchorBottomRight", main), 3f, -5f).transform;
        mainScene.posAnchorTop = At(Make("AnchorTop", main), 0f, 5f).transform;
        mainScene.posAnchorBottom = At(Make("AnchorBottom", main), 0f, -5f).transform;

        GameObject panelBoss = Make("PanelBossHealbar", null);
        PanelBossHealbar panelBossHealbar = panelBoss.AddComponent<PanelBossHealbar>();
        panelBossHealbar.lTimerBossEvent = Make("TimerBossEvent", panelBoss).AddComponent<UILabel>();
        panelBossHealbar.lTimerBossEvent.gameObject.SetActive(false);
        EngineLoop.SetField(panelBossHealbar, "bossHealbar", HPBar(panelBoss, "BossHealbar"));

        GameObject pools = Make("Pools", null);
        foreach (string poolName in new[] { "EnemyPool", "ExplosionPool", "BulletPlayerPool" })
        {
            Make(poolName, pools).AddComponent<SpawnPool>().poolName = poolName;
        }
        GameObject effects = Make("EffectList", null);
        EffectList effectList = effects.AddComponent<EffectList>();
        effectList.bossDie = Effect("BossDie").transform;
        effectList.enemyDie = Effect("EnemyDie").transform;
        effectList.enemyTriggerBullet = Effect("EnemyTriggerBullet").transform;
        effectList.enemyTriggerBulletBurstShot = Effect("EnemyTriggerBulletBurstShot").transform;
        effectList.enemyTriggerBulletLightingBolt = Effect("EnemyTriggerBulletLightingBolt").transform;

        GameObject background = Make("Background", null);
        EngineLoop.SetField(background.AddComponent<ChangeBackground>(), "background", Make("Stars", background).transform);

        Transform enemy = EnemyPrefab();
        GameObject level = Make("LevelManagerCore", null);
        TurnDesign turnDesign = At(Make("TurnDesign", Make("Wave1", level)), 0f, 4f).AddComponent<TurnDesign>();
        turnDesign.timeToNextEnemy = 0.3f;
        turnDesign.path = Path(turnDesign.gameObject, new Vector3(0f, 4f, 0f), new Vector3(0f, -6f, 0f));
        turnDesign.listMiniTurn = new[]
        {
            new MiniTurnExLevelInGame
            {
                enemyPrefab = enemy,
                propertyFirst = new EFirstProperty { HP = 30, speed = 2f, moveToPath = true },
                startPosition = new List<Vector2> { new Vector2(-1f, 0f), new Vector2(0f, 0f), new Vector2(1f, 0f) }
            }
        };
        TurnDesignGarlato1 turnGarlato = At(Make("TurnDesignGarlato1", Make("Wave2", level)), 0f, 5f).AddComponent<TurnDesignGarlato1>();
        turnGarlato.path = Path(turnGarlato.gameObject, new Vector3(0f, 5f, 0f), new Vector3(3f, -6f, 0f));
        turnGarlato.listMiniTurn = new[] { new MiniTurnLevelInGame { enemyPrefab = enemy, number = 2, startPosition = new List<Vector2>() } };
        turnGarlato.changeDurationCamera = new ChangeDurationCamera { changeSpeedCamera = true };
        level.AddComponent<LevelManagerCore>();

        GameObject freeWave = Make("FreeWaveGarlato", null);
        FreeTurn(freeWave, "BabySpiderBoss4", BabySpiderPrefab(), 2);
        FreeTurn(freeWave, "SpawnBuffterFly", ButterflyPrefab(), 1);
        freeWave.AddComponent<FreeWaveGarlato>();

        GameObject top = Make("PanelUITop", null);
        EngineLoop.SetField(top.AddComponent<PanelUITop>(), "lLife", Make("Life", top).AddComponent<UILabel>());

        GameObject button = Make("MainButton", null);
        button.AddComponent<MainButton>().pauseButton = button.AddComponent<tk2dButton>();

        GameObject players = Make("AllPlayerManager", null);
        AllPlayerManager allPlayerManager = players.AddComponent<AllPlayerManager>();
        allPlayerManager.playerCampaign = Player("PlayerCampaign", players, TypePlayerByModeEnum.CampaignPlayer);
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            allPlayerManager.playerCoop = Player("PlayerCoop", players, TypePlayerByModeEnum.PvP2v2Player);
        }

        foreach (GameObject root in new[] { popups, main, panelBoss, pools, effects, background, level, freeWave, top, button, players })
        {
            root.SetActive(true);
        }
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp || GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            GameObject pvp = Make("InGamePvP", null);
            InGamePvP inGamePvP = pvp.AddComponent<InGamePvP>();
            foreach (string label in new[] { "TimeRemaining", "OpponentScore", "TeamScore", "TeammateLife" })
            {
                EngineLoop.SetField(inGamePvP, "l" + label, Make(label, pvp).AddComponent<UILabel>());
            }
            pvp.SetActive(true);
        }
        if (boss != null)
        {
            BuildBoss(boss).SetActive(true);
        }
    }

    static PlayerInit Player(string name, GameObject parent, TypePlayerByModeEnum type)
    {
        GameObject player = Make(name, parent);
        PlayerInit playerInit = player.AddComponent<PlayerInit>();
        playerInit.typePlayerByMode = type;
        playerInit.playerControllerScript = player.AddComponent<PlayerController>();
        playerInit.wingmanMoveScript = Make("Wingmen", player).AddComponent<WingmanMove>();
        EngineLoop.SetField(playerInit.wingmanMoveScript, "playerInit", playerInit);

        GameObject[] aircraftPrefabs = new GameObject[(int)AircraftTypeEnum.ThunderBolt];
        foreach (AircraftTypeEnum aircraftType in Enum.GetValues(typeof(AircraftTypeEnum)))
        {
            GameObject prefab = Prefab(aircraftType.ToString());
            prefab.tag = "player";
            prefab.AddComponent<Aircraft>();
            prefab.AddComponent<SpriteRenderer>();
            prefab.AddComponent<CircleCollider2D>().isTrigger = true;
            Make("Mask", prefab).AddComponent<SpriteMask>();
            GameObject tail = Make("particle_duoi", prefab);
            Particle(Particle(tail).gameObject);
            Particle(Particle(tail).gameObject);
            aircraftPrefabs[(int)aircraftType - 1] = prefab;
        }
        EngineLoop.SetField(playerInit, "listAircraftPrefab", aircraftPrefabs);

        GameObject[] wingmanPrefabs = new GameObject[Enum.GetValues(typeof(WingmanTypeEnum)).Length - 1];
        for (int i = 0; i < wingmanPrefabs.Length; i++)
        {
            wingmanPrefabs[i] = Prefab(((WingmanTypeEnum)(i + 1)).ToString());
            wingmanPrefabs[i].AddComponent<Wingman>();
            wingmanPrefabs[i].AddComponent<SpriteRenderer>();
            Particle(Make("particle_duoi", wingmanPrefabs[i]));
        }
        EngineLoop.SetField(playerInit, "listWingmanPrefab", wingmanPrefabs);

        GameObject[] wingPrefabs = new GameObject[Enum.GetValues(typeof(WingTypeEnum)).Length - 1];
        for (int i = 0; i < wingPrefabs.Length; i++)
        {
            wingPrefabs[i] = Prefab(((WingTypeEnum)(i + 1)).ToString());
            wingPrefabs[i].AddComponent<Wing>();
            GameObject feathers = Make("feathers", wingPrefabs[i]);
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

    static void FreeTurn(GameObject freeWave, string name, Transform enemy, int number)
    {
        FreeTurnGarlato freeTurn = Make(name, freeWave).AddComponent<FreeTurnGarlato>();
        freeTurn.spawnInTarget = true;
        freeTurn.timeToNextEnemy = 0.2f;
        freeTurn.listMiniTurn = new[] { new MiniTurnEx1 { enemyPrefab = enemy, number = number } };
    }

    static PathManager Path(GameObject turn, params Vector3[] points)
    {
        PathManager path = Make("Path", turn).AddComponent<PathManager>();
        path.waypoints = Array.ConvertAll(points, point => At(Make("Waypoint", path.gameObject), point.x, point.y).transform);
        return path;
    }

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
        bomb.effect = Effect("ButterflyExplosion");
        return butterfly.transform;
    }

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
        GameObject popups = Make("PopupManagerDortalor", null);
        PopupManagerDortalor popupManagerDortalor = popups.AddComponent<PopupManagerDortalor>();
        EngineLoop.SetField(popupManagerDortalor, "notificationTextPrefab", NotificationTextPrefab());
        EngineLoop.SetField(popupManagerDortalor, "popups", new PopupList { popups = new GameObject[0] });
        return popups;
    }

    static GameObject NotificationTextPrefab()
    {
        GameObject prefab = Prefab("NotificationText");
        NotificationText notificationText = prefab.AddComponent<NotificationText>();
        notificationText.sBgNotifiButton = prefab.AddComponent<UISprite>();
        notificationText.tweenPosition = prefab.AddComponent<TweenPosition>();
        notificationText.lNotifiButton = Make("Label", prefab).AddComponent<UILabel>();
        return prefab;
    }
}
