/*
 * Holds the discovered properties of one display service as a data contract. An instance is built
 * with defaults, copied from another instance, or parsed from a discovery ServiceProperties
 * record. The parsing constructor maps known child element names to fields and takes the host,
 * port and first transport address from the endpoint. It then scans the advertised type names for
 * service ports written after the last colon. Unknown elements are ignored, and fields that are
 * not found keep the type defaults of zero or null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.ServiceModel.Samples.Discovery;

namespace M4ConfigNamespace 
{
    /// <summary>
    /// Every property carries DataMember, so DataContractSerializer writes each one under its
    /// lowercase property name.
    /// </summary>
    [DataContract()]
    public class V1500ServiceProperties
    {
        /// <summary>
        /// Strings start empty rather than null. The five service ports and modulePitch stay 0, and
        /// productFamily and timeZoneId stay null.
        /// </summary>
        public V1500ServiceProperties()
        {
            colorDepth = "";
            description = "";
            discoveryVersion = 0;
            height = 0;
            interleave = "";
            ipAddress = "";
            dhcpName = "";
            macAddress = "";
            port = 0;
            width = 0;
        }

        /// <summary>
        /// Copies all eighteen properties one by one. A new property must be added here too, or
        /// copies will lose it.
        /// </summary>
        public V1500ServiceProperties(V1500ServiceProperties props)
        {
            this.colorDepth = props.colorDepth;
            this.configurationPort = props.configurationPort;
            this.description = props.description;
            this.discoveryVersion = props.discoveryVersion;
            this.ftpPort = props.ftpPort;
            this.height = props.height;
            this.interleave = props.interleave;
            this.ipAddress = props.ipAddress;
            this.dhcpName = props.dhcpName;
            this.macAddress = props.macAddress;
            this.modulePitch = props.modulePitch;
            this.playerPort = props.playerPort;
            this.port = props.port;
            this.productFamily = props.productFamily;
            this.securityPort = props.securityPort;
            this.statusPort = props.statusPort;
            this.timeZoneId = props.timeZoneId;
            this.width = props.width;
        }

        public V1500ServiceProperties(ServiceProperties sProp)
        {
            // Only dhcpName gets an empty default here; the other strings stay null unless their
            // element appears.
            dhcpName = "";
            foreach (XmlElement value in sProp.AnyElements)
            {
                switch (value.Name)
                {
                    case "Color":
                        {
                            colorDepth = value.InnerText;
                            break;
                        }
                    case "Description":
                        {
                            description = value.InnerText;
                            break;
                        }
                    // Both Version and DiscoveryVersion write discoveryVersion, so whichever comes
                    // later in the element list wins.
                    case "Version":
                        {
                            // Convert.ToInt32 throws FormatException on non-numeric text, which
                            // ends construction.
                            discoveryVersion = Convert.ToInt32(value.InnerText);
                            break;
                        }
                    case "Height":
                        {
                            height = Convert.ToInt32(value.InnerText);
                            break;
                        }
                    case "Width":
                        {
                            width = Convert.ToInt32(value.InnerText);
                            break;
                        }
                    case "ModulePitch":
                        {
                            modulePitch = Convert.ToInt32(value.InnerText);
                            break;
                        }
                    case "ProductFamily":
                        {
                            productFamily = value.InnerText;
                            break;
                        }
                    case "DiscoveryVersion":
                        {
                            discoveryVersion = Convert.ToInt32(value.InnerText);
                            break;
                        }
                    case "InterleaveConfig":
                        {
                            interleave = value.InnerText;
                            break;
                        }
                    case "TimeZoneID":
                        {
                            timeZoneId = value.InnerText;
                            break;
                        }
                    case "DHCPName":
                        {
                            dhcpName = value.InnerText;
                            break;
                        }
                }
            }

            // Set once from the endpoint, the addresses and the types, whatever elements came.
            ipAddress = sProp.EndpointAddress.Uri.DnsSafeHost;
            // Port is the endpoint URI's explicit port, or the scheme's default when none is
            // given.
            port = sProp.EndpointAddress.Uri.Port;
            // Only the first transport address is used, stored as it was given. An empty XAddrs
            // collection throws here.
            macAddress = sProp.XAddrs[0].OriginalString;
            foreach (XmlQualifiedName qname in sProp.Types)
            {
                // The port is the text after the last colon of the type name. For example, a name
                // ending in playerd:5001 gives playerPort 5001. With no colon, LastIndexOf returns
                // -1 and the whole name is parsed.
                if (qname.Name.IndexOf("playerd") != -1)
                {
                    playerPort = Convert.ToInt32(qname.Name.Substring(qname.Name.LastIndexOf(":") + 1));
                }
                else if (qname.Namespace.IndexOf("PlayerConfiguration") != -1)
                {
                    // Because this is an else-if chain, each type sets at most one port, and a
                    // name containing playerd wins over these two namespace tests. These tests
                    // still take the port from the name, not the namespace.
                    configurationPort = Convert.ToInt32(qname.Name.Substring(qname.Name.LastIndexOf(":") + 1));
                }
                else if (qname.Namespace.IndexOf("PlayerState") != -1)
                {
                    statusPort = Convert.ToInt32(qname.Name.Substring(qname.Name.LastIndexOf(":") + 1));
                }
                else if (qname.Name.IndexOf("vsftpd") != -1)
                {
                    ftpPort = Convert.ToInt32(qname.Name.Substring(qname.Name.LastIndexOf(":") + 1));
                }
                else if (qname.Name.IndexOf("scrtymgrd") != -1)
                {
                    securityPort = Convert.ToInt32(qname.Name.Substring(qname.Name.LastIndexOf(":") + 1));
                }
            }
        }

        /// <summary>
        /// The properties keep lowercase names because those names become the serialized member
        /// names.
        /// </summary>
        [DataMember()]
        public string timeZoneId{ get; set; }
        [DataMember()]
        public string ipAddress{ get; set; }
        [DataMember()]
        public string dhcpName{ get; set; }
        [DataMember()]
        public string interleave{ get; set; }
        [DataMember()]
        public string macAddress{ get; set; }
        [DataMember()]
        public int port{ get; set; }
        [DataMember()]
        public int playerPort{ get; set; }
        [DataMember()]
        public int statusPort{ get; set; }
        [DataMember()]
        public int configurationPort{ get; set; }
        [DataMember()]
        public int ftpPort{ get; set; }
        [DataMember()]
        public int height{ get; set; }
        [DataMember()]
        public int width{ get; set; }
        [DataMember()]
        public int modulePitch{ get; set; }
        [DataMember()]
        public string productFamily{ get; set; }
        [DataMember()]
        public string colorDepth{ get; set; }
        [DataMember()]
        public string description{ get; set; }
        [DataMember()]
        public int discoveryVersion{ get; set; }
        [DataMember()]
        public int securityPort { get; set; }
    }
}
