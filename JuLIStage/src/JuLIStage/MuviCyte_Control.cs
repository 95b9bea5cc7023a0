/*
 * Implements a small framed TCP protocol between a server and device clients, plus a folder lock
 * helper. Every frame is STX (0xC5), a two-byte big-endian payload length, the payload whose first
 * byte is a command code, then ETX (0xC7). ClassServerSocket accepts connections on a background
 * thread, wraps each one in a ClassListenSocket and asks it for its device ID. ClassConnectSocket
 * is the device side: it connects out, answers those requests and drives remote control and log
 * upload through the form passed in as its owner. Both socket classes move received chunks from an
 * async receive callback into a 1000-slot ring buffer that a polling thread drains.
 * ClassProtectionFolder hides a folder by renaming it with a fixed suffix and guards the reverse
 * rename with a password stored inside the folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Diagnostics;

namespace JuLIStage
{
    /// <summary>
    /// Listening side. StartListenSocket must run before MessageProcess, because it creates
    /// m_ConnectedSockets, and a socket joins that list only after it has answered with its device
    /// ID.
    /// </summary>
    public class ClassServerSocket
    {
        /// <summary>
        /// Passed to each accepted socket's MessageProcessStart.
        /// </summary>
        public const int MAX_MSG = 1000;
        private System.Threading.Thread m_ServerListenThread;
        private Socket m_ListenSocket;
        private bool m_bListenThread;
        /// <summary>
        /// Set by StopListenSocket and checked by the accept loop before each Accept. It is set
        /// before the socket is closed so the loop cannot start waiting again.
        /// </summary>
        private bool m_bSocketEnd;
        private string m_HostName;
        private short m_Port;
        private string m_ServerIp;

        public List<ClassListenSocket> m_ConnectedSockets;
        public List<string> m_AvaliableNetworkAddress;

        /// <summary>
        /// Only stores the settings. The IP string is parsed in ListenToClientThread, so a
        /// malformed address throws there, on the background thread.
        /// </summary>
        public ClassServerSocket(string IP, short Port = 8800)
        {
            m_ServerIp = IP;
            m_HostName = "";
            m_Port = Port;
        }

        /// <summary>
        /// Replaces m_AvaliableNetworkAddress with the text form of every address DNS resolves for
        /// m_HostName.
        /// </summary>
        void InitializeNetworkInfo()
        {
            m_AvaliableNetworkAddress = new List<string>();
            foreach (var ip in Dns.GetHostEntry(m_HostName).AddressList)
            {
                m_AvaliableNetworkAddress.Add(ip.ToString());
            }
        }

        /// <summary>
        /// Stops any running listener first, so calling this twice still leaves one accept thread.
        /// It then makes a fresh connected-socket list, dropping earlier entries, and starts the
        /// accept loop as a background thread so it won't keep the process alive.
        /// </summary>
        public void StartListenSocket()
        {
            StopListenSocket();

            m_ConnectedSockets = new List<ClassListenSocket>();

            m_bListenThread = true;
            m_ServerListenThread = new Thread(new ThreadStart(ListenToClientThread));
            m_ServerListenThread.IsBackground = true;
            m_bSocketEnd = false;
            m_ServerListenThread.Start();
        }
        /// <summary>
        /// Closing the listening socket makes the blocking Accept throw, which breaks the accept
        /// loop, and Join then waits for that thread to finish. The field is read into a local
        /// first because the listen thread sets it to null when it exits.
        /// </summary>
        public void StopListenSocket()
        {
            m_bSocketEnd = true;
            Socket listenSocket = m_ListenSocket;
            if (listenSocket != null) listenSocket.Close();
            if (m_ServerListenThread != null) m_ServerListenThread.Join();
        }

        /// <summary>
        /// Binds to m_ServerIp and m_Port and accepts one client at a time. Each accepted socket is
        /// handed to AcceptToClientProcess on this thread before the next Accept.
        /// </summary>
        void ListenToClientThread()
        {
            m_ListenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            m_ListenSocket.Blocking = true;
            m_ListenSocket.Bind(new IPEndPoint(IPAddress.Parse(m_ServerIp), m_Port));
            m_ListenSocket.Listen(-1);
            while (true)
            {
                if (m_bSocketEnd) break;
                try
                {
                    Socket socTClient = m_ListenSocket.Accept();
                    AcceptToClientProcess(socTClient);
                }
                catch (System.Exception ex)
                {
                    // Any accept failure ends the loop rather than retrying, including the one
                    // caused by StopListenSocket closing the socket.
                    break;
                }
            }
            m_ListenSocket.Close();
            // Clearing the field lets a later StopListenSocket see that there is no socket to
            // close.
            m_ListenSocket = null;
        }
        /// <summary>
        /// Sets up a per-client handler. Its receive pipeline is started before the device ID
        /// request is sent, so the client's 0x02 reply cannot arrive before a receive is posted.
        /// </summary>
        void AcceptToClientProcess(Socket socTClient)
        {
            if (socTClient != null && !socTClient.Connected) return;

            string Port = ((IPEndPoint)socTClient.RemoteEndPoint).Port.ToString();
            Port = Port.TrimEnd('\0');

            String IP = ((IPEndPoint)socTClient.RemoteEndPoint).Address.ToString();
            IP = IP.TrimEnd('\0');

            var ClientSock = new ClassListenSocket(socTClient, Convert.ToInt32(Port));
            ClientSock.MessageProcessStart(MAX_MSG);

            RequestDeviceID(ClientSock);

            
        }

        /// <summary>
        /// Builds the five-byte frame C5 00 01 01 C7. The length is byteMsg.Length minus the four
        /// framing bytes, so 5 - 4 = 1 payload byte, which is the command 0x01. The device side
        /// answers 0x01 with 0x02 followed by its ID.
        /// </summary>
        void RequestDeviceID(ClassListenSocket Sock)
        {
            byte[] byteMsg = new byte[5];
            int i = 0;
            byteMsg[i++] = ClassListenSocket.STX;
            byteMsg[i++] = (byte)(((byteMsg.Length - 4) >> 8) & 0xff);   // Data Length HIGH
            byteMsg[i++] = (byte)(((byteMsg.Length - 4)) & 0xff);   // Data Length LOW

            byteMsg[i++] = (byte)0x01;

            byteMsg[i++] = ClassListenSocket.ETX;

            Sock.SendToClient(byteMsg, i);
        }

        /// <summary>
        /// Same five-byte frame layout as RequestDeviceID, with command 0x11.
        /// </summary>
        void RequestSetUserID(ClassListenSocket Sock)
        {
            byte[] byteMsg = new byte[5];
            int i = 0;
            byteMsg[i++] = ClassListenSocket.STX;
            byteMsg[i++] = (byte)(((byteMsg.Length - 4) >> 8) & 0xff);   // Data Length HIGH
            byteMsg[i++] = (byte)(((byteMsg.Length - 4)) & 0xff);   // Data Length LOW

            byteMsg[i++] = (byte)0x11;

            byteMsg[i++] = ClassListenSocket.ETX;

            Sock.SendToClient(byteMsg, i);
        }

        /// <summary>
        /// Same layout with command 0x13. A 0x14 reply carrying the user ID is stored by
        /// MessageProcess.
        /// </summary>
        void RequestUserID(ClassListenSocket Sock)
        {
            byte[] byteMsg = new byte[5];
            int i = 0;
            byteMsg[i++] = ClassListenSocket.STX;
            byteMsg[i++] = (byte)(((byteMsg.Length - 4) >> 8) & 0xff);   // Data Length HIGH
            byteMsg[i++] = (byte)(((byteMsg.Length - 4)) & 0xff);   // Data Length LOW

            byteMsg[i++] = (byte)0x13;

            byteMsg[i++] = ClassListenSocket.ETX;

            Sock.SendToClient(byteMsg, i);
        }
        
        /// <summary>
        /// nLength is the payload length, not the frame length: the payload is copied from offset
        /// 3, just after STX and the two length bytes, so message[0] is the command and the rest is
        /// its data. For the frame C5 00 05 02 41 42 43 44 C7 with nLength 5, command 0x02 sets
        /// m_DeviceID to the four ASCII characters ABCD.
        /// </summary>
        public void MessageProcess(ClassListenSocket Sock, string port, byte[] buff, int nLength)
        {
            byte[] message = new byte[nLength];
            Array.Copy(buff, 3, message, 0, nLength);

            switch (message[0])
            {
                case 0x02:
                  Sock.m_DeviceID = Encoding.ASCII.GetString(message, 1, message.Length - 1);

                    // Contains compares object references, so a repeated 0x02 reply from the same
                    // connection updates the ID without adding a second entry.
                    if(!m_ConnectedSockets.Contains(Sock))
                    m_ConnectedSockets.Add(Sock);
                    break;

                case 0x06:
                    // Command 0x06 decodes its text with the system default encoding, unlike the
                    // ASCII IDs.
                    string temp6 = Encoding.Default.GetString(message, 1, nLength - 1);
                    break;

                case 0x14:
                    Sock.m_UserID = Encoding.ASCII.GetString(message, 1, message.Length - 1);

                    break;

                // These codes are recognised and ignored here. Any other code also passes through
                // without action.
                case 0x03:
                case 0x04:
                case 0x05:
                case 0x07:
                case 0x08:
                case 0x10:
                case 0x11:
                case 0x12:
                case 0x13:
                    break;
            }
        }
    }

    /// <summary>
    /// Server-side handle for one accepted client. Received data flows from ReceiveCallBack through
    /// SendToQueue into the m_msgList ring buffer, and ReceiveToClientThread passes it on to
    /// RecvToClient. Outgoing frames must already be fully built, because SendToClient adds no
    /// framing.
    /// </summary>
    public class ClassListenSocket
    {
        /// <summary>
        /// STX and ETX mark the first and last byte of every frame. ClassConnectSocket uses the
        /// same two values.
        /// </summary>
        public static byte STX = 0xC5;
        public static byte ETX = 0xC7;

        public Socket m_Socket;
        int m_Port;
        string m_IP;
        public string m_DeviceID;
        public string m_UserID;

        System.Threading.Thread m_recvThread;
        public bool m_bRecvThread;
        public const int MAX = 1000;
        /// <summary>
        /// Ring buffer indices: SendToQueue writes at m_recvFront and the consumer thread reads at
        /// m_recvEnd. Equal indices mean the queue is empty, and both wrap to 0 at MAX.
        /// </summary>
        int m_recvFront, m_recvEnd;
        public Array[] m_msgList = new Array[MAX];

        public ClassListenSocket(Socket soc, int port)
        {
            m_Socket = soc;
            m_Port = port;
            m_IP = ((IPEndPoint)m_Socket.RemoteEndPoint).Address.ToString();
            m_IP = m_IP.TrimEnd('\0');
        }

        /// <summary>
        /// Resets the ring to empty before starting the consumer thread, then posts the first
        /// asynchronous receive. Later receives are posted from ReceiveCallBack.
        /// </summary>
        public void MessageProcessStart(int MAX_SIZE)
        {
            m_recvEnd = m_recvFront = 0;
            m_bRecvThread = true;
            m_recvThread = new System.Threading.Thread(new ThreadStart(ReceiveToClientThread));
            m_recvThread.IsBackground = true;
            m_recvThread.Start();

            TryToReceive();

        }

        /// <summary>
        /// Polls once per millisecond while m_bRecvThread is true. Disconnect clears that flag to
        /// end the thread.
        /// </summary>
        void ReceiveToClientThread()
        {
            while (m_bRecvThread)
            {
                Thread.Sleep(1);
                if (m_recvEnd != m_recvFront)
                {
                    var json = (byte[])m_msgList[m_recvEnd];
                    RecvToClient(json, json.Length);

                    m_recvEnd++;
                    if (m_recvEnd >= MAX)
                    {
                        m_recvEnd = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Validates a frame: it needs at least the three header bytes, STX at index 0, and ETX at
        /// index dataLength + 3, which must lie inside the message. The length is rebuilt
        /// big-endian, so bytes 00 05 give 5 and a valid frame is 5 + 4 = 9 bytes long. Each queued
        /// chunk is checked as one frame starting at index 0.
        /// </summary>
        public void RecvToClient(byte[] message, int nLength)
        {
            if (nLength < 3) return;
            Int32 dataLength = (((message[1] << 8) & 0xff00) | (message[2] & 0x00ff));

            // The dataLength + 3 >= nLength test is evaluated before the ETX check, so the ETX
            // index is never read past the end of the array.
            if ((message[0] != STX) || (dataLength + 3 >= nLength) || (message[dataLength + 3] != ETX))
            {
                string tmp = null;
                for (int i = 0; i < nLength; i++)
                {
                    tmp = tmp + String.Format("{0:x2}", message[i]);
                }
                return;
            }
        }

        /// <summary>
        /// Stores a clone, so the caller may reuse its buffer, then advances m_recvFront with
        /// wrap-around.
        /// </summary>
        public void SendToQueue(byte[] _buff, int nSize)
        {
            m_msgList[m_recvFront] = (byte[])_buff.Clone();

            m_recvFront++;
            if (m_recvFront >= MAX)
            {
                m_recvFront = 0;
            }
        }

        /// <summary>
        /// Posts a receive into a new 4 KB buffer and passes that buffer as the async state, so
        /// ReceiveCallBack can read what arrived. If the socket is already disconnected, nothing is
        /// posted.
        /// </summary>
        public void TryToReceive()
        {
            try
            {
                if (m_Socket == null) return;

                if (m_Socket.Connected)
                {
                    byte[] rcvBuffer = new byte[4096];

                    Array.Clear(rcvBuffer, 0, rcvBuffer.Length);
                    m_Socket.BeginReceive(rcvBuffer, 0, 4096, SocketFlags.None, new AsyncCallback(ReceiveCallBack), rcvBuffer);
                }
            }
            catch
            {
                // A failure to post the receive is treated as a lost connection.
                Disconnect();
            }
        }

        /// <summary>
        /// Copies exactly the received bytes out of the buffer before queueing them, because the
        /// same buffer is immediately reused for the next receive. A zero-byte result means the
        /// peer closed the connection, so it disconnects instead of re-arming.
        /// </summary>
        void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                if (m_Socket == null) return;

                if (m_Socket.Connected)
                {
                    byte[] rcvBuffer = (byte[])ar.AsyncState;
                    int chars = m_Socket.EndReceive(ar);
                    if (chars > 0)
                    {
                        byte[] Msg = new byte[chars];
                        Array.Copy(rcvBuffer, 0, Msg, 0, chars);

                        SendToQueue(Msg, chars);

                        m_Socket.BeginReceive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), rcvBuffer);

                    }
                    else
                    {
                        Disconnect();
                    }
                }
                else
                {
                    Disconnect();
                }
            }
            catch
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Sends the first nSize bytes of byteBuff as given. The copy lets the caller reuse its
        /// array while the asynchronous send is in flight. A socket that is no longer connected is
        /// disconnected instead of sent to.
        /// </summary>
        public void SendToClient(byte[] byteBuff, int nSize)
        {
            try
            {
                if (m_Socket == null) return;
                if (m_Socket.Connected)
                {
                    byte[] message = new byte[nSize];
                    Array.Copy(byteBuff, 0, message, 0, nSize);
                    m_Socket.BeginSend(message, 0, message.Length, SocketFlags.None, new AsyncCallback(SendCallBack), message);
                }
                else
                {
                    Disconnect();
                }
            }
            catch
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Completes the asynchronous send. A non-positive byte count disconnects, while exceptions
        /// are swallowed.
        /// </summary>
        void SendCallBack(IAsyncResult ar)
        {
            try
            {
                int chars = m_Socket.EndSend(ar);
                if (chars <= 0)
                {
                    Disconnect();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the consumer thread by clearing its flag, then closes the socket. A receive still
        /// pending then fails in ReceiveCallBack, which sees the socket no longer connected and
        /// calls Disconnect again, repeating the same steps.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                m_bRecvThread = false;
                if (m_Socket != null)
                {
                    m_Socket.Close();
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Device-side client. ConnectServer opens the connection and starts the receive path, process
    /// answers the server's commands, and SendByte wraps each reply in a frame. m_Main must be a
    /// FormMain, since the command handlers cast it to reach the log, the remote-control object and
    /// the software path.
    /// </summary>
    public class ClassConnectSocket
    {
        object m_Main;

        Socket m_ConnetSock;
        private int ServerPort;

        private string ServerIP = "";
        
        private string strSocketErr = "";
        private int intSize;
        public bool bConnectServer;


        private byte[] byteReceiveMsg = new byte[1024];
        /// <summary>
        /// Set to 1 while a receive is posted on the socket. CallBack_SendMsg tests and sets it
        /// atomically, so at most one extra receive is started.
        /// </summary>
        private int m_nReceivePending;


        private Thread Send_Thread;
        private Thread Recv_Thread;

        private int m_MainQMAX;
        private int m_MainQEnd;

        private bool bSendThread;
        private bool bRecvThread;

        public const int MAX = 1000;
        /// <summary>
        /// Ring buffer indices: sendQueue writes at Front and MSG_QUEUE reads at End. Equal values
        /// mean empty, and both wrap at MAX.
        /// </summary>
        int Front, End;
        public byte STX = 0xC5;
        public byte ETX = 0xC7;
        public Array[] MSG = new Array[MAX];

        private string m_deviceID;

        /// <summary>
        /// deviceID is the identity returned to the server for command 0x01 and the folder name
        /// used for uploads.
        /// </summary>
        public ClassConnectSocket(object Client, string deviceID, int port, string ip)
        {
            m_Main = Client;
            m_deviceID = deviceID;
            ServerPort = port;
            ServerIP = ip;
        }

        /// <summary>
        /// Drains the ring buffer into recvMessage every millisecond. The thread also stops once it
        /// is no longer the current Recv_Thread, so a consumer left over from an earlier connection
        /// exits when ConnectServer starts a new one.
        /// </summary>
        private void MSG_QUEUE()
        {
            try
            {
                while (bRecvThread && Recv_Thread == Thread.CurrentThread)
                {
                    Thread.Sleep(1);
                    if (End != Front)
                    {
                        var json = (byte[])MSG[End];
                        recvMessage(json, json.Length);

                        End++;

                        if (End >= MAX) End = 0;
                    }
                }
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Checks STX at index 0 and ETX right after the payload, then hands the payload length to
        /// process. A chunk shorter than its header claims throws an index exception that the catch
        /// absorbs, so the chunk is dropped like any other malformed frame.
        /// </summary>
        public void recvMessage(byte[] message, int nLength)
        {
            try
            {
                Int32 dataLength = (((message[1] << 8) & 0xff00) | (message[2] & 0x00ff));

                if ((message[0] != STX) || (message[dataLength + 3] != ETX))
                {
                    string tmp = null;
                    for (int i = 0; i < nLength; i++)
                    {
                        tmp = tmp + String.Format("{0:x2}", message[i]);
                    }
                    return;
                }

                process(message, dataLength);
            }
            catch
            {

            }
            
        }

        /// <summary>
        /// Copies the payload that follows STX and the two length bytes, then branches on its first
        /// byte. Replies are built in TEMP starting with a reply code and sent through SendByte,
        /// which adds the framing. For request 0x01 with device ID DEV1, the reply payload is 02 44
        /// 45 56 31, which is sent as a 9-byte frame.
        /// </summary>
        public void process(byte[] _msg, int nLength)
        {
            byte[] data = new byte[nLength];
            Array.Copy(_msg, 3, data, 0, nLength);

            byte[] TEMP = new byte[256];

            int nSize = 0;
           
            byte index = data[0];

            switch (index)
            {
                // Identity request: the reply is 0x02 followed by the device ID in ASCII.
                case 0x01:
                    TEMP[nSize++] = 0x02;
                    byte[] id = Encoding.ASCII.GetBytes(m_deviceID);

                    Array.Copy(id, 0, TEMP, nSize, id.Length);
                    nSize += id.Length;

                    this.SendByte(TEMP, nSize);
                    break;

                // Sets up remote control against the server's address and always acknowledges with
                // 0x04 0x01.
                case 0x03:
                    nSize = 0;

                    ((FormMain)m_Main).m_ClassRemoteControl.InitializeRemoteControl(ServerIP);
                    
                    TEMP[nSize++] = 0x04;

                    TEMP[nSize++] = 0x01; // OK
                    
                    this.SendByte(TEMP, nSize);
                    break;

                // Text message from the server. The payload after the command byte is decoded with
                // the system default encoding and logged.
                case 0x05:
                    string str = Encoding.Default.GetString(data, 1, nLength - 1);

                    ((FormMain)m_Main).PrintSocketLog(String.Format(">> Admin: ") + str);
                    break;

                // Remote-control request. If remote control is already active, it replies 0x08
                // 0x00 without asking. Otherwise the form's AcceptRemoteControl decides between
                // 0x08 0x01 and 0x08 0x00.
                case 0x07:
                    if (((FormMain)m_Main).m_ClassRemoteControl.m_bRemote)
                    {
                        nSize = 0;
                        TEMP[nSize++] = 0x08;
                        TEMP[nSize++] = 0x00; // Remote Cotrol Failed.

                        this.SendByte(TEMP, nSize);
                    }
                    else
                    {
                        bool result = ((FormMain)m_Main).AcceptRemoteControl();

                        nSize = 0;
                        TEMP[nSize++] = 0x08;
                        if (result)
                        {
                            TEMP[nSize++] = 0x01;
                        }
                        else
                        {
                            TEMP[nSize++] = 0x00; // Remote Cotrol Failed.
                        }
                        
                        this.SendByte(TEMP, nSize);
                    }
                    break;

                // Unlike 0x07, this starts remote control without asking the form when none is
                // active, and replies 0x10 0x01. When one is already active, it replies 0x10 0x00
                // and changes nothing.
                case 0x09:
                    if (((FormMain)m_Main).m_ClassRemoteControl.m_bRemote)
                    {
                        nSize = 0;
                        TEMP[nSize++] = 0x10;
                        TEMP[nSize++] = 0x00;
                        this.SendByte(TEMP, nSize);
                    }
                    else
                    {
                        nSize = 0;
                        TEMP[nSize++] = 0x10;
                        TEMP[nSize++] = 0x01;

                        ((FormMain)m_Main).m_ClassRemoteControl.InitializeRemoteControl(ServerIP);
                        // start remote control.
                        this.SendByte(TEMP, nSize);
                    }
                    break;

                // Log upload request: the payload after the command byte is the FTP server address
                // in ASCII. The reply is 0xA2 followed by 0x01 and the archive path on success, or
                // by 0x02 when no archive exists.
                case 0xA1:
                    TEMP[nSize++] = 0xA2;
                    string strFtpServerIP = Encoding.ASCII.GetString(data, 1, data.Length - 1);

                    string[] folders = new string[]{
                        ((FormMain)m_Main).m_softwarepath + @"\CAMERALOG",
                        ((FormMain)m_Main).m_softwarepath + @"\LOG"
                    };

                    // The working folder under WORKSPACE is named by the current year, then
                    // two-digit month, day, hour and minute, each followed by a letter marker. Two
                    // requests within the same minute therefore share the folder.
                    string temporyFolderPath = ((FormMain)m_Main).m_softwarepath + string.Format(@"\WORKSPACE\{0}Y{1:00}M{2:00}D{3:00}H{4:00}m", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute);

                    if (!Directory.Exists(temporyFolderPath))
                    {
                        ClassFunctions.CreateDirectory(temporyFolderPath, false);
                    }

                    // Each log folder that exists is archived into the working folder; missing
                    // ones are skipped.
                    foreach (var folder in folders)
                    {
                        DirectoryInfo LogDir = new DirectoryInfo(folder);
                        if (LogDir.Exists)
                        {
                            CreateZip(LogDir.FullName, temporyFolderPath + "\\" + LogDir.Name);
                        }
                    }

                    // Archives the working folder itself to a path of the same name. The code then
                    // expects the result at that path with .7z appended, and deletes the folder so
                    // only the archive remains.
                    CreateZip(temporyFolderPath, temporyFolderPath);

                    if (Directory.Exists(temporyFolderPath))
                    {
                        Directory.Delete(temporyFolderPath, true);
                    }

                    string temporyFolderPath7z = temporyFolderPath + ".7z";

                    // If the archiver program is absent, CreateZip does nothing, so no .7z exists
                    // and the 0x02 reply is sent.
                    if (File.Exists(temporyFolderPath7z))
                    {                        
                        FileInfo fi7z = new FileInfo(temporyFolderPath7z);

                        ClassFTP ftp = new ClassFTP(string.Format("ftp://{0}", strFtpServerIP), "FTP_USER", "FTP_PASSWORD");

                        var juliFolders = ftp.directoryListSimple("IQM/JuLI_Stage/");

                        // The device's upload folder is created only when the listing of
                        // IQM/JuLI_Stage/ has no entry exactly equal to the device ID.
                        if (juliFolders.Length == 0 || !juliFolders.Contains(m_deviceID))  ftp.createDirectory(string.Format("IQM/JuLI_Stage/{0}/", m_deviceID));


                        ftp.upload(string.Format("IQM/JuLI_Stage/{0}/", m_deviceID) + fi7z.Name, temporyFolderPath7z);

                        // delete Zip file

                        File.Delete(temporyFolderPath7z);
                        
                        // The reply carries the local archive path, which by this point has been
                        // uploaded and deleted.
                        TEMP[nSize++] = 0x01;
                        byte[] blog = Encoding.ASCII.GetBytes(temporyFolderPath7z);

                        Array.Copy(blog, 0, TEMP, nSize, blog.Length);
                        nSize += blog.Length;
                    }
                    else
                    {
                        TEMP[nSize++] = 0x02; 
                    }

                    this.SendByte(TEMP, nSize);

                    
                    break;

                // 0xFF asks the remote-control object to refresh the screen and sends no reply.
                case 0xFF:
                    ((FormMain)m_Main).m_ClassRemoteControl.RefreshScreen();
                    break;

                // Reply codes that this side sends itself; receiving them does nothing.
                case 0x02:
                case 0x04:
                case 0x06:
                case 0x08:
                    break;
            }
        }

        /// <summary>
        /// Runs the external archiver at a fixed install path with a hidden window. It adds source
        /// to a 7z archive at destination with -mx=9 compression and blocks until the archiver
        /// exits. If the program is not at that path, the call returns without creating anything.
        /// </summary>
        public void CreateZip(string source, string destination)
        {
            string zipEXE = @"C:\Program Files\7-Zip\7zG.exe";
            if (File.Exists(zipEXE))
            {
                ProcessStartInfo processInfo = new ProcessStartInfo();

                processInfo.FileName = zipEXE;
                processInfo.Arguments = "a -t7z \"" + destination + "\" \"" + source + "\" -mx=9";

                processInfo.WindowStyle = ProcessWindowStyle.Hidden;

                Process.Start(processInfo).WaitForExit();
            }
        }

        /// <summary>
        /// Stores a clone at Front and advances it with wrap-around; MSG_QUEUE consumes from End.
        /// </summary>
        public void sendQueue(byte[] _buff, int nSize)
        {
            MSG[Front] = (byte[])_buff.Clone();
            
            Front++;
            if (Front >= MAX)
            {
                Front = 0;
            }
        }

        /// <summary>
        /// Connects synchronously, then posts the first receive and marks it pending, resets the
        /// ring buffer and starts a new consumer thread. On any connection failure the error text
        /// is kept in strSocketErr and false is returned. ServerConnect checks bConnectServer
        /// before calling this.
        /// </summary>
        public bool ConnectServer()
        {
            m_ConnetSock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

            // IPAddress.Parse sits outside the try, so a malformed ServerIP throws to the caller
            // instead of returning false.
            IPAddress ipAddr = IPAddress.Parse(ServerIP);

            try
            {
                m_ConnetSock.Connect(new IPEndPoint(ipAddr, ServerPort));

                bConnectServer = true;

                m_nReceivePending = 1;
                m_ConnetSock.BeginReceive(byteReceiveMsg, 0, byteReceiveMsg.Length, SocketFlags.None, new AsyncCallback(CallBack_ReceiveMsg), byteReceiveMsg);

                End = Front = 0;

                bRecvThread = true;
                Recv_Thread = new Thread(MSG_QUEUE);
                Recv_Thread.IsBackground = true;
                Recv_Thread.Start();
            }
            catch (Exception sockEx)
            {
                strSocketErr = sockEx.Message;
                bConnectServer = false;
            }
            return bConnectServer;
        }

        /// <summary>
        /// Frames the first nSize bytes of byteBuff as STX, length high byte, length low byte,
        /// payload, ETX, for nSize + 4 bytes in all. The length field holds 16 bits, so a 300-byte
        /// payload is sent as 01 2C. Any exception, or a socket that reports disconnected, tears
        /// the connection down through Disconnect.
        /// </summary>
        public void SendByte(byte[] byteBuff, int nSize)
        {
            try
            {
                if (m_ConnetSock == null) return;
                if (m_ConnetSock.Connected)
                {
                    int nIndex = 0;
                    byte[] msg = new byte[nSize + 4];

                    msg[nIndex++] = STX;
                    msg[nIndex++] = (byte)((nSize >> 8) & 0xff);
                    msg[nIndex++] = (byte)((nSize) & 0xff);
                    Array.Copy(byteBuff, 0, msg, nIndex, nSize);
                    nIndex += nSize;

                    msg[nIndex++] = ETX;

                    byte[] message = new byte[nIndex];

                    Array.Copy(msg, 0, message, 0, nIndex);
                    
                    m_ConnetSock.BeginSend(message, 0, message.Length, SocketFlags.None, new AsyncCallback(CallBack_SendMsg), message);
                }
                else { Disconnect(); }
            }
            catch (Exception e)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// After each completed send, starts a receive if none is pending. CompareExchange sets
        /// m_nReceivePending from 0 to 1 and returns the old value, so only the call that saw 0
        /// posts the receive.
        /// </summary>
        private void CallBack_SendMsg(IAsyncResult Result)
        {
            byte[] state = (byte[])Result.AsyncState;

            try
            {
                intSize = m_ConnetSock.EndSend(Result);
                intSize = state.Length;
                if (intSize < 0) Disconnect();
                else if (Interlocked.CompareExchange(ref m_nReceivePending, 1, 0) == 0)
                {
                    m_ConnetSock.BeginReceive(byteReceiveMsg, 0, byteReceiveMsg.Length, SocketFlags.None, new AsyncCallback(CallBack_ReceiveMsg), byteReceiveMsg);
                }
            }
            catch (Exception ex)
            {
                strSocketErr = ex.Message;
            }

        }

        /// <summary>
        /// Follows the same pattern as the server side. It copies the received bytes out of the
        /// reused buffer, queues them and re-arms the receive. Zero bytes or a disconnected socket
        /// ends the connection, and a null socket means Disconnect already ran, so only the
        /// connected flag is cleared.
        /// </summary>
        private void CallBack_ReceiveMsg(IAsyncResult Result)
        {
            try
            {
                if (m_ConnetSock == null)
                {
                    bConnectServer = false;
                    return;
                }
                if (m_ConnetSock.Connected)
                {
                    byte[] rcvBuffer = (byte[])Result.AsyncState;
                    int chars = m_ConnetSock.EndReceive(Result);
                    if (chars > 0)
                    {
                        byte[] Msg = new byte[chars];
                        Array.Copy(rcvBuffer, 0, Msg, 0, chars);

                        sendQueue(Msg, chars);

                        m_ConnetSock.BeginReceive(rcvBuffer, 0, rcvBuffer.Length, SocketFlags.None, new AsyncCallback(CallBack_ReceiveMsg), rcvBuffer);
                    }
                    else
                    {
                        Disconnect();
                    }
                }
                else
                {
                    Disconnect();
                }
            }
            catch (Exception e)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Stops the consumer thread, closes the socket and clears the field, so later SendByte
        /// calls return at once and a pending receive callback sees null. Calling it again does
        /// nothing more because of the null check.
        /// </summary>
        public void Disconnect()
        {
            bRecvThread = false;
            if (m_ConnetSock != null)
            {
                m_nReceivePending = 0;
                m_ConnetSock.Close();
                m_ConnetSock = null;

                bConnectServer = false;

            }
        }

        /// <summary>
        /// Public entry for sending an unframed payload; SendByte adds the framing.
        /// </summary>
        public void Send_Msg(byte[] _buff, int nSize)
        {
            SendByte(_buff, nSize);
        }
        
        /// <summary>
        /// Server And CLient를 연결하는 함수
        /// </summary>
        public bool ServerConnect()
        {
            ((FormMain)m_Main).PrintSocketLog(String.Format(">> Try connect to the server."));

            // An existing connection returns false, the same value as a failed attempt; only the
            // log line tells the two apart.
            if (bConnectServer)
            {
                //연결이 되어있는 것임. 
                ((FormMain)m_Main).PrintSocketLog(String.Format(">> Already connected to the servers.\r\n"));
                return false;
            }

            if (ConnectServer())
            {
                ((FormMain)m_Main).PrintSocketLog(String.Format(">> The successful connection with the server.\r\n"));
                return true;
            }
            else
            {
                ((FormMain)m_Main).PrintSocketLog(String.Format(">> Fails to connect with the server.\r\n"));
                return false;
            }
        }
    }

    /// <summary>
    /// Locking writes the password file into the folder and then renames the folder by appending
    /// Argument[0]. Unlocking takes the renamed path, checks the password, deletes the file and
    /// strips the suffix. The path passed to SetFolderUnLock must therefore be the suffixed one
    /// produced by SetFolderLock.
    /// </summary>
    public class ClassProtectionFolder
    {
        /// <summary>
        /// Six folder-name suffixes. SetFolderLock applies only the first, and GetStatus tests for
        /// all six.
        /// </summary>
        public static string[] Argument = { ".{2559a1f2-21d7-11d4-bdaf-00c04f60b9f0}", ".{21EC2020-3AEA-1069-A2DD-08002B30309D}", ".{2559a1f4-21d7-11d4-bdaf-00c04f60b9f0}", ".{645FF040-5081-101B-9F08-00AA002F954E}", ".{2559a1f1-21d7-11d4-bdaf-00c04f60b9f0}", ".{7007ACC7-3202-11D1-AAD2-00805FC1270E}" };
        string m_FolderPath;
        string m_Password;
        /// <summary>
        /// Appended to a folder path, so the password file lives inside the folder it protects and
        /// moves with it when the folder is renamed.
        /// </summary>
        readonly string PasswordPath = @"\p.xml";

        public ClassProtectionFolder(string folderpath, string password)
        {
            m_FolderPath = folderpath;
            m_Password = password;
        }

        /// <summary>
        /// The password is written before the rename, while the folder still has its plain name.
        /// For example, a folder Data is renamed to Data followed by Argument[0] in the same
        /// parent.
        /// </summary>
        public bool SetFolderLock(string FolderPath, string Password)
        {
            string path = Argument[0];
            DirectoryInfo di = new DirectoryInfo(FolderPath);

            SetPassword(FolderPath, Password);

            if (!di.Root.Equals(di.Parent.FullName))
            {
                di.MoveTo(di.Parent.FullName + @"\" + di.Name + path);
            }
            else
            {
                di.MoveTo(di.Parent.FullName + di.Name + path);
            }

            return true;
        }

        /// <summary>
        /// Renames the folder to the path up to the last '.', which removes the suffix because each
        /// suffix holds exactly one dot, at its start. On a wrong password nothing changes and
        /// false is returned.
        /// </summary>
        public bool SetFolderUnLock(string FolderPath, string Password)
        {
            GetStatus(Argument[0]);

            DirectoryInfo di = new DirectoryInfo(FolderPath);
            if (GetPassword(FolderPath, Password) == true)
            {
                // The password file is deleted before the rename, so an unlocked folder holds no
                // password file.
                File.Delete(FolderPath + PasswordPath);
                di.MoveTo(FolderPath.Substring(0, FolderPath.LastIndexOf(@".")));
                return true;
            }

            return false;
        }

        /// <summary>
        /// For each suffix found in stat, cuts stat down to the text from its last '.' onward. For
        /// a path ending in Argument[0], the result is just that suffix.
        /// </summary>
        string GetStatus(string stat)
        {
            for (int i = 0; i < 6; i++)
            {
                if (stat.LastIndexOf(Argument[i]) != -1)
                {
                    stat = stat.Substring(stat.LastIndexOf(@"."));
                }

            }

            return stat;
        }

        /// <summary>
        /// Returns true as soon as any text node in the password file equals Password, compared
        /// ordinally and case-sensitively. XmlResolver is set to null so no external resources are
        /// fetched while parsing. A missing or unreadable file makes Read throw, and the catch
        /// turns that into false.
        /// </summary>
        bool GetPassword(string FolderPath, string Password)
        {
            System.Xml.XmlTextReader xTxtRd = new System.Xml.XmlTextReader(FolderPath + PasswordPath);
            xTxtRd.XmlResolver = null;
            bool bResult = false;
            if (xTxtRd.ReadState == System.Xml.ReadState.Error)
            {
                return bResult;
            }

            try
            {
                while (xTxtRd.Read())
                {
                    if (xTxtRd.NodeType == System.Xml.XmlNodeType.Text)
                    {
                        if (xTxtRd.Value.Equals(Password))
                        {
                            bResult = true;
                            break;
                        }

                    }

                }
            }
            catch
            {
                return bResult;
            }

            xTxtRd.Close();
            return bResult;
        }

        /// <summary>
        /// Writes an XML file whose ROOT element holds the password as its text, overwriting any
        /// earlier file at that path. GetPassword reads the same text node back.
        /// </summary>
        bool SetPassword(string FolderPath, string Password)
        {
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            System.Xml.XmlNode xDecNode = xDoc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");
            xDoc.AppendChild(xDecNode);

            System.Xml.XmlElement xRoot = xDoc.CreateElement("", "ROOT", "");
            System.Xml.XmlText xText = xDoc.CreateTextNode(Password);
            xRoot.AppendChild(xText);

            xDoc.AppendChild(xRoot);
            xDoc.Save(FolderPath + PasswordPath);
            return true;
        }
    }
}
