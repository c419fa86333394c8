/*
 * Checks the loading screen in two ways. LoadSceneHomeUI must show a percent that climbs from 0 to
 * 100 frame by frame before switching scenes, and enabling the screen must pick from eleven
 * localized tips. The assembly attribute turns off parallel test runs, because tests share
 * EngineLoop, scenes and static singletons. The constructor and Dispose reset EngineLoop around
 * each test.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingScreenTests : IDisposable
{
    public LoadingScreenTests()
    {
        EngineLoop.Reset();
        Scenes.Open("Home");
    }

    public void Dispose()
    {
        EngineLoop.Reset();
    }

    [Fact]
    public void LoadSceneHomeUICountsToHundredThenOpensTheScene()
    {
        PopupManager popups = PopupManager.Instance;
        GameObject chat = popups.transform.Find("ChatWorldPopup").gameObject;
        // The world chat is opened first so the test can show that loading hides it, along with
        // MainUI.
        chat.SetActive(true);
        UILabel percent = SceneObjects.Find("Percent").GetComponent<UILabel>();

        LoadingSceneManager.Instance.LoadSceneHomeUI("PVPMain");

        Assert.True(SceneObjects.Find("HomeUI").activeSelf);
        Assert.False(SceneObjects.Find("MainUI").activeSelf);
        Assert.False(chat.activeSelf);
        List<int> shown = new List<int>();
        // Samples the label once per frame for at most 30 frames, stopping when the active scene
        // is no longer Home. The values must start at 0, end at 100, never fall, and span more
        // than three frames.
        for (int frame = 0; frame < 30 && SceneManager.GetActiveScene().name == "Home"; frame++)
        {
            shown.Add(int.Parse(percent.text.TrimEnd('%')));
            EngineLoop.Tick(EngineLoop.FrameTime);
        }
        Assert.Equal("PVPMain", SceneManager.GetActiveScene().name);
        Assert.Equal(0, shown[0]);
        Assert.Equal(100, shown[shown.Count - 1]);
        Assert.True(shown.Count > 3);
        for (int i = 1; i < shown.Count; i++)
        {
            Assert.True(shown[i] >= shown[i - 1]);
        }
        // Unity's overloaded == reports the destroyed label as null after the scene change, while
        // the PopupManager singleton survives it.
        Assert.True(percent == null);
        Assert.True(PopupManager.Instance == popups);
    }

    [Fact]
    public void EnablingTheLoadingScreenShowsEachTipInEnglish()
    {
        string[] tips =
        {
            ScriptLocalization.tooltip_loading_scene_1, ScriptLocalization.tooltip_loading_scene_2,
            ScriptLocalization.tooltip_loading_scene_3, ScriptLocalization.tooltip_loading_scene_4,
            ScriptLocalization.tooltip_loading_scene_5, ScriptLocalization.tooltip_loading_scene_6,
            ScriptLocalization.tooltip_loading_scene_7, ScriptLocalization.tooltip_loading_scene_8,
            ScriptLocalization.tooltip_loading_scene_9, ScriptLocalization.tooltip_loading_scene_10,
            ScriptLocalization.tooltip_loading_scene_11
        };
        // All eleven tips must be distinct and non-empty, or the final set comparison could pass
        // with fewer.
        Assert.Equal(11, new HashSet<string>(tips).Count);
        Assert.All(tips, tip => Assert.False(string.IsNullOrEmpty(tip)));
        GameObject screen = SceneObjects.Find("LoadingScreen");
        UILabel tooltip = SceneObjects.Find("Tooltip").GetComponent<UILabel>();
        Assert.Contains(tooltip.text, tips);

        // Seed 7 fixes the random sequence, so the 200 disable-enable cycles give the same picks
        // on every run and must cover every tip.
        UnityEngine.Random.InitState(7);
        HashSet<string> seen = new HashSet<string>();
        for (int i = 0; i < 200; i++)
        {
            screen.SetActive(false);
            screen.SetActive(true);
            seen.Add(tooltip.text);
        }
        Assert.Equal(new HashSet<string>(tips), seen);
    }
}
