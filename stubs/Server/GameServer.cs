// Stand-in for the game server: TCP on 127.0.0.1, one JSON object a line both ways ({"event": name, "data": {...}}); it records what each client sent and sends what its caller tells it to, with no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameServer
{
    readonly TcpListener listener;
    readonly List<StreamWriter> clients = new List<StreamWriter>();
    readonly List<KeyValuePair<string, JObject>> received = new List<KeyValuePair<string, JObject>>();

    public GameServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public event Action Connected;

    public List<KeyValuePair<string, JObject>> Received
    {
        get
        {
            lock (received)
            {
                return new List<KeyValuePair<string, JObject>>(received);
            }
        }
    }

    public void Send(string eventName, object data)
    {
        string line = JsonConvert.SerializeObject(new { @event = eventName, data = data });
        lock (clients)
        {
            foreach (StreamWriter client in clients)
            {
                client.WriteLine(line);
            }
        }
    }

    public void Stop()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (StreamWriter client in clients)
            {
                client.BaseStream.Dispose();
            }
            clients.Clear();
        }
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                NetworkStream stream = client.GetStream();
                lock (clients)
                {
                    clients.Add(new StreamWriter(stream) { AutoFlush = true });
                }
                new Thread(() => Read(new StreamReader(stream))) { IsBackground = true }.Start();
                if (Connected != null)
                {
                    Connected();
                }
            }
        }
        catch (SocketException)
        {
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    void Read(StreamReader reader)
    {
        try
        {
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                JObject message = JObject.Parse(line);
                lock (received)
                {
                    received.Add(new KeyValuePair<string, JObject>((string)message["event"], (JObject)message["data"]));
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
