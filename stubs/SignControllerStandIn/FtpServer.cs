// Stand-in for the sign controller: its FTP service (passive mode), with the commands that
// FtpWebRequest and WebClient send from M4Config, over a folder of this machine.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SignControllerStandIn
{
    class FtpServer
    {
        private readonly string root;
        private readonly string user;
        private readonly string password;
        private readonly int port;

        public FtpServer(string root, string user, string password, int port)
        {
            this.root = Path.GetFullPath(root);
            this.user = user;
            this.password = password;
            this.port = port;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Session(client));
                }
            });
        }

        /// <summary>
        /// The file or folder a path names, below root; an absolute path starts at root, a
        /// relative one at the current folder. Null for a path that leaves root.
        /// </summary>
        public static string Resolve(string root, string current, string path)
        {
            string virtualPath = path.StartsWith("/") ? path : current.TrimEnd('/') + "/" + path;
            string full = Path.GetFullPath(Path.Combine(Path.GetFullPath(root), virtualPath.TrimStart('/'))).TrimEnd(Path.DirectorySeparatorChar);
            string fullRoot = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
            return full == fullRoot || full.StartsWith(fullRoot + Path.DirectorySeparatorChar) ? full : null;
        }

        private void Session(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                string current = "/", givenUser = null;
                bool loggedIn = false;
                TcpListener passive = null;
                writer.WriteLine("220 Sign controller stand-in");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int space = line.IndexOf(' ');
                    string command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                    string argument = space < 0 ? "" : line.Substring(space + 1);
                    Console.WriteLine("ftp {0}", command == "PASS" ? "PASS ***" : line);

                    if (command == "USER")
                    {
                        givenUser = argument;
                        writer.WriteLine("331 Password required");
                        continue;
                    }
                    if (command == "PASS")
                    {
                        loggedIn = givenUser == user && argument == password;
                        writer.WriteLine(loggedIn ? "230 Logged in" : "530 Not logged in.");
                        continue;
                    }
                    if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    if (!loggedIn)
                    {
                        writer.WriteLine("530 Not logged in.");
                        continue;
                    }

                    string path = Resolve(root, current, argument);
                    switch (command)
                    {
                        case "SYST":
                            writer.WriteLine("215 UNIX Type: L8");
                            break;
                        case "OPTS":
                        case "TYPE":
                        case "NOOP":
                            writer.WriteLine("200 OK");
                            break;
                        case "PWD":
                            writer.WriteLine("257 \"" + current + "\"");
                            break;
                        case "CWD":
                            if (path != null && Directory.Exists(path))
                            {
                                string relative = Path.GetRelativePath(root, path).Replace('\\', '/');
                                current = relative == "." ? "/" : "/" + relative;
                                writer.WriteLine("250 OK");
                            }
                            else
                            {
                                writer.WriteLine("550 No such folder");
                            }
                            break;
                        case "PASV":
                            passive?.Stop();
                            passive = new TcpListener(IPAddress.Loopback, 0);
                            passive.Start();
                            int p = ((IPEndPoint)passive.LocalEndpoint).Port;
                            writer.WriteLine("227 Entering Passive Mode (127,0,0,1,{0},{1})", p / 256, p % 256);
                            break;
                        case "MDTM":
                            if (path != null && (File.Exists(path) || Directory.Exists(path)))
                            {
                                writer.WriteLine("213 " + File.GetLastWriteTimeUtc(path).ToString("yyyyMMddHHmmss"));
                            }
                            else
                            {
                                writer.WriteLine("550 No such file");
                            }
                            break;
                        case "MKD":
                            if (path == null || File.Exists(path) || Directory.Exists(path))
                            {
                                writer.WriteLine("550 Cannot create");
                            }
                            else
                            {
                                Directory.CreateDirectory(path);
                                writer.WriteLine("257 \"" + argument + "\" created");
                            }
                            break;
                        case "DELE":
                            if (path != null && File.Exists(path))
                            {
                                File.Delete(path);
                                writer.WriteLine("250 Deleted");
                            }
                            else
                            {
                                writer.WriteLine("550 No such file");
                            }
                            break;
                        case "LIST":
                        case "NLST":
                            string folder = Resolve(root, current, argument.StartsWith("-") ? "" : argument);
                            if (folder == null || !Directory.Exists(folder))
                            {
                                writer.WriteLine("550 No such folder");
                                break;
                            }
                            string listing = string.Concat(new DirectoryInfo(folder).GetFileSystemInfos().Select(i => (command == "NLST" ? i.Name : Describe(i)) + "\r\n"));
                            Transfer(writer, ref passive, data => data.Write(Encoding.ASCII.GetBytes(listing)));
                            break;
                        case "STOR":
                            if (path == null || !Directory.Exists(Path.GetDirectoryName(path)))
                            {
                                writer.WriteLine("553 Cannot store there");
                                break;
                            }
                            Transfer(writer, ref passive, data =>
                            {
                                using (FileStream file = File.Create(path))
                                {
                                    data.CopyTo(file);
                                }
                            });
                            break;
                        default:
                            writer.WriteLine("502 Not implemented");
                            break;
                    }
                }
                passive?.Stop();
            }
        }

        // A listing line as ls -l writes it, the name starting at column 56 (where M4Config looks).
        private static string Describe(FileSystemInfo info)
        {
            long size = info is FileInfo file ? file.Length : 4096;
            return string.Format("{0} 1 owner group {1,17} {2} {3}", info is DirectoryInfo ? "drwxr-xr-x" : "-rw-r--r--",
                size, info.LastWriteTimeUtc.ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture), info.Name);
        }

        private static void Transfer(StreamWriter writer, ref TcpListener passive, Action<NetworkStream> work)
        {
            if (passive == null)
            {
                writer.WriteLine("425 Use PASV first");
                return;
            }
            writer.WriteLine("150 Opening data connection");
            using (TcpClient data = passive.AcceptTcpClient())
            using (NetworkStream stream = data.GetStream())
            {
                work(stream);
            }
            passive.Stop();
            passive = null;
            writer.WriteLine("226 Transfer complete");
        }
    }
}
