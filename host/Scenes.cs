/*
 * Builds scene contents in code once a scene loads, then prints the resulting object trees. Open
 * deserializes the serializable set, names layer 8, registers Build as a sceneLoaded handler and
 * loads the scene. Build picks a builder by scene name, and the builders wire components together
 * through EngineLoop.SetField by field name. Make creates root objects inactive, so components are
 * attached while the root is inactive and activated afterwards. Print walks the active scene and
 * the popup manager's scene, describing labels, sprites and ship or enemy state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZenveZa;

public static partial class Scenes
{
    public static int relayPort;

    public static void Open(string name, string boss = null)
    {
        Deserializer.Deserialize(Resources.Load<SerializableSet>("SerializableSet"));
        EngineLoop.SetLayerName(8, "Enemy");
        // The handler captures boss and stays registered, so each later scene load in the run is
        // also built with the same boss argument.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name, boss);
        SceneManager.LoadScene(name);
        EngineLoop.Tick(EngineLoop.FrameTime);
    }

    public static void Print()
    {
        // When a PopupManager exists, its scene is listed second.
        List<Scene> scenes = new List<Scene> { SceneManager.GetActiveScene() };
        PopupManager popupManager = UnityEngine.Object.FindObjectOfType<PopupManager>();
        if (popupManager != null)
        {
            scenes.Add(popupManager.gameObject.scene);
        }
        foreach (Scene scene in scenes)
        {
            Console.WriteLine("Scene " + scene.name);
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                Print(root.transform, "  ", false);
            }
        }
    }

    static void Build(string name, string boss)
    {
        // Any name starting with Level goes to the battle builder. A name that matches none of the
        // three cases gets nothing built.
        if (name == "Home")
        {
            BuildHome();
        }
        else if (name.StartsWith("Level"))
        {
            BuildBattle(boss);
        }
        else if (name == "PVPMain")
        {
            BuildPvPMain();
        }
    }

    static void BuildHome()
    {
        GameObject screen = LoadingScreen();

        GameObject popups = Make("PopupManager", null);
        PopupManager popupManager = popups.AddComponent<PopupManager>();
        EngineLoop.SetField(popupManager, "chatWorldPopup", Hidden("ChatWorldPopup", popups));
        EngineLoop.SetField(popupManager, "chatWorld", Hidden("ChatWorld", popups));
        Popup(popupManager, "syncPopup", "SyncPopup", "SyncPlayerCode");
        Popup(popupManager, "invitePopup", "InvitePopup", "InvitePlayerCode", "InviteBet");
        Popup(popupManager, "claimPopup", "ClaimPopup", "ClaimItems");
        Popup(popupManager, "toast", "Toast", "Toast");
        Popup(popupManager, "textRunningPopup", "TextRunningPopup", "TextRunning");
        GameObject toasts = ToastManager();
        GameObject[] homeScreen = BuildHomeScreen(popupManager, toasts);
        GameObject listeners = Make("SendListenerManager", null);
        listeners.AddComponent<SendListenerManager>();

        GameObject net = Make("Net", null);
        net.AddComponent<OSNet.NetManager>();
        ConnectManager connectManager = net.AddComponent<ConnectManager>();
        // The client is pointed at the CoopRelay that Main created on the local machine.
        connectManager.hostIp = "127.0.0.1";
        connectManager.hostPort = relayPort;

        // Roots are activated only after all wiring is done, with net first. Activating them
        // earlier would let their components wake while fields are still unset.
        foreach (GameObject root in new[] { net, screen, popups, toasts, homeScreen[0], homeScreen[1], homeScreen[2], listeners })
        {
            root.SetActive(true);
        }
    }

    static void BuildPvPMain()
    {
        GameObject screen = LoadingScreen();
        GameObject ui = Make("PvPUIManager", null);
        ui.AddComponent<PvPUIManager>().popupFindPvP = Make("PopupFindPvP", ui).AddComponent<PopupFindPvP>();
        screen.SetActive(true);
        ui.SetActive(true);
    }

    /// <summary>
    /// Builds the loading screen root with its HomeUI and MainUI children hidden, plus a percent
    /// label and a tooltip label, and hands them to LoadingSceneManager by field name. The root
    /// comes back inactive for the caller to activate.
    /// </summary>
    static GameObject LoadingScreen()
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
        return screen;
    }

    /// <summary>
    /// Creates an inactive popup under the popup manager and stores it in the given field. For each
    /// label name it adds a UILabel child stored in the field named with an l prefix; for example,
    /// InvitePlayerCode and InviteBet fill lInvitePlayerCode and lInviteBet.
    /// </summary>
    static void Popup(PopupManager popupManager, string field, string name, params string[] labels)
    {
        GameObject popup = Make(name, popupManager.gameObject);
        EngineLoop.SetField(popupManager, field, popup);
        foreach (string label in labels)
        {
            EngineLoop.SetField(popupManager, "l" + label, Make(label, popup).AddComponent<UILabel>());
        }
        popup.SetActive(false);
    }

    /// <summary>
    /// Returns an inactive, parentless object registered through EngineLoop.MakePrefab.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name, null);
        EngineLoop.MakePrefab(prefab);
        return prefab;
    }

    /// <summary>
    /// Parentless objects start inactive so that components added afterwards don't wake during
    /// wiring. Children keep their default active flag and follow their parent. Passing false to
    /// SetParent keeps the child's local transform values.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        if (parent == null)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.transform.SetParent(parent.transform, false);
        }
        return gameObject;
    }

    /// <summary>
    /// Prints depth first, two spaces deeper per level. Inactive objects print with "(hidden)" and
    /// their children are skipped. Once an object has a ship description, shipsOnly passes down, so
    /// its descendants print only if they describe something themselves.
    /// </summary>
    static void Print(Transform transform, string indent, bool shipsOnly)
    {
        string ship = Ship(transform.gameObject);
        if (shipsOnly && ship == "")
        {
            return;
        }
        if (!transform.gameObject.activeSelf)
        {
            Console.WriteLine(indent + transform.gameObject.name + " (hidden)");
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
        // For example, a label "Play" with a sprite named btn gives "Play" sprite btn.
        return (label != null ? " \"" + label.text + "\"" : "") + (sprite != null ? " sprite " + sprite.spriteName : "");
    }

    /// <summary>
    /// Returns the first match in this order: Aircraft, Wingman, Wing, bullet pool, shield core,
    /// BaseEnemy. An empty string means no match, and Print treats that as "not a ship".
    /// </summary>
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
        if (wing != null)
        {
            return ": wing " + wing.WingType + " rank " + wing.rank + ", level " + wing.powerLevel;
        }
        UbhObjectPool bulletPool = gameObject.GetComponent<UbhObjectPool>();
        if (bulletPool != null)
        {
            // Counts only the active child bullets whose m_shooting flag is set.
            return ": bullets in flight " + Array.FindAll(bulletPool.GetComponentsInChildren<UbhBullet>(), bullet => bullet.m_shooting).Length;
        }
        BossEventSummerShieldCore shieldCore = gameObject.GetComponent<BossEventSummerShieldCore>();
        if (shieldCore != null)
        {
            return ": shield core HP " + shieldCore.curHpShieldCore + "/" + shieldCore.hpShieldCore + (shieldCore.shield.gameObject.activeSelf ? ", shielded" : "");
        }
        BaseEnemy enemy = gameObject.GetComponent<BaseEnemy>();
        if (enemy == null)
        {
            return "";
        }
        string text = ": enemy HP " + enemy.currentHP + "/" + enemy.maxHP + " at " + enemy.transform.position;
        // phase and time are read by reflection as public instance fields, so they appear only for
        // enemy types that declare them.
        foreach (string name in new[] { "phase", "time" })
        {
            FieldInfo field = enemy.GetType().GetField(name);
            text += field != null ? ", " + name + " " + field.GetValue(enemy) : "";
        }
        return text;
    }
}
