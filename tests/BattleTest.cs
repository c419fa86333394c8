/*
 * Base for scene tests. Its constructor runs before every test and resets EngineLoop, PlayerPrefs
 * and the static game caches, and Dispose resets the loop again, so no test sees another's objects
 * or settings. Helpers open a level and return the campaign player, fetch a boss, move the ship
 * aside, spawn a player bullet and read the life label.
 */
using System;
using UnityEngine;

public abstract class BattleTest : IDisposable
{
    protected BattleTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        GameContext.modeGamePlay = GameContext.ModeGamePlay.None;
        CacheGame.numItemPowerUpUse = 0;
        CacheGame.numLifeUpUse = 0;
        CacheGame.numUsingSkill = 0;
        CachePvp.MyTeamate = null;
        HomeInitData.isRoyalPackSubscribed = false;
    }

    public void Dispose()
    {
        EngineLoop.Reset();
    }

    protected static PlayerInit Open(string scene, string boss = null)
    {
        Scenes.Open(scene, boss);
        return AllPlayerManager.Instance.playerCampaign;
    }

    protected static T Boss<T>(string boss) where T : BossAction
    {
        Aside(Open("Level1", boss));
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static PlayerInit Aside(PlayerInit player)
    {
        player.Aircraft.transform.position = new Vector3(-3f, -4f, 0f);
        return player;
    }

    /// <summary>
    /// Built bare, with a trigger collider, the PlayerBullet tag and a power value. It hits on the
    /// next EngineLoop tick, which is why the tests assert after one frame.
    /// </summary>
    protected static BulletPlayerValue PlayerBullet(Vector3 position, int power)
    {
        GameObject bullet = new GameObject("PlayerBullet");
        bullet.tag = "PlayerBullet";
        bullet.transform.position = position;
        bullet.AddComponent<UbhBullet>();
        bullet.AddComponent<CircleCollider2D>().isTrigger = true;
        BulletPlayerValue value = bullet.AddComponent<BulletPlayerValue>();
        value.power = power;
        return value;
    }

    protected static string Life()
    {
        return SceneObjects.Find("Life").GetComponent<UILabel>().text;
    }
}
