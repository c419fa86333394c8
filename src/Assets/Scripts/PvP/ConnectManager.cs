/*
 * Keeps one UDP socket to hostIp:hostPort and uses it to send game events as fixed-layout binary
 * packets and to apply the packets that come back. Every packet starts with two byte-swapped
 * 32-bit ints, a protocol number and the sender's code, followed by fields for that protocol.
 * SendData chooses an outgoing builder by the same protocol numbers that ReceiveMessage dispatches
 * on. Awake makes the first instance the persistent singleton and connects, and Update drains the
 * non-blocking socket once per frame. Static dictionaries keyed by enemy id let the receiver reach
 * enemy objects and store HP and death reports. A separate 60-second coroutine and an
 * exception-log hook update CachePvp.numberCantConnect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Dover;
using DoozyUI;
using Firebase.RemoteConfig;
using Lean.Common;
using ManageGame;
using Mp.Pvp;
using DorleNoGame.Tools;
using ZenveZa;
using UnityEngine;

public class ConnectManager : MonoBehaviour
{
    /// <summary>
    /// Replaced by ConnectedToServer, which closes the previous socket first, and closed again in
    /// OnDestroy.
    /// </summary>
    public UdpClient client;
    public string hostIp;
    public int hostPort;
    private IPAddress serverIp;
    private IPEndPoint hostEndPoint;
    /// <summary>
    /// Passed by ref to Receive, so after each datagram it holds the sender's endpoint rather than
    /// the local one.
    /// </summary>
    private IPEndPoint localIpPort;
    private Thread thread;
    private static ConnectManager _instance;
    public string label1;
    public string label2;
    /// <summary>
    /// Set in OnDestroy so the receive loop stops once this component is being torn down.
    /// </summary>
    private bool destroy;
    /// <summary>
    /// ReceiveMessage only looks up enemies here by the id carried in packets 2 and 3 and does not
    /// add to it.
    /// </summary>
    public static Dictionary<int, BaseEnemy> dictionaryEnemy = new Dictionary<int, BaseEnemy>();
    public static Dictionary<int, int> dictionaryCurrentHPEnemy = new Dictionary<int, int>();
    /// <summary>
    /// Key and value are both the enemy id, so it acts as a set of ids that the teammate reported
    /// dead.
    /// </summary>
    public static Dictionary<int, int> hashSetIdDieEnemey = new Dictionary<int, int>();

    /// <summary>
    /// Lazily resolves the singleton. If none exists in the scene, AddComponent runs Awake right
    /// away, so the new component registers itself and connects before the getter returns.
    /// </summary>
    public static ConnectManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ConnectManager>();
                if (_instance == null)
                {
                    var a = new GameObject();
                    _instance = a.AddComponent<ConnectManager>();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Any later instance destroys itself and returns before ConnectedToServer, so only one socket
    /// is ever opened by Awake.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
            return;
        }

        destroy = false;
        ConnectedToServer();
    }


    /// <summary>
    /// Unsubscribing first keeps repeated calls, such as restarting the count-down, from adding the
    /// handler twice.
    /// </summary>
    public void AddListen()
    {
        Application.logMessageReceived -= HandleException;
        Application.logMessageReceived += HandleException;
    }

    public void RemoveListen()
    {
        Application.logMessageReceived -= HandleException;
    }

    private void HandleException(string condition, string stackTrace, LogType type)
    {
        // Only exceptions are forwarded; errors, warnings and plain logs are ignored.
        if (type == LogType.Exception)
        {
            CSLogException message = new CSLogException(condition, stackTrace);
            message.Send(false);
        }
    }

    private void OnDestroy()
    {
        if (thread != null)
        {
            destroy = true;
            thread.Abort();
        }
        if (client != null)
        {
            client.Close();
        }
    }

    /// <summary>
    /// Parses hostIp, closes any old client and opens a connected UdpClient. Every exception is
    /// swallowed, so after a failure client may be null or a socket that is not connected, and
    /// callers must expect that.
    /// </summary>
    public void ConnectedToServer()
    {
        try
        {
            serverIp = IPAddress.Parse(hostIp);

            hostEndPoint = new IPEndPoint(serverIp, hostPort);
            if (client != null)
            {
                client.Close();
            }
            client = new UdpClient();
            client.Connect(hostEndPoint);
            // Non-blocking, so a Receive with nothing queued would throw instead of wait.
            // ReceiveMessage guards against that by checking Available first.
            client.Client.Blocking = false;
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);

            // Connect has already bound the socket, so LocalEndPoint has a real port at this
            // point.
            localIpPort = new IPEndPoint(IPAddress.Any, ((IPEndPoint)client.Client.LocalEndPoint).Port);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The type values are the protocol numbers and unknown types are ignored. The meaning of id
    /// depends on type: current HP for 6, skill type for 4 and amount for 7. Only type 1 reads
    /// vector3, so SendData(6, Vector3.zero, 80) sends a PlayerDie packet that carries 80.
    /// </summary>
    public void SendData(int type, Vector3 vector3, int id = 0, int score = 0, int hp = 0)
    {
        switch (type)
        {
            case 1:
                SendPosition(vector3);
                break;
            case 6:
                PlayerDie(id);
                break;
            case 2:
                EnemyDie(id, score, hp);
                break;
            case 4:
                ActiveSkill(id);
                break;
            case 7:
                AddPowerUp(id);
                break;
            case 3:
                EnemyHp(id, score, hp);
                break;
        }
    }

    /// <summary>
    /// Packet 7 is 12 bytes: protocol, MyCode, amount. BinaryWriter writes little-endian, so each
    /// Swap puts the bytes in reversed order on the wire.
    /// </summary>
    private void AddPowerUp(int amount)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(7));
            // MyCode is parsed from CachePvp.Code once and then cached. A non-numeric code throws
            // FormatException from here out to the caller.
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(amount));
            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }


    private void ActiveSkill(int type)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(4));
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(type));
            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }

    /// <summary>
    /// Packet 2 is 24 bytes: protocol, MyCode, id, score, a constant 0 flag and hp. The receiving
    /// case reads only id, score and the flag after the header.
    /// </summary>
    private void EnemyDie(int id, int score, int hp)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(2));
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(id));
            bw.Write(EndianUtilities.Swap(score));
            bw.Write(EndianUtilities.Swap(0)); //type add from pop ; 0: not , 1.: yes
            bw.Write(EndianUtilities.Swap(hp));
            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }


    /// <summary>
    /// Packet 3 is 20 bytes: protocol, MyCode, id, score, hp. The receiver stores the score field
    /// as the enemy's HP cap and hands hp to SetHPFromServer.
    /// </summary>
    private void EnemyHp(int id, int score, int hp)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(3));
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(id));
            bw.Write(EndianUtilities.Swap(score));
            bw.Write(EndianUtilities.Swap(hp));

            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }


    /// <summary>
    /// Sends the 8-byte header only (protocol 0 and MyCode). Any failure, such as a null client or
    /// a bad code, reconnects, but the handshake is not resent afterwards.
    /// </summary>
    public void HandShake()
    {
        try
        {
            MemoryStream buff = new MemoryStream();
            byte[] bytes;
            using (BinaryWriter bw = new BinaryWriter(buff))
            {
                bw.Write(EndianUtilities.Swap(0));
                if (CachePvp.MyCode == 0)
                {
                    CachePvp.MyCode = int.Parse(CachePvp.Code);
                }
                bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
                bytes = buff.ToArray();
            }
            client.Send(bytes,bytes.Length);
        }
        catch (Exception)
        {
            ConnectedToServer();
        }
    }

    /// <summary>
    /// Packet 1 is 16 bytes. Only x and y are written as swapped floats, so z is lost.
    /// </summary>
    private void SendPosition(Vector3 position)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(1));
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(position.x));
            bw.Write(EndianUtilities.Swap(position.y));
            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }

    private void PlayerDie(int currentHP)
    {
        MemoryStream buff = new MemoryStream();
        byte[] bytes;
        using (BinaryWriter bw = new BinaryWriter(buff))
        {
            bw.Write(EndianUtilities.Swap(6));
            if (CachePvp.MyCode == 0)
            {
                CachePvp.MyCode = int.Parse(CachePvp.Code);
            }

            bw.Write(EndianUtilities.Swap(CachePvp.MyCode));
            bw.Write(EndianUtilities.Swap(currentHP));
            bytes = buff.ToArray();
        }

        client.Send(bytes, bytes.Length);
    }

    /// <summary>
    /// Polling here keeps every handler on Unity's main thread, where the scene objects they touch
    /// can be used.
    /// </summary>
    private void Update()
    {
        ReceiveMessage();
    }

    private void ReceiveMessage()
    {
        // Drains every queued datagram in the same frame. An exception in one datagram is logged,
        // and the loop goes on to the next.
        while (!destroy && client != null && client.Available > 0)
        {
            try
            {
                if (client.Available > 0)
                {
                    Byte[] receivedBytes = client.Receive(ref localIpPort);

                    MemoryStream memStream = new MemoryStream(receivedBytes);

                    using (BinaryReader binReader = new BinaryReader(memStream))
                    {
                        // The header is read before the switch. For an unknown protocol, and for
                        // teammate-only cases from another code, the remaining bytes are left
                        // unread.
                        var protocol = EndianUtilities.Swap(binReader.ReadInt32());
                        var code = EndianUtilities.Swap(binReader.ReadInt32());

                        switch (protocol)
                        {
                            case 1:
                                // Position updates apply only to the teammate's code. They are
                                // dropped when no AllPlayerManager exists, for example outside a
                                // match.
                                if (code == CachePvp.MyTeammateCode)
                                {
                                    var xPos = EndianUtilities.Swap(binReader.ReadSingle());
                                    var yPos = EndianUtilities.Swap(binReader.ReadSingle());
                                    if (AllPlayerManager.Instance != null)
                                    {
                                        AllPlayerManager.Instance.playerCoop.playerControllerScript.PlayerCoOpMove(xPos, yPos);
                                    }
                                }

                                break;
                            case 6:
                                // No sender check: any player's death is passed on, with the code
                                // as a string.
                                var currentHP = EndianUtilities.Swap(binReader.ReadInt32());
                                InGamePvP.Instance.PlayerDie(code.ToString(), currentHP);
                                break;
                            case 2:
                                if (code == CachePvp.MyTeammateCode)
                                {
                                    var idDie = EndianUtilities.Swap(binReader.ReadInt32());
                                    var score = EndianUtilities.Swap(binReader.ReadInt32());
                                    var isType = EndianUtilities.Swap(binReader.ReadInt32()); //type add from powerUp_Effect
                                    // The id is recorded even when no enemy with that id is
                                    // registered yet, and duplicates are skipped so Add cannot
                                    // throw.
                                    if (!hashSetIdDieEnemey.ContainsKey(idDie))
                                    {
                                        hashSetIdDieEnemey.Add(idDie,idDie);
                                    }
                                    if (dictionaryEnemy.ContainsKey(idDie))
                                    {
                                        dictionaryEnemy[idDie].SetDie();
                                    }
                                }

                                break;
                            // The score field becomes a cap on local HP. With 40 received and a
                            // local currentHP of 55, HP drops to 40; with a local 30 it stays 30.
                            // The third field then goes to SetHPFromServer either way.
                            case 3:
                                if (code == CachePvp.MyTeammateCode)
                                {
                                    var idHealth = EndianUtilities.Swap(binReader.ReadInt32());
                                    var scoreHealth = EndianUtilities.Swap(binReader.ReadInt32());
                                    var health = EndianUtilities.Swap(binReader.ReadInt32());

                                    if (dictionaryCurrentHPEnemy.ContainsKey(idHealth))
                                    {
                                        dictionaryCurrentHPEnemy[idHealth] = scoreHealth;
                                    }
                                    else
                                    {
                                        dictionaryCurrentHPEnemy.Add(idHealth, scoreHealth);
                                    }

                                    if (dictionaryEnemy.ContainsKey(idHealth))
                                    {
                                        if (dictionaryCurrentHPEnemy[idHealth] < dictionaryEnemy[idHealth].currentHP)
                                        {
                                            dictionaryEnemy[idHealth].currentHP = dictionaryCurrentHPEnemy[idHealth];
                                        }
                                        dictionaryEnemy[idHealth].SetHPFromServer(health);
                                    }
                                }

                                break;
                            case 4:
                                if (code == CachePvp.MyTeammateCode)
                                {
                                    var type = EndianUtilities.Swap(binReader.ReadInt32());
                                    InGamePvP.Instance.ActiveSkill(type);
                                }

                                break;

                            case 7:
                                if (code == CachePvp.MyTeammateCode)
                                {
                                    var amount = EndianUtilities.Swap(binReader.ReadInt32());
                                    InGamePvP.Instance.AddPowerUp(amount);
                                }

                                break;
                            case 5:
                                // Score updates are applied for any sender code, not just the
                                // teammate.
                                var id = EndianUtilities.Swap(binReader.ReadInt32());
                                var totalScore = EndianUtilities.Swap(binReader.ReadInt32());
                                InGamePvP.Instance.UpdateScore(id, totalScore);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
    }

    private IEnumerator countDownCoroutine;

    /// <summary>
    /// Waits 60 unscaled seconds, then turns timeServer (milliseconds since the Unix epoch) into a
    /// dd-MM-yyyy string. If the string equals CachePvp.dateTimeStartCountDown, the counter
    /// increments; otherwise it restarts at 1.
    /// </summary>
    private IEnumerator CountDownCoroutine()
    {
         yield return new WaitForSecondsRealtime(60f);
        var unixEpoch = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        var dou = CachePvp.coopPvPRoomInfo.timeServer;
        var m_dateTime = unixEpoch.AddMilliseconds(dou);
        var date = m_dateTime.ToString("dd-MM-yyyy");
        Debug.LogError("date : " + date + " - cachepvp.date : " + CachePvp.dateTimeStartCountDown);
        if (date.Equals(CachePvp.dateTimeStartCountDown))
        {
            CachePvp.numberCantConnect++;
        }
        else
        {
            CachePvp.numberCantConnect = 1;
        }
        Debug.LogError("CachePvp.numberCantConnect : " + CachePvp.numberCantConnect);
    }

    /// <summary>
    /// Stops any running count-down before starting a new one, so only one timer runs, and turns on
    /// exception forwarding for its duration.
    /// </summary>
    public void StartCountDown()
    {
        Debug.LogError("StartCountDown");
        AddListen();
        if (countDownCoroutine != null)
        {
            StopCoroutine(countDownCoroutine);
        }
        countDownCoroutine = CountDownCoroutine();
        StartCoroutine(countDownCoroutine);
    }

    public void StopCountDown()
    {
        Debug.LogError("StopCountDown");
        RemoveListen();
        if (countDownCoroutine != null)
        {
            StopCoroutine(countDownCoroutine);
        }
    }
}
