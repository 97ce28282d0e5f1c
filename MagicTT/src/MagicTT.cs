/*
 * Builds binary display-configuration images (translation tables) for a sign from XML
 * descriptions, along two routes. GenerateM4TT looks the module up in a sign-resource file, then
 * builds a PSDL document and normalizes it with two XSLT files. GetTranslationTable then reads the
 * port lists, adds one port header per port through AddPortHeaderToConfig, adds MLC node data
 * through AddNodeHeaderToTranslationTable, and lets the translation table fill itself from the
 * same element. GenerateLegacyTT instead looks up a stored DD element in a translations XML file
 * and assembles a single-port configuration directly. Both routes serialize through
 * DisplayConfiguration.Write into a memory buffer; the three path properties write embedded
 * resources to the temp folder when the working directory lacks the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.Runtime.InteropServices;
namespace MagicTT
{
    public static class MagicTT
    {

        /// <summary>
        /// Returns the relative name when expander.xslt exists in the current working directory.
        /// Otherwise it writes the embedded expander text to the user temp folder on every read,
        /// overwriting any earlier copy, and returns that full path; GetTempPath ends with a
        /// separator, so plain concatenation forms the path.
        /// </summary>
        private static string  XmlExpanderPath
        {
            get
            {
                if (!File.Exists("expander.xslt"))
                {
                    string xmlExpanderPath = Path.GetTempPath() + "expander.xslt";
                    using (StreamWriter sw = new StreamWriter(xmlExpanderPath))
                    {
                        sw.Write(TTResources.SuperXmlExpander);
                    }
                    return xmlExpanderPath;
                }
                return "expander.xslt";
            }
        }
        /// <summary>
        /// Same lookup as XmlExpanderPath, for inheritor.xslt: a working-directory copy if present,
        /// else a freshly written temp copy from the embedded resource.
        /// </summary>
        private static string XmlInheritorPath
        {
            get
            {
                if (!File.Exists("inheritor.xslt"))
                {
                    string xmlInheritorPath = Path.GetTempPath() + "inheritor.xslt";
                    using (StreamWriter sw = new StreamWriter(xmlInheritorPath))
                    {
                        sw.Write(TTResources.SuperXmlInheritor);
                    }
                    return xmlInheritorPath;
                }
                return "inheritor.xslt";
            }
        }
        /// <summary>
        /// Same pattern for translations.xml, the lookup file GenerateLegacyTT queries; when the
        /// working directory has none, a temp copy is rewritten on each read.
        /// </summary>
        private static string XmlTranslationsFilePath
        {
            get
            {
                if (!File.Exists("translations.xml"))
                {
                    string xmlTranslationsFilePath = Path.GetTempPath() + "translations.xml";
                    using (StreamWriter sw = new StreamWriter(xmlTranslationsFilePath))
                    {
                        sw.Write(TTResources.translations);
                    }
                    return xmlTranslationsFilePath;
                }
                return "translations.xml";
            }
        }

        /// <summary>
        /// Validates the arguments, then requires the sign height to have an entry in the
        /// resource's per-height section sizes, because those sizes shape the generated PSDL;
        /// returns the serialized configuration bytes.
        /// </summary>
        public static byte[] GenerateM4TT(TTArguments args)
        {
            args.ValidateTTArguments(args);
            PSSignResource res = new PSSignResource(args.ModuleName,args.ResourcesFilePath);
            int[] modSize;
            // Any failure of the height lookup, whatever its exception type, is reported as one
            // MagicTTException naming the height.
            try
            {
                modSize = res.HeightSectionSizes[args.SignHeight];
            }
            catch (Exception e)
            {
                throw new MagicTTException(string.Format("Height {0} could not be found in SIGN_RESOURCES", args.SignHeight.ToString()));
            }
            XmlDocument xmlDoc = new XmlDocument();
            // The resource file is read a second time as raw XML, so the sign element whose type
            // attribute equals ModuleName can be handed to the PSDL builder.
            xmlDoc.Load(args.ResourcesFilePath);
            // initialize resource file
            XmlElement signElement = (XmlElement)xmlDoc.SelectSingleNode("/signs/sign[@type='"+args.ModuleName+"']");

            // create the psdl
            MagicPsdl psdl = new MagicPsdl();
            // Height, width, both ports, the matching sign element and the height's section sizes
            // together define the generated PSDL document.
            XmlDocument doc = psdl.CreatePsdl(args.SignHeight, args.SignWidth, args.PrimaryPort, args.SecondaryPort,signElement, modSize);

            // normalize the psdl
            PsdlNormalizer normalizer = new PsdlNormalizer(XmlInheritorPath, XmlExpanderPath);
            // Normalize changes doc in place with the inheritor and expander stylesheets, and the
            // /SIGN element taken next comes from that normalized document.
            normalizer.Normalize(doc);

            XmlElement psdlSign = (XmlElement)doc.SelectSingleNode("/SIGN");
            MemoryStream translationStream = GetTranslationTable(psdlSign, args.NumFaces, args.SignHeight, args.SignWidth, res, args.Author);
            // ToArray copies the whole buffer regardless of stream position, so the stream left at
            // its end after writing needs no rewind.
            byte[] buffer = translationStream.ToArray();
            translationStream.Close();
            return buffer;
        }

        /// <summary>
        /// Builds a configuration from a stored DD description instead of a generated PSDL: one
        /// output port, one node header holding the MLC records of every face, and a table that
        /// CreateLegacyTable fills from the same DD element.
        /// </summary>
        public static byte[] GenerateLegacyTT(string signType, int signHeight, int signWidth, int modHeight, int modWidth, string modID, int faces, string author)
        {
            // The module size is matched as height, X, width: a module 16 high and 32 wide gives
            // mod = '16X32'. modID is matched in full here, before the trimming below.
            string xPath = string.Format("//SIGN[@h = {0} and @w = {1} and @mid = '{2}' and @mod = '{3}']/DD", signHeight, signWidth, modID, modHeight + "X" + modWidth);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(XmlTranslationsFilePath);
            XmlElement ddNode = (XmlElement)xmlDoc.SelectSingleNode(xPath);
            // No matching SIGN/DD combination in the translations file ends the call with an
            // ArgumentException.
            if (ddNode == null)
            {
                throw new ArgumentException("Invalid dd element", "XMLTranslations.XML file");
            }

            // Only the part before the first dot goes into the contract header: 'ABC.2' becomes
            // 'ABC', and an ID without a dot is kept as is.
            int nDot = modID.IndexOf('.');
            if (nDot != -1) modID = modID.Substring(0, nDot);

            DisplayConfiguration dcf = new DisplayConfiguration();
            dcf.generalHeader.Version = 2;
            dcf.generalHeader.Sign = 0;
            dcf.generalHeader.Face = 0;
            dcf.generalHeader.DD = 0;
            dcf.generalHeader.Outputs = 2;
            dcf.contractHeader.Set("standard", modID);
            dcf.sensorHeader.Sensors = 0;
            dcf.sensorHeader.SolarGainEnabled = false;
            dcf.authorHeader.Set(DateTime.UtcNow, author);
            dcf.titleHeader.Set(signType);
            dcf.generalHeader.Rows = signHeight;
            dcf.generalHeader.Columns = signWidth;

            PortHeader port = new PortHeader();
            port.Port = 1;
            port.StartAddress = 0;
            // Addresses cover every pixel of one face: a 16 x 64 sign gives 0..1023.
            port.EndAddress = signWidth * signHeight - 1;
            port.OutputEnabled = true;
            port.OutputReversed = false;
            port.Fans = 0;
            port.ISACDevices = 0;
            port.LogicCards = 0;
            port.PanelControllers = 0;
            port.ProPixelDrivers = 0;
            port.RepeaterCards = 0;
            // Integer division drops partial modules. Example: 2 faces, a 16 x 64 sign and a 16 x
            // 32 module give 2 * (1 * 2) = 4.
            port.Modules = faces * (signHeight / modHeight * (signWidth / modWidth));
            XmlNodeList list = ddNode.SelectNodes("MLC");
            if (list != null)
            {
                // The MLC count is the number of MLC children of the DD element, repeated once per
                // face.
                port.MLCs = list.Count * faces;
            }
            dcf.portHeaders.Add(port);
            NodeHeader node = new NodeHeader()
            {
                Port = 1
            };
            int mlcPerFace = list.Count;
            // Every face repeats the same MLC layout, and each face adds one record per MLC child
            // to the single node header.
            for (int i = 0; i < faces; ++i)
            {
                for (int j = 0; j < mlcPerFace; j++)
                {
                    XmlElement mlc = (XmlElement)list.Item(j);
                    if (mlc != null)
                    {
                        int w = Convert.ToInt32(mlc.GetAttribute("w"));
                        int h = Convert.ToInt32(mlc.GetAttribute("h"));
                        MLC mlcElement = new MLC();
                        // Here length is the marshalled byte size of the MLC struct; the PSDL path
                        // instead stores that size divided by 4, minus one.
                        mlcElement.length = Marshal.SizeOf(typeof(MLC));
                        mlcElement.type = 2;
                        // Addresses continue across faces: with 3 MLCs per face, the first MLC of
                        // face 1 gets 0 + 3 * 1 = 3.
                        mlcElement.address = j + mlcPerFace * i;
                        mlcElement.isac = -1;
                        mlcElement.outputs = new MLC.OUT[8];
                        // Trace with w = 64, h = 32 and a 16 x 32 module: nodes = 64 / 16 = 4,
                        // high = 4 * 512 = 2048, mlcCount = 32 / 16 = 2.
                        int nodes = w / modHeight;
                        int high = nodes * (modWidth * modHeight);
                        int mlcCount = h / modHeight;
                        // There are exactly eight output slots. The first mlcCount slots receive
                        // count-minus-one values (nodes 3, high 2047, low -1 in the trace above)
                        // and the rest are set to -1. An mlcCount above 8 still fills only eight
                        // slots.
                        for (int k = 0; k < 8; k++)
                        {
                            if (k < mlcCount)
                            {
                                mlcElement.outputs[k].nodes = nodes - 1;
                                mlcElement.outputs[k].high = high - 1;
                                mlcElement.outputs[k].low = -1;
                            }
                            else
                            {
                                mlcElement.outputs[k].nodes = -1;
                                mlcElement.outputs[k].high = -1;
                                mlcElement.outputs[k].low = -1;
                            }
                        }
                        // Serialization order is length, type, address and isac, then high, low
                        // and nodes for each of the 8 outputs, giving 28 values per MLC; changing
                        // this order changes the written layout.
                        node.dataList.Add(mlcElement.length);
                        node.dataList.Add(mlcElement.type);
                        node.dataList.Add(mlcElement.address);
                        node.dataList.Add(mlcElement.isac);
                        for (int k = 0; k < 8; k++)
                        {
                            node.dataList.Add(mlcElement.outputs[k].high);
                            node.dataList.Add(mlcElement.outputs[k].low);
                            node.dataList.Add(mlcElement.outputs[k].nodes);
                        }
                    }
                }
            }
            dcf.nodeHeaders.Add(node);
            // The legacy table takes its size from the DD element's own w and h attributes and its
            // contents from the element's child layout.
            dcf.translationTable.CreateLegacyTable(ddNode);
            using (MemoryStream ms = new MemoryStream())
            {
                // Write serializes headers and table into the memory stream, and ToArray returns
                // the bytes before the using block disposes it.
                dcf.Write(ms);
                return ms.ToArray();
            }
            
        }
            // DD elements may have 1-2 VLPL4.VERBOSE/primary, and optionally 0-2 VLPL4.VERBOSE/secondary elements
        private static void GetPorts(XmlElement ddElem, ref int[] pPortArray, ref int[] sPortArray, ref int primaryMax, ref int secondaryMax, ref int primaryPortCount, ref int secondaryPortCount)
        {
            
            // Results come back through the ref parameters. Counts, arrays and maxima keep the
            // caller's initial values when an attribute is absent or empty.
            string primaryPorts = null;
            string secondaryPorts = null;
            try
            {
                // The leading slash makes the query start at the document root, so VLPL4.VERBOSE
                // must sit directly under a root SIGN element whatever ddElem is.
                XmlNode verb = ddElem.SelectSingleNode("/SIGN/VLPL4.VERBOSE");
                if (verb != null)
                {
                    // A missing secondary attribute makes GetNamedItem return null, the .Value
                    // access throws, and the empty catch leaves secondaryPorts null. A missing
                    // primary attribute leaves both null, because secondary is then never read.
                    try
                    {
                        primaryPorts = verb.Attributes.GetNamedItem("primary").Value;
                        secondaryPorts= verb.Attributes.GetNamedItem("secondary").Value;
                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    throw new MagicTTException("Unable to get VLPL4.VERBOSE element!");
                }
            }
            catch (Exception e)
            {
                // This outer catch also replaces the MagicTTException raised for a missing
                // VLPL4.VERBOSE element, so callers see only 'Unable to get ports!'.
                throw new MagicTTException("Unable to get ports!");
            }

            if (!string.IsNullOrEmpty(primaryPorts))
            {
                // Ports are single-space separated integers. With primary = '1 3', pPortArray
                // becomes {1, 3}, the count becomes 2, and primaryMax becomes max(1, 1, 3) = 3,
                // starting from the caller's 1. A non-numeric token makes Convert.ToInt32 throw.
                string[] pPortList = primaryPorts.Split(' ');
                primaryPortCount = pPortList.Count();
                pPortArray = new int[primaryPortCount];
                for (int i = 0; i < primaryPortCount; ++i)
                {
                    pPortArray[i] = Convert.ToInt32(pPortList[i]);
                    primaryMax = Math.Max(primaryMax, pPortArray[i]);
                }
            }

            // Secondary ports are parsed the same way; secondaryMax starts at 0 in the caller.
            if (!string.IsNullOrEmpty(secondaryPorts))
            {
                string[] sPortList = secondaryPorts.Split(' ');
                secondaryPortCount = sPortList.Count();
                sPortArray = new int[secondaryPortCount];
                for (int i = 0; i < secondaryPortCount; ++i)
                {
                    sPortArray[i] = Convert.ToInt32(sPortList[i]);
                    secondaryMax = Math.Max(secondaryMax, sPortArray[i]);
                }
            }

        }

        
        /// <summary>
        /// Assembles the full DisplayConfiguration for a normalized SIGN element and returns it
        /// serialized in a MemoryStream whose position is at its end.
        /// </summary>
        private static MemoryStream GetTranslationTable(XmlElement ddElem, int cFaces, int signHeight, int signWidth, PSSignResource res, string author)
        {
            // These defaults apply when the primary attribute is absent: one primary port numbered
            // 0 (the only element of a new int[1]), primaryMax 1, and no secondary ports.
            int[] pPortArray = new int[1];
            int pPortCount = 1;
            int primaryMax = 1;
            int[] sPortArray = new int[1];
            int sPortCount = 0;
            int secondaryMax = 0;
            try
            {
                GetPorts(ddElem, ref pPortArray,ref sPortArray, ref primaryMax, ref secondaryMax, ref pPortCount, ref sPortCount);
            }
            catch (Exception e)
            {
                // Every GetPorts failure, including a number-format error, reaches the caller as
                // an ArgumentException.
                throw new ArgumentException("Unable to get ports!");
            }
            // Outputs is the highest port number named, not the number of ports: primary '1 3'
            // with no secondary gives 3.
            int nPorts = Math.Max(primaryMax, secondaryMax);
            DisplayConfiguration dcf = new DisplayConfiguration();

            // specs say 1 for pxw and pxh
            int xPxSize = 1;
            // pxw and pxh scale the pixel grid: a sign 32 high with pxh = 2 yields 16 rows. Both
            // default to 1 and are used as divisors, so neither may be 0.
            if (ddElem.HasAttribute("pxw"))
                xPxSize = Convert.ToInt32(ddElem.GetAttribute("pxw"));
            int yPxSize = 1;
            if (ddElem.HasAttribute("pxh"))
                yPxSize = Convert.ToInt32(ddElem.GetAttribute("pxh"));
            

            dcf.generalHeader.Version = 2;
            dcf.generalHeader.Sign = 0;
            dcf.generalHeader.Face = 0;
            dcf.generalHeader.DD = 0;
            dcf.generalHeader.Outputs = nPorts;
            dcf.contractHeader.Set("standard", "ED1XXXX");
            dcf.sensorHeader.Sensors = 0;
            dcf.sensorHeader.SolarGainEnabled = true;
            dcf.authorHeader.Set(DateTime.Now, author);
            dcf.titleHeader.Set("GalProRev");
            dcf.generalHeader.Rows = signHeight/yPxSize;
            dcf.generalHeader.Columns = signWidth/xPxSize;

            List<PortHeader> pPortHeaderList = new List<PortHeader>();
            List<PortHeader> sPortHeaderList = new List<PortHeader>();

            // Primary headers are added before secondary ones, and only secondary headers are
            // reversed. The node headers below follow the same primary-then-secondary order,
            // paired with their port headers by list index.
            for (int i = 0; i < pPortCount; i++)
            {
                pPortHeaderList.Add(AddPortHeaderToConfig(pPortArray[i], false, dcf, ddElem, signWidth, signHeight, cFaces, res.ModSize.Width, res.ModSize.Height));
            }
            // add secondary ports
            if (sPortCount > 0)
            {
                for (int i = 0; i < sPortCount; i++)
                {
                    sPortHeaderList.Add(AddPortHeaderToConfig(sPortArray[i], true, dcf, ddElem, signWidth, signHeight, cFaces, res.ModSize.Width, res.ModSize.Height));
                }
            }


            for (int i = 0; i < pPortCount; i++)
            {
                AddNodeHeaderToTranslationTable(pPortHeaderList[i], dcf, ddElem, cFaces, res, signHeight, signWidth);
            }
            // add secondary nodeHeaders
            for (int i = 0; i < sPortCount; i++)
            {
                AddNodeHeaderToTranslationTable(sPortHeaderList[i], dcf, ddElem, cFaces, res, signHeight, signWidth);
            }

            // CreateTable sizes the table from the SIGN element's w and h and fills it from its
            // VLPL4.VERBOSE child; the headers and table are then written together.
            if(dcf.translationTable.CreateTable(ddElem))
            {               
                MemoryStream ms = new MemoryStream();
                dcf.Write(ms);
                return ms; 
            }
            return null;
        }
        /// <summary>
        /// Creates one port header spanning every pixel address of the sign, adds it to
        /// dcf.portHeaders, and returns it so the caller can attach node data and ISAC counts
        /// later.
        /// </summary>
        private static PortHeader AddPortHeaderToConfig(int nPortNumber, bool bOutputReversed, DisplayConfiguration dcf, XmlElement ddElem, int signWidth, int signHeight, int cFaces, int modWidth, int modHeight)
        {
            PortHeader port = new PortHeader();
            port.Port = nPortNumber;
            port.StartAddress = 0;
            port.EndAddress = (signWidth * signHeight) - 1;
            port.OutputEnabled = true;
            port.OutputReversed = bOutputReversed;
            port.Fans = 0;
            port.ISACDevices = 0;
            port.LogicCards = 0;
            port.PanelControllers = 0;
            port.ProPixelDrivers = 0;
            port.RepeaterCards = 0;
            // Module count per port, with no face factor; integer division drops partial modules
            // (a 16 x 64 sign with 16 x 32 modules gives 1 * 2 = 2).
            port.Modules = (signHeight / modHeight) * (signWidth / modWidth);

            // Only the first VLPL4.VERBOSE descendant is used, and GetElementsByTagName counts
            // MLC.VERBOSE elements at any depth below it. Without a VLPL4.VERBOSE element, the
            // null item makes the next call throw.
            XmlNodeList vlpl4List = ddElem.GetElementsByTagName("VLPL4.VERBOSE");
            XmlElement vlpl4 = (XmlElement)vlpl4List[0];
            XmlNodeList mlcList = vlpl4.GetElementsByTagName("MLC.VERBOSE");
            port.MLCs = mlcList.Count;
            dcf.portHeaders.Add(port);
            return port;
        }
        /// <summary>
        /// Builds MLC records for every MLC.VERBOSE element, repeated for each face, and writes the
        /// resulting ISAC total into the port header that owns the node.
        /// </summary>
        private static NodeHeader AddNodeHeaderToTranslationTable(PortHeader port, DisplayConfiguration dcf, XmlElement ddElem, int cFaces,PSSignResource res, int signHeight, int signWidth)
        {
            NodeHeader node = null;
            XmlElement vlpl4 = (XmlElement)ddElem.GetElementsByTagName("VLPL4.VERBOSE")[0];
            XmlNodeList mlcList = vlpl4.GetElementsByTagName("MLC.VERBOSE");
            int mlcPerFace = mlcList.Count;

            // A sign larger than the single-section limits in either dimension has its power
            // supplies counted per width section, not as one section.
            bool isSingle = true;
            if (signHeight > res.SingleSectionMaxHeight || signWidth > res.SingleSectionMaxWidth)
                isSingle = false;
            for (int i = 0; i < cFaces; ++i)
            {
                node = new NodeHeader();
                node.Port = port.Port;
                // isacs restarts at zero for each face.
                int isacs = 0;
                for (int j = 0; j < mlcPerFace; j++)
                {
                    XmlElement mlc = (XmlElement)mlcList[j];
                    int w = Convert.ToInt32(mlc.GetAttribute("w"));
                    int h = Convert.ToInt32(mlc.GetAttribute("h"));

                    if (mlc != null)
                    {
                        MLC mlcElement = new MLC();
                        mlcElement.outputs = new MLC.OUT[8];
                        // Here length is the marshalled size in 4-byte units minus one, unlike the
                        // byte size the legacy path stores.
                        mlcElement.length = Marshal.SizeOf(mlcElement) / 4 - 1;
                        mlcElement.type = 2;
                        // Addresses restart at 0 for each face in this path.
                        mlcElement.address = j;
                        // The MLC's w and h are scaled by the resource's pixel size before
                        // counting, and height is the first argument; isac stores the count minus
                        // one.
                        int numberOfisacs = GetIsacsInMLC(h* res.PixelHeight, w*res.PixelWidth,res,isSingle);
                        mlcElement.isac = numberOfisacs -1;
                        isacs += numberOfisacs;

                        // Without submodule groups, the module pixels are split evenly between the
                        // high and low lines. With w = 64 and a module 32 wide and 16 high: nodes
                        // = 64 / 16 = 4 and high = low = 4 * 512 / 2 = 1024, written as 3, 1023
                        // and 1023.
                        int nodes = w / res.ModSize.Height;
                        int high = (nodes * (res.ModSize.Width * res.ModSize.Height))/2;
                        int low = high;
                        int mlcCount = h / res.ModSize.Height;
                        // SUBMODGROUP.VERBOSE elements at any depth under this MLC replace the
                        // h-based output count: each group becomes one output, in document order.
                        XmlNodeList submodgroups = mlc.GetElementsByTagName("SUBMODGROUP.VERBOSE");
                        bool submodgrouped = submodgroups.Count > 0;
                        if (submodgrouped)
                        {
                            mlcCount = submodgroups.Count;
                        }                        
                        for (int k = 0; k < 8; k++)
                        {
                            if (k < mlcCount)
                            {
                                XmlNode submodgroup = submodgroups.Item(k);
                                
                                if (submodgrouped)
                                {
                                    // Two rows: the PIXEL.VERBOSE descendants of the first row set
                                    // high and those of the second row set low. nodes counts
                                    // SUBMOD.VERBOSE in the first row, or in the second row when
                                    // the first has no pixels. Rows with 256 and 128 pixels are
                                    // written as high 255 and low 127.
                                    XmlNodeList rowList = submodgroup.SelectNodes("SUBMODROW.VERBOSE");
                                    if (rowList.Count == 2)
                                    {
                                        XmlNode firstRow = rowList.Item(0);
                                        XmlNode secondRow = rowList.Item(1);
                                        // check for length of pixel here
                                        XmlNodeList highList = firstRow.SelectNodes("descendant::*[name(.)='PIXEL.VERBOSE']");
                                        XmlNodeList lowList = secondRow.SelectNodes("descendant::*[name(.)='PIXEL.VERBOSE']");
                                        XmlNodeList nodeList;
                                        if (highList.Count > 0)
                                            nodeList = firstRow.SelectNodes("descendant::*[name(.)='SUBMOD.VERBOSE']");
                                        else
                                            nodeList = secondRow.SelectNodes("descendant::*[name(.)='SUBMOD.VERBOSE']");
                                        high = highList.Count;
                                        low = lowList.Count;
                                        nodes = nodeList.Count;
                                    }
                                    else if(rowList.Count == 1)
                                    {
                                        // One row: only a high line; low 0 is written as -1.
                                        XmlNode firstRow = rowList.Item(0);
                                        XmlNodeList highList = firstRow.SelectNodes("descendant::*[name(.)='PIXEL.VERBOSE']");
                                        XmlNodeList nodeList = firstRow.SelectNodes("descendant::*[name(.)='SUBMOD.VERBOSE']");
                                        high = highList.Count;
                                        low = 0;
                                        nodes = nodeList.Count;
                                    }
                                }
                                // A group with zero or more than two rows writes whatever high,
                                // low and nodes the previous output or the defaults left, because
                                // these variables belong to the MLC, not to the output.
                                mlcElement.outputs[k].nodes = nodes - 1;
                                mlcElement.outputs[k].high = high - 1;
                                mlcElement.outputs[k].low = low - 1;
                            }
                            else
                            {
                                mlcElement.outputs[k].nodes = -1;
                                mlcElement.outputs[k].high = -1;
                                mlcElement.outputs[k].low = -1;
                            }
                        }
                        node.dataList.Add(mlcElement.length);
                        node.dataList.Add(mlcElement.type);
                        node.dataList.Add(mlcElement.address);
                        node.dataList.Add(mlcElement.isac);
                        for (int k = 0; k < 8; k++)
                        {
                            node.dataList.Add(mlcElement.outputs[k].high);
                            node.dataList.Add(mlcElement.outputs[k].low);
                            node.dataList.Add(mlcElement.outputs[k].nodes);

                        }
                    }
                }
                // A PSException whose height and width equal the sign's replaces the computed ISAC
                // total with its PSUsNeeded; when several match, the last one in the list wins.
                if(res.PSExceptionList.Count > 0)
                {
                    foreach (PSSignResource.PSException pException in res.PSExceptionList)
                    {
                        if (pException.Height == signHeight && pException.Width == signWidth)
                        {
                            isacs = pException.PSUsNeeded;
                        }
                    }
                }
                port.ISACDevices = isacs;
            }
            dcf.nodeHeaders.Add(node);
            return node;
        }
        /// <summary>
        /// Counts power supplies for one MLC. Its width is split into sections: one for a
        /// single-section display, otherwise as many as the width cutoffs call for. Each section's
        /// module count is converted to a PSU count through the module cutoffs, and the results are
        /// summed.
        /// </summary>
        private static int GetIsacsInMLC(int mlcHeight, int mlcWidth, PSSignResource resource, bool isSingleSectionDisplay)
        {
            int isacCount = 0;
            MagicPowerSupplyCounter powerSupplyCounter = new MagicPowerSupplyCounter(mlcHeight, mlcWidth, resource.ModType);
            int numberOfSections;
            if (isSingleSectionDisplay)
                numberOfSections = 1;
            else
                numberOfSections = powerSupplyCounter.GetNumberOfSectionsNeeded(mlcWidth, resource.WidthSectionCutoffs);
            int [] widthSectionArray = powerSupplyCounter.GetWidthSectionArray(mlcWidth, numberOfSections, resource, isSingleSectionDisplay);
            foreach (int sectionWidth in widthSectionArray)
            {
                int sectionModCount = powerSupplyCounter.GetModCount(mlcHeight,sectionWidth,resource.ModSize);
                isacCount += powerSupplyCounter.GetNeededPSUCount(sectionModCount,resource.ModCutoffs, isSingleSectionDisplay);
            }
            return isacCount;
        }

    }
        
}
