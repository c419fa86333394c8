/*
 * Provides the shared base for server-driven tests, plus the login and coop groups that use it.
 * ServerTest creates a fake GameServer on the port from the NetSettings resource and a CoopRelay,
 * points Scenes at the relay and resets static CachePvp login state. It answers every client
 * connection with a NOT_LOGGED_IN session_information. Its helpers step the engine frame by frame:
 * Until and Sent poll for a condition or request, Heard collects dispatched messages, and Popup,
 * Dortalor and Toasts read UI objects. CoopSyncTests drives a second ConnectManager through the
 * relay as the teammate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.ootii.Messages;
using Mp.Pvp;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZenveZa;

public abstract class ServerTest : BattleTest, IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so relay.Port is readable when
    /// Scenes.relayPort is set.
    /// </summary>
    protected readonly GameServer server = new GameServer(Resources.Load<OSNet.NetSettings>("NetSettings").port);
    protected readonly CoopRelay relay = new CoopRelay();

    protected ServerTest()
    {
        Scenes.relayPort = relay.Port;
        // CachePvp is static and outlives each test instance, so login flags, player codes and the
        // gold order list are reset for every test.
        CachePvp.isConnectServer = false;
        CachePvp.isHomeOK = false;
        CachePvp.isSendLoadingTime = false;
        CachePvp.MyCode = 0;
        CachePvp.MyTeammateCode = 0;
        CachePvp.listOrdersGold = null;
        // Tests without a saved token expect the client to follow this reply with get_token, which
        // OpenHome waits for.
        server.Connected += () => server.Send("session_information", new { state = SCSessionInfo.NOT_LOGGED_IN });
    }

    /// <summary>
    /// Hides BattleTest's Dispose: the base teardown runs first, then the fake server and relay are
    /// stopped.
    /// </summary>
    public new void Dispose()
    {
        base.Dispose();
        server.Stop();
        relay.Stop();
    }

    /// <summary>
    /// Polls at most 300 frames, ticking one frame and sleeping 10 ms each so socket traffic has
    /// real time to arrive. The final Assert turns a timeout into a failure, and a condition
    /// already true returns without a tick.
    /// </summary>
    protected static void Until(Func<bool> condition)
    {
        for (int frame = 0; frame < 300 && !condition(); frame++)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    /// <summary>
    /// Waiting for get_token shows the connection and session reply went through before the test
    /// pushes anything.
    /// </summary>
    protected void OpenHome()
    {
        Scenes.Open("Home");
        Sent("get_token");
    }

    /// <summary>
    /// Returns a live list that gains each dispatched message's Data, so a test can wait on its
    /// Count and cast its entries.
    /// </summary>
    protected static List<object> Heard(string messageType)
    {
        List<object> heard = new List<object>();
        MessageDispatcher.AddListener(messageType, message => heard.Add(message.Data), true);
        return heard;
    }

    /// <summary>
    /// Resolves a slash path under the PopupManagerDortalor object found in the active scene; Popup
    /// uses PopupManager.Instance instead.
    /// </summary>
    protected static GameObject Dortalor(string popup)
    {
        return SceneObjects.Find("PopupManagerDortalor").transform.Find(popup).gameObject;
    }

    protected static GameObject Popup(string popup)
    {
        return PopupManager.Instance.transform.Find(popup).gameObject;
    }

    /// <summary>
    /// GetComponentsInChildren skips inactive objects by default, so only showing toasts are
    /// returned.
    /// </summary>
    protected static string[] Toasts()
    {
        return SceneObjects.Find("PopupManagerDortalor").transform.GetComponentsInChildren<NotificationText>().Select(toast => toast.lNotifiButton.text).ToArray();
    }

    /// <summary>
    /// Advances about seconds / FrameTime frames with no sleep and no condition, for checks that
    /// something does not happen within a span.
    /// </summary>
    protected static void Wait(float seconds)
    {
        for (float time = 0f; time < seconds; time += EngineLoop.FrameTime)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
        }
    }

    /// <summary>
    /// Waits for the request, then returns the payload of the earliest one with that key, even if
    /// it was sent again later.
    /// </summary>
    protected JObject Sent(string eventName)
    {
        Until(() => server.Received.Any(message => message.Key == eventName));
        return server.Received.First(message => message.Key == eventName).Value;
    }
}

public class LoginTests : ServerTest
{
    [Fact]
    public void SavedTokenIsValidatedThenTheQueuedRequestsAndTheRelayHandshakeGoOut()
    {
        // A saved token and code make the client validate instead of asking for a new token.
        CachePvp.Token = "token-1";
        CachePvp.Code = "101";
        CachePvp.deviceId = "device-1";
        Scenes.Open("Home");
        // This update is held back: it must not reach the server until the token is validated.
        PvpUtil.SendUpdatePlayer("test", string.Empty);

        JObject validate = Sent("validate_token");
        Assert.Equal("token-1", (string)validate["token"]);
        Assert.Equal("101", (string)validate["code"]);
        Assert.DoesNotContain(server.Received, message => message.Key == "update_player");

        // A status 0 reply connects the client, sets MyCode from Code and sends the held requests
        // in the order checked below; royalty_pack_info is left out of that check.
        server.Send("validate_token", new { status = 0 });
        Sent("update_device_id");
        Assert.True(CachePvp.isConnectServer);
        Assert.Equal(101, CachePvp.MyCode);
        Assert.Equal(new[] { "validate_token", "home_ok", "loading_time", "scene_loaded", "update_player", "update_player", "client_info", "update_device_id" },
            server.Received.Select(message => message.Key).Where(key => key != "royalty_pack_info"));
        Assert.Equal("device-1", (string)Sent("loading_time")["deviceId"]);
        // After login the client also makes a single handshake with the relay, whose first packet
        // is compared byte for byte.
        Until(() => relay.Received.Count == 1);
        Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 101 }, relay.Received[0]);

        server.Send("update_device_id", new { status = 0 });
        Until(() => CachePvp.IsSentValidateId == 1);
    }

    [Fact]
    public void InvalidTokenAsksForANewOne()
    {
        CachePvp.Token = "token-1";
        CachePvp.Code = "101";
        Scenes.Open("Home");
        Sent("validate_token");

        // TOKEN_INVALID leaves the client unconnected and sends it back to get_token.
        server.Send("validate_token", new { status = SCValidateToken.TOKEN_INVALID });

        Sent("get_token");
        Assert.False(CachePvp.isConnectServer);
    }

    [Fact]
    public void DeviceOfAnotherAccountShowsTheSyncPopupOnceTheGameIsPastTheFirstLevel()
    {
        // With no token the device id is validated instead; MaxLevelNormal 2 puts the saved game
        // past the first level.
        CachePvp.deviceId = "device-1";
        PlayerPrefs.SetInt("MaxLevelNormal", 2);
        Scenes.Open("Home");
        Assert.Equal("device-1", (string)Sent("validate_device_id")["deviceId"]);

        // A reply naming another account's token and player opens the sync popup with that
        // player's code, and needSync stays false.
        server.Send("validate_device_id", new { token = "token-2", player = new { code = "202" } });

        Until(() => PopupManager.Instance.transform.Find("SyncPopup").gameObject.activeSelf);
        Assert.Equal("202", PopupManager.Instance.transform.Find("SyncPopup/SyncPlayerCode").GetComponent<UILabel>().text);
        Assert.False(CachePvp.needSync);
    }

    [Fact]
    public void UpdatePlayerRefreshesTheProfile()
    {
        CachePvp.Code = "101";
        OpenHome();

        // The first update sets clan type 2 from playerClan; the second omits playerClan, and the
        // clan type falls back to -1.
        server.Send("update_player", new { player = new { code = "101", medal = 1200, win = 14, lose = 3, country = "VN", playerClan = new { type = 2 } } });

        Until(() => CachePvp.Medal == 1200);
        Assert.Equal(14, CachePvp.Win);
        Assert.Equal(3, CachePvp.Lose);
        Assert.Equal("VN", CachePvp.Country);
        Assert.Equal(2, CachePvp.TypeMemberClan);

        server.Send("update_player", new { player = new { code = "101", medal = 1300 } });
        Until(() => CachePvp.Medal == 1300);
        Assert.Equal(-1, CachePvp.TypeMemberClan);
    }

    [Fact]
    public void PongIsLogged()
    {
        List<string> log = new List<string>();
        Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
        Scenes.Open("Home");

        server.Send("pong_", new { message = "42" });

        Until(() => log.Contains("SCPong: 42"));
    }
}

public class CoopSyncTests : ServerTest
{
    /// <summary>
    /// Second ConnectManager that stands in for the teammate's client on the same relay.
    /// </summary>
    readonly ConnectManager teammate;

    public CoopSyncTests()
    {
        // Player 101 plays with teammate 202 in PVP2vs2; Level1 needs one tick to finish loading
        // before the scene's ConnectManager handshakes with the relay.
        CachePvp.MyTeamate = new Player { data = "{\"listRankPlane\":[1],\"listLevelPlane\":[5],\"listRankWingman\":[],\"listLevelWingmanNew\":[],\"listRankWing\":[],\"listLevelWing\":[]}" };
        CachePvp.Code = "101";
        CachePvp.MyTeammateCode = 202;
        Scenes.Open("Home");
        GameContext.modeGamePlay = GameContext.ModeGamePlay.PVP2vs2;
        SceneManager.LoadScene("Level1");
        EngineLoop.Tick(EngineLoop.FrameTime);
        ConnectManager.Instance.HandShake();

        // The object is inactive when the component is added, so Unity runs none of its Awake,
        // OnEnable or Start; the relay address is set and the connection made by hand.
        GameObject other = new GameObject("TeammateClient");
        other.SetActive(false);
        teammate = other.AddComponent<ConnectManager>();
        teammate.hostIp = "127.0.0.1";
        teammate.hostPort = relay.Port;
        teammate.ConnectedToServer();
    }

    /// <summary>
    /// MyCode is static and shared by both managers, so it is switched to 202 for one send and
    /// restored to 101 for the local player.
    /// </summary>
    void SendAsTeammate(int type, Vector3 position, int id = 0, int score = 0)
    {
        CachePvp.MyCode = 202;
        teammate.SendData(type, position, id, score);
        CachePvp.MyCode = 101;
    }

    [Fact]
    public void TeammatePacketsMoveItsShipKillEnemiesAndPowerItUp()
    {
        Aircraft ship = AllPlayerManager.Instance.playerCoop.Aircraft;
        int powerLevel = ship.mainWeaponPowerLevel;
        List<BaseEnemy> spawned = UnityEngine.Object.FindObjectOfType<TurnDesign>().enemyList;
        // Waits until the turn has spawned its three enemies, so the kill packet's index 1 exists.
        Until(() => spawned.Count == 3);

        // Packets of types 1, 2 and 7 are expected to move the teammate ship, kill enemy 1 with
        // score 100 and raise main weapon power by two.
        SendAsTeammate(1, new Vector3(1.5f, -2f, 0f));
        SendAsTeammate(2, Vector3.zero, 1, 100);
        SendAsTeammate(7, Vector3.zero, 2);

        Until(() => ship.mainWeaponPowerLevel == powerLevel + 2);
        Assert.Equal(new Vector3(1.5f, -2f, 0f), ship.transform.position);
        Assert.True(spawned[1].isRemoved);
        Assert.False(spawned[0].isRemoved);
        Assert.True(ConnectManager.hashSetIdDieEnemey.ContainsKey(1));
    }

    [Fact]
    public void ADayOfFailedConnectionsCountsUp()
    {
        // Server time is set to a fixed morning, and the countdown start date to that same day.
        CachePvp.coopPvPRoomInfo = new CachePvp.CoopPvPRoomInfo { timeServer = new DateTimeOffset(2026, 12, 10, 9, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds() };
        CachePvp.dateTimeStartCountDown = "10-12-2026";
        CachePvp.numberCantConnect = 2;

        // A count needs just over 60 s of frames: at 59 s it is unchanged, and at 61 s it has gone
        // from 2 to 3.
        ConnectManager.Instance.StartCountDown();
        EngineLoop.Tick(59f);
        Assert.Equal(2, CachePvp.numberCantConnect);
        EngineLoop.Tick(2f);
        Assert.Equal(3, CachePvp.numberCantConnect);

        // With a start date of the previous day the count restarts, so one more minute leaves it
        // at 1.
        CachePvp.dateTimeStartCountDown = "09-12-2026";
        ConnectManager.Instance.StartCountDown();
        EngineLoop.Tick(61f);
        Assert.Equal(1, CachePvp.numberCantConnect);
    }
}
