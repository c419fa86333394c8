// Stand-in for the co-op relay server: UDP on 127.0.0.1; it forwards each datagram to the other clients that have sent to it.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class CoopRelay
{
    readonly UdpClient socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    readonly List<IPEndPoint> clients = new List<IPEndPoint>();
    readonly List<byte[]> received = new List<byte[]>();

    public CoopRelay()
    {
        new Thread(Relay) { IsBackground = true }.Start();
    }

    public int Port
    {
        get { return ((IPEndPoint)socket.Client.LocalEndPoint).Port; }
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
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] datagram = socket.Receive(ref from);
                lock (received)
                {
                    received.Add(datagram);
                }
                if (!clients.Contains(from))
                {
                    clients.Add(from);
                }
                foreach (IPEndPoint client in clients)
                {
                    if (!client.Equals(from))
                    {
                        socket.Send(datagram, datagram.Length, client);
                    }
                }
            }
        }
        catch (SocketException)
        {
        }
        catch (System.ObjectDisposedException)
        {
        }
    }
}
