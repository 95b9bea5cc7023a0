/*
 * Serves FTP on a loopback port for tests. A background thread accepts one control connection at a
 * time and runs a line-by-line command loop on it, answering each verb with a fixed reply. The
 * files dictionary is shared with the test: RETR sends an entry's bytes, and STOR replaces or adds
 * an entry keyed by the path without its leading slash. Commands keeps every line received, so a
 * test can check what the client sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.Settings
{
    /// <summary>
    /// A minimal FTP server on this machine for the update check and the log upload: any user, passive
    /// mode, RETR of the files it is given by path, STOR into them. It records the commands it took.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, and Address reads the chosen port back from
        /// the started listener.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Dictionary<string, byte[]> files;
        public readonly List<string> Commands = new List<string>();
        public string Address => "ftp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";

        public FtpServer(Dictionary<string, byte[]> files)
        {
            this.files = files;
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                // Clients are served one after another, so a second connection waits until the
                // first session ends. Dispose stops the listener, which makes the blocked accept
                // throw, and the catch below ends the thread quietly.
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                        Session(client);
            }
            catch (Exception)
            {
            }
        }

        void Session(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            void Reply(string text) { byte[] b = Encoding.ASCII.GetBytes(text + "\r\n"); stream.Write(b, 0, b.Length); }
            TcpListener data = null;
            string cwd = "/";
            Reply("220 ready");
            for (string line; (line = reader.ReadLine()) != null;)
            {
                lock (Commands) Commands.Add(line);
                // The verb is the text before the first space and the argument is everything after
                // it. "CWD logs" gives CWD and "logs", and a bare "PASV" gives an empty argument.
                string verb = line.Split(' ')[0].ToUpperInvariant(), arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                switch (verb)
                {
                    case "USER": Reply("331 password"); break;
                    case "PASS": Reply("230 logged in"); break;
                    case "PWD": Reply("257 \"" + cwd + "\""); break;
                    // An absolute path replaces the directory and a relative one is appended, so
                    // "/" with "logs" gives "/logs".
                    case "CWD": cwd = arg.StartsWith("/") ? arg : cwd.TrimEnd('/') + "/" + arg; Reply("250 ok"); break;
                    case "TYPE": Reply("200 ok"); break;
                    case "PASV":
                        data = new TcpListener(IPAddress.Loopback, 0);
                        data.Start();
                        int port = ((IPEndPoint)data.LocalEndpoint).Port;
                        // The port is sent as its high and low byte: 50000 gives 195,80, since 195
                        // × 256 + 80 = 50000.
                        Reply($"227 Entering Passive Mode (127,0,0,1,{port >> 8},{port & 255})");
                        break;
                    case "RETR":
                    case "STOR":
                        // With cwd "/logs" and the argument "a.txt", the key is "logs/a.txt".
                        string path = (arg.StartsWith("/") ? arg : cwd.TrimEnd('/') + "/" + arg).TrimStart('/');
                        // A transfer needs an earlier PASV. RETR also needs the file to exist,
                        // while STOR may create a new entry.
                        if (data == null || verb == "RETR" && !files.ContainsKey(path)) { Reply("550 not found"); break; }
                        Reply("150 transfer");
                        // Closing the data connection marks the end of a transfer, and STOR reads
                        // until the client closes its side.
                        using (TcpClient d = data.AcceptTcpClient())
                            if (verb == "RETR") d.GetStream().Write(files[path], 0, files[path].Length);
                            else { MemoryStream m = new MemoryStream(); d.GetStream().CopyTo(m); lock (files) files[path] = m.ToArray(); }
                        // Each passive listener serves one transfer, so the next transfer needs a
                        // new PASV.
                        data.Stop();
                        data = null;
                        Reply("226 done");
                        break;
                    case "QUIT": Reply("221 bye"); return;
                    default: Reply("200 ok"); break;
                }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
