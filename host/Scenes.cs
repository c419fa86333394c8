using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    public static void Open(string name)
    {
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
            Print(root.transform, "  ");
        }
    }

    static void Build(string name)
    {
        if (name == "Home")
        {
            BuildHome();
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

    static void Print(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        UILabel label = transform.gameObject.GetComponent<UILabel>();
        Console.WriteLine(indent + transform.gameObject.name + (label != null ? " \"" + label.text + "\"" : ""));
        for (int i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), indent + "  ");
        }
    }
}
