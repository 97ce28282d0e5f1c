// Stand-in for the sign controller: answers WS-Discovery 1.1 probes (SOAP 1.2 over UDP) with the
// controller's endpoint, its service types and ports, and its properties as extension elements.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace SignControllerStandIn
{
    class DiscoveryResponder
    {
        public const int Port = 3702;
        private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        private const string Addressing = "http://www.w3.org/2005/08/addressing";
        private const string Discovery = "http://docs.oasis-open.org/ws-dd/ns/discovery/2009/01";

        private readonly Controller controller;
        private int messageNumber;

        public DiscoveryResponder(Controller controller)
        {
            this.controller = controller;
        }

        public void Start()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            Task.Run(async () =>
            {
                while (true)
                {
                    UdpReceiveResult received = await udp.ReceiveAsync();
                    try
                    {
                        string reply = Answer(Encoding.UTF8.GetString(received.Buffer));
                        if (reply != null)
                        {
                            byte[] bytes = Encoding.UTF8.GetBytes(reply);
                            await udp.SendAsync(bytes, bytes.Length, received.RemoteEndPoint);
                            Console.WriteLine("probe from {0} answered", received.RemoteEndPoint);
                        }
                    }
                    catch (XmlException e)
                    {
                        Console.Error.WriteLine("discovery: " + e.Message);
                    }
                }
            });
        }

        /// <summary>The ProbeMatches for a Probe; null for any other message.</summary>
        public string Answer(string message)
        {
            XmlDocument probe = new XmlDocument();
            probe.XmlResolver = null;
            probe.LoadXml(message);
            XmlNamespaceManager ns = new XmlNamespaceManager(probe.NameTable);
            ns.AddNamespace("s", Soap12);
            ns.AddNamespace("a", Addressing);
            ns.AddNamespace("d", Discovery);
            XmlNode messageId = probe.SelectSingleNode("/s:Envelope/s:Header/a:MessageID", ns);
            if (probe.SelectSingleNode("/s:Envelope/s:Body/d:Probe", ns) == null || messageId == null)
            {
                return null;
            }

            XmlElement config = controller.Document(Controller.ConfigPort);
            string address = "http://127.0.0.1:" + Controller.ConfigPort + "/";
            StringBuilder properties = new StringBuilder();
            Property(properties, "Description", "Sign controller stand-in");
            Property(properties, "ProductFamily", "M4");
            Property(properties, "DiscoveryVersion", "1");
            Property(properties, "DHCPName", "localhost");
            Property(properties, "TimeZoneID", "UTC");
            Property(properties, "Color", "RGB");
            foreach (string name in new[] { "Width", "Height", "ModulePitch", "InterleaveConfig" })
            {
                XmlElement value = config[name, config.NamespaceURI];
                if (value != null)
                {
                    Property(properties, name, value.InnerText);
                }
            }

            return "<s:Envelope xmlns:s=\"" + Soap12 + "\" xmlns:a=\"" + Addressing + "\" xmlns:d=\"" + Discovery + "\">"
                + "<s:Header>"
                + "<a:Action s:mustUnderstand=\"1\">" + Discovery + "/ProbeMatches</a:Action>"
                + "<a:MessageID>urn:uuid:" + Guid.NewGuid() + "</a:MessageID>"
                + "<a:RelatesTo>" + System.Security.SecurityElement.Escape(messageId.InnerText) + "</a:RelatesTo>"
                + "<a:To s:mustUnderstand=\"1\">" + Addressing + "/anonymous</a:To>"
                + "<d:AppSequence InstanceId=\"1\" MessageNumber=\"" + ++messageNumber + "\"/>"
                + "</s:Header><s:Body><d:ProbeMatches><d:ProbeMatch>"
                + "<a:EndpointReference><a:Address>" + address + "</a:Address></a:EndpointReference>"
                + "<d:Types xmlns:c=\"http://standards.privifen.com/Venus_1500/PlayerConfiguration_1_0.xsd\""
                + " xmlns:st=\"" + Controller.StateNamespace + "\" xmlns:m=\"http://www.privifen.com\">"
                + "m:m4 m:dispmgrd c:ResourceProperties:" + Controller.ConfigPort + " st:ResourceProperties:" + Controller.StatusPort
                + " m:playerd:" + Controller.PlayerPort + " m:vsftpd:" + Controller.FtpPort + " m:scrtymgrd:" + Controller.SecurityPort + "</d:Types>"
                + "<d:Scopes>http://www.privifen.com</d:Scopes>"
                + "<d:XAddrs>" + address + "</d:XAddrs>"
                + "<d:MetadataVersion>1</d:MetadataVersion>"
                + properties
                + "</d:ProbeMatch></d:ProbeMatches></s:Body></s:Envelope>";
        }

        private static void Property(StringBuilder properties, string name, string value)
        {
            properties.Append("<" + name + " xmlns=\"\">" + System.Security.SecurityElement.Escape(value) + "</" + name + ">");
        }
    }
}
