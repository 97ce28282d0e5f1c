/*
 * Normalizes a PSDL XML document in place. The document is loaded from a path or taken from the
 * caller, run through the expander stylesheet and then the inheritor stylesheet, and reparsed
 * after each pass. Each element whose name ends in ".FILLER" and has a pattern attribute is then
 * removed. In its place, its parent gains "<prefix>.VERBOSE" children, one per stride vector from
 * the PsdlPattern subclass that the pattern names. Both Normalize overloads put the document into
 * psdlDoc, which the private methods read and edit.
 */
namespace MagicTT
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Xsl;

    class PsdlNormalizer
    {
        private XmlDocument psdlDoc;
        private string psdlPath;
        private string xmlInheritorFilePath;
        private string xmlExpanderFilePath;

        public PsdlNormalizer(string xmlInheritorFilePath, string xmlExpanderFilePath)
        {
            this.xmlInheritorFilePath = xmlInheritorFilePath;
            this.xmlExpanderFilePath = xmlExpanderFilePath;
        }

        /// <summary>
        /// Works on the caller's own object: the later LoadXml calls replace its content, so the
        /// caller holds the normalized result.
        /// </summary>
        public void Normalize(XmlDocument spPsdlDoc)
        {
            psdlDoc = spPsdlDoc;
            StyleSheetsTransform();
        }

        public void Normalize(string sPsdlFilePath)
        {
            psdlPath = sPsdlFilePath;
            psdlDoc = new XmlDocument();
            // A null XmlResolver stops Load from fetching external resources such as a DTD.
            psdlDoc.XmlResolver = null;

            psdlDoc.Load(psdlPath);
            StyleSheetsTransform();
        }

        private void StyleSheetsTransform()
        {
            XslCompiledTransform psdlXslt = new XslCompiledTransform();
            MemoryStream psdlStream = new MemoryStream();

            // Both stylesheet files must exist; if either is missing, nothing is transformed and
            // ArgumentException is thrown.
            if ((File.Exists(this.xmlExpanderFilePath) == true) && (File.Exists(this.xmlInheritorFilePath) == true))
            {
                // The expander runs first and its output feeds the inheritor, so the inheritor
                // sees the expanded document.
                psdlXslt.Load(this.xmlExpanderFilePath);
                psdlXslt.Transform(this.psdlDoc, null, psdlStream);
                byte[] bufPsdl = psdlStream.ToArray();
                string sPsdl = Encoding.UTF8.GetString(bufPsdl);
                // Drops any text before the first "<SIGN", such as an XML declaration; output
                // without "<SIGN" makes IndexOf return -1 and Substring throw.
                sPsdl = sPsdl.Substring(sPsdl.IndexOf("<SIGN"));
                this.psdlDoc.LoadXml(sPsdl);

                psdlStream = new MemoryStream();
                psdlXslt.Load(this.xmlInheritorFilePath);
                psdlXslt.Transform(psdlDoc, null, psdlStream);
                bufPsdl = psdlStream.ToArray();
                sPsdl = Encoding.UTF8.GetString(bufPsdl);
                sPsdl = sPsdl.Substring(sPsdl.IndexOf("<SIGN"));
                this.psdlDoc.LoadXml(sPsdl);

                TraverseFillers(psdlDoc.SelectNodes("/child::*"));
            }
            else
            {
                throw new ArgumentException("Missing XmlInheritor or XmlExpander file paths!");
            }
        }

        /// <summary>
        /// Walks depth-first, handling each element's children before the element itself, so a
        /// filler nested in a filler is expanded before the outer one copies its children.
        /// </summary>
        private void TraverseFillers(XmlNodeList childNodes)
        {
            foreach (XmlNode node in childNodes)
            {
                if (node.HasChildNodes)
                {
                    TraverseFillers(node.SelectNodes("child::*"));
                }
                string sName = node.Name;
                // Matches names ending in ".FILLER" with at least one character in front;
                // "ROAD.FILLER" gives the prefix "ROAD".
                if (sName.Length > 7 && sName.Substring(sName.Length - 7, 7) == ".FILLER")
                {
                    ProcessFillers(node, sName.Substring(0, sName.LastIndexOf('.')));
                }
            }
        }

        /// <summary>
        /// The parent and filler h/w attributes give the sizes, the pattern attribute picks the
        /// PsdlPattern subclass, and WriteXml turns its vectors into VERBOSE elements.
        /// </summary>
        private void ProcessFillers(XmlNode node, string nodePrefix)
        {
            CubeSize gridSize = new CubeSize(0, 0, 0);
            CubeSize deviceSize = new CubeSize(0, 0, 0);
            CubeSize parentSize = new CubeSize(0, 0, 0);
            XmlAttribute curAttr = null;

            curAttr = (XmlAttribute)node.ParentNode.Attributes.GetNamedItem("h");  // Parent cube height
            if (curAttr != null && curAttr.Name == "h")
            {
                // Convert.ToInt32 throws FormatException on non-numeric text; a missing attribute
                // leaves 0.
                parentSize.Height = Convert.ToInt32(curAttr.Value);
            }
            curAttr = (XmlAttribute)node.ParentNode.Attributes.GetNamedItem("w");  // Parent cube width
            if (curAttr != null && curAttr.Name == "w")
            {
                parentSize.Width = Convert.ToInt32(curAttr.Value);
            }
            curAttr = (XmlAttribute)node.Attributes.GetNamedItem("h");  // Device cube height
            if (curAttr != null && curAttr.Name == "h")
            {
                deviceSize.Height = Convert.ToInt32(curAttr.Value);
            }
            else  // use parent's cube height
            {
                deviceSize.Height = parentSize.Height;
            }
            curAttr = (XmlAttribute)node.Attributes.GetNamedItem("w");  // Device cube width
            if (curAttr != null && curAttr.Name == "w")
            {
                deviceSize.Width = Convert.ToInt32(curAttr.Value);
            }
            else  // use parent's cube width
            {
                deviceSize.Width = parentSize.Width;
            }

            // The pattern constructors get the grid size, not the device size. A 100x100 filler
            // with children under a 300x300 parent gives 3 columns and 3 rows. A childless filler
            // uses 1x1 cells, so a 300-wide parent gives 300 unit strides. A zero grid width or
            // height reaches the divisions in PsdlPattern and throws DivideByZeroException.
            gridSize = new CubeSize(deviceSize);  // Temporarily store previous device cube dimensions
            if (node.HasChildNodes == false) // VERBOSE subelement, must generate 1x1 filler grid
            {
                gridSize.Width = 1;
                gridSize.Height = 1;
            }

            curAttr = (XmlAttribute)node.Attributes.GetNamedItem("pattern");
            if (curAttr != null && curAttr.Name == "pattern")
            {
                // derived device generation
                string fillerPattern = curAttr.Value;

                // Each pattern is accepted bare or wrapped in one extra pair of braces, and every
                // branch writes the device size, not the grid size, as h and w.
                if (fillerPattern == "{E}S{W}S" || fillerPattern == "{{E}S{W}S}")
                {
                    SnakePattern sp = new SnakePattern(gridSize, parentSize);
                    // generate XML dom elements for direct device strides
                    WriteXml(node, nodePrefix, sp.GetVectors(), sp.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "{E}#[S{W}]" || fillerPattern == "{{E}#[S{W}]}")
                {
                    RowByRowPattern rbrp = new RowByRowPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, rbrp.GetVectors(), rbrp.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "{E}[S{W}]" || fillerPattern == "{{E}[S{W}]}")
                {
                    ZigZagPattern zzp = new ZigZagPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, zzp.GetVectors(), zzp.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "{W}[N{E}]{W}[2{S}]{E}[S{W}]{E}[2{S}]" || fillerPattern == "{{W}[N{E}]{W}[2{S}]{E}[S{W}]{E}[2{S}]}")
                {
                    HD16Pattern hhp = new HD16Pattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, hhp.GetVectors(), hhp.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "N" || fillerPattern == "{N}")
                {
                    NorthPattern np = new NorthPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, np.GetVectors(), np.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "E" || fillerPattern == "{E}")
                {
                    EastPattern ep = new EastPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, ep.GetVectors(), ep.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "S" || fillerPattern == "{S}")
                {
                    SouthPattern sp = new SouthPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, sp.GetVectors(), sp.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "W" || fillerPattern == "{W}")
                {
                    WestPattern w = new WestPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, w.GetVectors(), w.m_nVectorCount, deviceSize);
                }
                else if (fillerPattern == "{S}E{N}E" || fillerPattern == "{{S}E{N}E}")
                {
                    VerticalZigZagPattern vzzp = new VerticalZigZagPattern(gridSize, parentSize);
                    WriteXml(node, nodePrefix, vzzp.GetVectors(), vzzp.m_nVectorCount, deviceSize);
                }
                // Removes the filler whenever it has a pattern attribute, even one that matches no
                // branch, in which case nothing replaces it; a filler without the attribute stays.
                node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Appends one prefix.VERBOSE element per vector to the end of the filler's parent. Each
        /// element carries h, w, the filler's physgroup when present, next set to the vector's
        /// text, and copies of all the filler's children.
        /// </summary>
        private void WriteXml(XmlNode node, string nodePrefix, Vector[] vectors, int vectorCount, CubeSize deviceSize)
        {
            XmlAttribute xmlAttr;
            XmlElement xmlElem;
            XmlNodeList nodesList = node.ChildNodes;

            int count = nodesList.Count;

            // A 3-column East pattern yields three elements whose next values come from (100, 0),
            // (100, 0) and the default vector, in that order.
            for (int i = 0; i < vectorCount; i++)
            {
                xmlElem = psdlDoc.CreateElement(nodePrefix + ".VERBOSE");

                xmlAttr = psdlDoc.CreateAttribute("h");
                xmlAttr.Value = deviceSize.Height.ToString();
                xmlElem.Attributes.SetNamedItem(xmlAttr);

                xmlAttr = psdlDoc.CreateAttribute("w");
                xmlAttr.Value = deviceSize.Width.ToString();
                xmlElem.Attributes.SetNamedItem(xmlAttr);

                xmlAttr = (XmlAttribute)node.Attributes.GetNamedItem("physgroup");
                if (xmlAttr != null)
                {
                    string physgroup = xmlAttr.Value;
                    xmlAttr = psdlDoc.CreateAttribute("physgroup");
                    xmlAttr.Value = physgroup;
                    xmlElem.Attributes.SetNamedItem(xmlAttr);
                }

                xmlAttr = psdlDoc.CreateAttribute("next");
                xmlAttr.Value = vectors[i].ToString();
                xmlElem.Attributes.SetNamedItem(xmlAttr);

                for (int j = 0; j < count; j++)
                {
                    // Clone copies each child with its descendants, giving every VERBOSE element
                    // its own subtree.
                    xmlElem.AppendChild(nodesList[j].Clone());
                }
                node.ParentNode.AppendChild(xmlElem);
            }
        }
    }
}
