/*
 * Holds one TCP connection to the server, with one JSON object per line in each direction. Awake
 * connects and starts a background thread that only enqueues raw lines. Update drains those lines
 * on the main thread, finds the SCMessage subclass whose GetEvent equals the line's event, fills
 * it from data and calls OnData. Outgoing messages pass through Send, which holds them until
 * CachePvp.isConnectServer is set and PushQueue runs; Write then wraps each one in an event/data
 * object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using DorleNoGame.Tools;
using JsonFx.Json;
using UnityEngine;

namespace OSNet
{
    public class NetManager : PersistentSingleton<NetManager>
    {
        private static Dictionary<string, Type> messageTypes;

        private readonly ConcurrentQueue<string> receivedLines = new ConcurrentQueue<string>();
        private readonly List<CSMessage> queue = new List<CSMessage>();
        private TcpClient client;
        private StreamWriter writer;

        protected override void Awake()
        {
            base.Awake();
            // base.Awake only schedules a duplicate for destruction, so this return stops the copy
            // from opening a second socket.
            if (_instance != this)
            {
                return;
            }
            NetSettings settings = Resources.Load<NetSettings>("NetSettings");
            try
            {
                client = new TcpClient();
                client.Connect(settings.host, settings.port);
                writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                StreamReader reader = new StreamReader(client.GetStream());
                // ReadLine blocks, so it runs on a background thread; the thread-safe queue hands
                // the lines to Update on the main thread.
                new Thread(() => ReadLines(reader)) { IsBackground = true }.Start();
            }
            catch (SocketException e)
            {
                Debug.Log("NetManager: " + e.Message);
            }
        }

        private void OnDestroy()
        {
            if (client != null)
            {
                client.Close();
            }
        }

        private void ReadLines(StreamReader reader)
        {
            try
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    receivedLines.Enqueue(line);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Update()
        {
            string line;
            while (receivedLines.TryDequeue(out line))
            {
                // Each line must be an object with event and data keys; the indexers throw
                // KeyNotFoundException if either one is missing.
                Dictionary<string, object> received = JsonReader.Deserialize<Dictionary<string, object>>(line);
                Type type;
                if (MessageTypes().TryGetValue((string)received["event"], out type))
                {
                    ((SCMessage)JsonReader.Deserialize(JsonWriter.Serialize(received["data"]), type)).OnData();
                }
                else
                {
                    Debug.Log("NetManager: no message for event " + received["event"]);
                }
            }
        }

        private static Dictionary<string, Type> MessageTypes()
        {
            if (messageTypes == null)
            {
                messageTypes = new Dictionary<string, Type>();
                foreach (Type type in typeof(SCMessage).Assembly.GetTypes())
                {
                    if (type.IsSubclassOf(typeof(SCMessage)) && !type.IsAbstract)
                    {
                        // A throwaway instance supplies each event name, so every subclass needs a
                        // public parameterless constructor; if two subclasses share a name, the
                        // one scanned last wins.
                        messageTypes[((SCMessage)Activator.CreateInstance(type)).GetEvent()] = type;
                    }
                }
            }
            return messageTypes;
        }

        public bool IsOnline()
        {
            return client != null && client.Connected;
        }

        public void PushQueue()
        {
            // The list is copied and cleared before writing; a message written while offline is
            // logged and dropped, not queued again.
            CSMessage[] waiting = queue.ToArray();
            queue.Clear();
            foreach (CSMessage message in waiting)
            {
                Write(message);
            }
        }

        internal void Send(CSMessage message, bool waitLogin)
        {
            if (waitLogin && !CachePvp.isConnectServer)
            {
                queue.Add(message);
            }
            else
            {
                Write(message);
            }
        }

        private void Write(CSMessage message)
        {
            if (IsOnline())
            {
                // For example, CSSceneLoaded(2) is written as
                // {"event":"scene_loaded","data":{"scene":2}} plus a newline, and AutoFlush pushes
                // it out at once.
                writer.WriteLine(JsonWriter.Serialize(new Dictionary<string, object> { { "event", message.GetEvent() }, { "data", message } }));
            }
            else
            {
                Debug.Log("NetManager: offline, " + message.GetEvent() + " not sent");
            }
        }
    }
}
