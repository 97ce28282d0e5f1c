// Stand-in for the sign controller: the state that its services share.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;

namespace SignControllerStandIn
{
    /// <summary>A refusal the controller answers with a SOAP fault of this code.</summary>
    class ControllerFault : Exception
    {
        public ControllerFault(string code, string message)
            : base(message)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>
    /// The controller's documents (configuration, status, diagnostics) and schemas, and what its
    /// operations do to them.
    /// </summary>
    class Controller
    {
        public const int ConfigPort = 4500, StatusPort = 4501, PlayerPort = 4502, SecurityPort = 4503, FtpPort = 4504, DiagnosticsPort = 4506;
        public const string StateNamespace = "http://standards.privifen.com/Venus_1500/PlayerState_1_0.xsd";

        private readonly object gate = new object();
        private readonly string dataFolder;
        private readonly string ftpRoot;
        private readonly XmlSchemaSet configSchemas = new XmlSchemaSet();
        private XmlDocument config;
        private readonly XmlDocument status;
        private readonly XmlDocument diagnostics;
        private DateTime? bootloadStarted;

        public Controller(string dataFolder, string ftpRoot)
        {
            this.dataFolder = dataFolder;
            this.ftpRoot = ftpRoot;
            configSchemas.Add(null, Path.Combine(dataFolder, "config.xsd"));
            configSchemas.Compile();
            config = Load("config.xml");
            status = Load("status.xml");
            diagnostics = Load("diagnostics.xml");
        }

        public string TestPattern { get; private set; }

        public const string Name = "sign-controller";

        private XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Path.Combine(dataFolder, file));
            return doc;
        }

        /// <summary>The resource property document a port serves.</summary>
        public XmlElement Document(int port)
        {
            lock (gate)
            {
                switch (port)
                {
                    case ConfigPort:
                        return (XmlElement)config.DocumentElement.Clone();
                    case StatusPort:
                        UpdateInstallState();
                        return (XmlElement)status.DocumentElement.Clone();
                    default:
                        return (XmlElement)diagnostics.DocumentElement.Clone();
                }
            }
        }

        /// <summary>The schema of the document a port serves.</summary>
        public XmlElement Schema(int port)
        {
            return Load(port == StatusPort ? "status.xsd" : "config.xsd").DocumentElement;
        }

        /// <summary>Keeps a configuration that is valid against the configuration schema.</summary>
        public void PutDocument(XmlElement document)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.ImportNode(document, true));
            doc.Schemas = configSchemas;
            string error = null;
            doc.Validate((sender, e) => error = error ?? e.Message);
            if (error != null)
            {
                throw new ControllerFault("InvalidData", error);
            }
            lock (gate)
            {
                config = doc;
            }
        }

        /// <summary>Each update replaces the text of the status element of the same name.</summary>
        public void SetProperties(XmlElement[] updates)
        {
            lock (gate)
            {
                foreach (XmlElement update in updates)
                {
                    XmlElement target = status.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == update.LocalName);
                    if (target == null)
                    {
                        throw new ControllerFault("InvalidParameter", "No status property " + update.LocalName);
                    }
                    target.InnerText = update.InnerText;
                }
            }
        }

        public XmlNode[] Query(string expression)
        {
            lock (gate)
            {
                try
                {
                    return diagnostics.SelectNodes(expression).Cast<XmlNode>().Select(n => n.Clone()).ToArray();
                }
                catch (System.Xml.XPath.XPathException e)
                {
                    throw new ControllerFault("InvalidParameter", e.Message);
                }
            }
        }

        /// <summary>
        /// Installs a file that was sent over FTP, once its CRC-32 is the one given: a Debian
        /// package records its name and version among the packages, a bootload runs its
        /// InstallState up to 100.
        /// </summary>
        public void Install(string type, string uniqueFilename, uint crc, bool deleteFile)
        {
            string path = FtpServer.Resolve(ftpRoot, "/", uniqueFilename);
            if (path == null || !File.Exists(path))
            {
                throw new ControllerFault("FileNotFound", "No file " + uniqueFilename);
            }
            byte[] data = File.ReadAllBytes(path);
            if (Crc32(data) != crc)
            {
                throw new ControllerFault("CRCFailure", "CRC of " + uniqueFilename + " does not match");
            }
            lock (gate)
            {
                switch (type)
                {
                    case "DebianPackage":
                        Match m = Regex.Match(Path.GetFileName(path), @"^(?<name>[\w-]+?)-(?<version>\d+\.\d+\.\d+)(?:-\w+)?\.deb$");
                        if (!m.Success)
                        {
                            throw new ControllerFault("InvalidPackage", Path.GetFileName(path) + " is not a package name");
                        }
                        SetPackage(m.Groups["name"].Value, m.Groups["version"].Value);
                        break;
                    case "Pl4Bootload":
                        bootloadStarted = DateTime.UtcNow;
                        UpdateInstallState();
                        break;
                }
            }
            if (deleteFile)
            {
                File.Delete(path);
            }
        }

        public void Reset()
        {
            Console.WriteLine("reset");
        }

        /// <summary>Clears what was sent: the configuration goes back to the shipped one.</summary>
        public void ResetMemory()
        {
            lock (gate)
            {
                config = Load("config.xml");
            }
            Console.WriteLine("memory cleared");
        }

        public void StartTestMode(string pattern)
        {
            TestPattern = pattern;
            Console.WriteLine("test pattern " + pattern);
        }

        public void StopTestMode()
        {
            TestPattern = null;
            Console.WriteLine("test pattern stopped");
        }

        private void SetPackage(string name, string version)
        {
            XmlElement package = status.DocumentElement.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(p => p.LocalName == "Package" && string.Equals(p["Name", StateNamespace].InnerText, name, StringComparison.OrdinalIgnoreCase));
            if (package == null)
            {
                package = status.CreateElement("Package", StateNamespace);
                foreach (string field in new[] { "Name", "Version", "Status" })
                {
                    package.AppendChild(status.CreateElement(field, StateNamespace));
                }
                package["Name", StateNamespace].InnerText = name;
                status.DocumentElement.AppendChild(package);
            }
            package["Version", StateNamespace].InnerText = version;
            package["Status", StateNamespace].InnerText = "installed";
        }

        // The bootload takes five seconds: InstallState climbs 20 a second up to 100.
        private void UpdateInstallState()
        {
            if (bootloadStarted.HasValue)
            {
                int state = (int)Math.Min(100, (DateTime.UtcNow - bootloadStarted.Value).TotalSeconds * 20);
                status.DocumentElement["InstallState", StateNamespace].InnerText = state.ToString();
            }
        }

        public static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
