// Stand-in for the co-op relay server: UDP on 127.0.0.1; it forwards each datagram to the other clients that have sent to it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class CoopRelay
{
    readonly Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
    readonly List<EndPoint> clients = new List<EndPoint>();
    readonly List<byte[]> received = new List<byte[]>();

    public CoopRelay()
    {
        socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        new Thread(Relay) { IsBackground = true }.Start();
    }

    public int Port
    {
        get { return ((IPEndPoint)socket.LocalEndPoint).Port; }
    }

    public List<byte[]> Received
    {
        get
        {
            lock (received)
            {
                return new List<byte[]>(received);
            }
        }
    }

    public void Stop()
    {
        socket.Close();
    }

    void Relay()
    {
        try
        {
            byte[] buffer = new byte[65536];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] datagram = new byte[socket.ReceiveFrom(buffer, ref from)];
                Array.Copy(buffer, datagram, datagram.Length);
                lock (received)
                {
                    received.Add(datagram);
                }
                if (!clients.Contains(from))
                {
                    clients.Add(from);
                }
                foreach (EndPoint client in clients)
                {
                    if (!client.Equals(from))
                    {
                        socket.SendTo(datagram, client);
                    }
                }
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
