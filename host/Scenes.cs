using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    public static void Open(string name)
    {
        Deserializer.Deserialize(Resources.Load<SerializableSet>("SerializableSet"));
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        SceneManager.LoadScene(name);
        EngineLoop.Tick(EngineLoop.FrameTime);
    }

    public static void Print()
    {
        Scene scene = SceneManager.GetActiveScene();
        Console.WriteLine("Scene " + scene.name);
        foreach (GameObject root in scene.GetRootGameObjects())
        {
            Print(root.transform, "  ", false);
        }
    }

    static void Build(string name)
    {
        if (name == "Home")
        {
            BuildHome();
        }
        else if (name.StartsWith("Level"))
        {
            BuildBattle();
        }
    }

    static void BuildHome()
    {
        GameObject screen = Make("LoadingScreen", null);
        GameObject homeUI = Make("HomeUI", screen);
        GameObject mainUI = Make("MainUI", screen);
        homeUI.SetActive(false);
        mainUI.SetActive(false);
        UILabel percent = Make("Percent", screen).AddComponent<UILabel>();
        GameObject tooltip = Make("Tooltip", screen);
        EngineLoop.SetField(tooltip.AddComponent<LoadingSceneTooltip>(), "lToolTip", tooltip.AddComponent<UILabel>());
        LoadingSceneManager loading = screen.AddComponent<LoadingSceneManager>();
        EngineLoop.SetField(loading, "percentText", percent);
        EngineLoop.SetField(loading, "homeUI", homeUI);
        EngineLoop.SetField(loading, "mainUI", mainUI);
        screen.SetActive(true);
    }

    static void BuildBattle()
    {
        GameObject popups = Make("PopupManagerDortalor", null);
        EngineLoop.SetField(popups.AddComponent<PopupManagerDortalor>(), "notificationTextPrefab", NotificationTextPrefab());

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

        GameObject level = Make("LevelManagerCore", null);
        level.AddComponent<LevelManagerCore>();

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

        foreach (GameObject root in new[] { popups, main, level, top, button, players })
        {
            root.SetActive(true);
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
            prefab.AddComponent<Aircraft>();
            prefab.AddComponent<SpriteRenderer>();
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

    static ParticleSystem Particle(GameObject parent)
    {
        GameObject particle = Make("particle", parent);
        particle.AddComponent<Renderer>();
        return particle.AddComponent<ParticleSystem>();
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

    static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name, null);
        EngineLoop.MakePrefab(prefab);
        return prefab;
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        if (parent == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.transform.SetParent(parent.transform);
        }
        return gameObject;
    }

    static void Print(Transform transform, string indent, bool shipsOnly)
    {
        string ship = Ship(transform.gameObject);
        if (!transform.gameObject.activeSelf || (shipsOnly && ship == ""))
        {
            return;
        }
        Console.WriteLine(indent + transform.gameObject.name + Widget(transform.gameObject) + ship);
        for (int i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), indent + "  ", shipsOnly || ship != "");
        }
    }

    static string Widget(GameObject gameObject)
    {
        UILabel label = gameObject.GetComponent<UILabel>();
        UISprite sprite = gameObject.GetComponent<UISprite>();
        return (label != null ? " \"" + label.text + "\"" : "") + (sprite != null ? " sprite " + sprite.spriteName : "");
    }

    static string Ship(GameObject gameObject)
    {
        Aircraft aircraft = gameObject.GetComponent<Aircraft>();
        Wingman wingman = gameObject.GetComponent<Wingman>();
        Wing wing = gameObject.GetComponent<Wing>();
        if (aircraft != null)
        {
            return ": aircraft " + aircraft.AircraftType + " rank " + aircraft.rank + ", main weapon levels " + aircraft.mainWeaponPowerLevel + "/"
                + aircraft.mainWeaponQuantityLevel + "/" + aircraft.mainWeaponSpeedLevel + ", second weapon levels " + aircraft.secondWeaponPowerLevel + "/"
                + aircraft.secondWeaponSpeedLevel + ", skills " + aircraft.usingSkillNumber;
        }
        if (wingman != null)
        {
            return ": " + wingman.typePlaneShot + " " + wingman.WingmanType + " rank " + wingman.rank + ", level " + wingman.powerLevel;
        }
        return wing != null ? ": wing " + wing.WingType + " rank " + wing.rank + ", level " + wing.powerLevel : "";
    }
}
