/*
 * Runs the game without a window for a set time or until Ctrl+C. It starts a local game server and
 * a co-op relay, opens a scene, and steps the engine loop frame by frame, holding wall-clock time
 * level with engine time. Each time the game connects, the server sends a not-logged-in session
 * state and then each event from ServerMessages.json in file order. On exit it prints the scene
 * trees and what the server and relay received.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // With no first argument the run has no time limit. The value is parsed with the invariant
        // culture, so "2.5" means two and a half seconds on any locale.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : float.PositiveInfinity;
        bool stopped = false;
        Console.CancelKeyPress += (sender, e) =>
        {
            // Cancelling the event keeps the process alive, so the loop ends normally and the
            // final report still prints.
            e.Cancel = true;
            stopped = true;
        };
        Stopwatch clock = Stopwatch.StartNew();
        EngineLoop.SetDataPath(Path.Combine(AppContext.BaseDirectory, "PlayerData"));
        GameServer server = new GameServer(Resources.Load<OSNet.NetSettings>("NetSettings").port);
        JArray messages = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerMessages.json")));
        server.Connected += () =>
        {
            server.Send("session_information", new { state = Mp.Pvp.SCSessionInfo.NOT_LOGGED_IN });
            foreach (JToken message in messages)
            {
                server.Send((string)message["event"], message["data"]);
            }
        };
        CoopRelay relay = new CoopRelay();
        // This must be set before Open, because BuildHome points ConnectManager at this port.
        Scenes.relayPort = relay.Port;
        Scenes.Open(args.Length > 1 ? args[1] : "Home", args.Length > 2 ? args[2] : null);
        while (!stopped && Time.realtimeSinceStartup < seconds)
        {
            EngineLoop.Tick(EngineLoop.FrameTime);
            // This is how far engine time leads real time, in milliseconds. For example, engine
            // time 1.5 s against a stopwatch at 1480 ms gives a 20 ms sleep, while a negative
            // value skips the sleep.
            int ahead = (int)(Time.realtimeSinceStartup * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
        }
        Scenes.Print();
        foreach (KeyValuePair<string, JObject> message in server.Received)
        {
            Console.WriteLine("Server received " + message.Key + " " + message.Value.ToString(Formatting.None));
        }
        Console.WriteLine("Relay received " + relay.Received.Count + " datagrams");
    }
}
