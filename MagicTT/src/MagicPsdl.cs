/*
 * Builds an XML layout document for a sign from a resources element and a list of section heights.
 * CreatePsdl checks its inputs and reads the start offsets and the size of the single pixel
 * resource into fields. It then creates a new PsdlDoc with a SIGN root that holds a deep copy of
 * the resources and a VLPL4.VERBOSE element. That element has one MLC.VERBOSE child per section,
 * each wrapping a SUBMODGROUP.FILLER that refers to the single SUBMODGROUP.RESOURCE. The private
 * builders read those fields and PsdlDoc, so they work only after CreatePsdl has set them, and
 * each call replaces the previous document.
 */
using System;
using System.Linq;
using System.Xml;
using System.Diagnostics;

namespace MagicTT
{
    class MagicPsdl
    {
        #region Xml Constants

        private const string rootElementName = "SIGN";
        private const string vlpl4ElementName = "VLPL4";
        private const string verboseSuffix = ".VERBOSE";
        private const string fillerSuffix = ".FILLER";
        private const string resourceSuffix = ".RESOURCE";        
        private const string resourcesSuffix = ".RESOURCES";
        private const string referenceSuffix = ".REFERENCE";
        private const string mlcPrefix = "MLC";
        private const string subModGroupPrefix = "SUBMODGROUP";
        private const string pixelPrefix = "PIXEL";

        private const string idAttribute = "id";
        private const string heightAttribute = "h";
        private const string widthAttribute = "w";
        private const string startAttribute = "start";
        private const string nextAttribute = "next";
        private const string primaryAttribute = "primary";
        private const string secondaryAttribute = "secondary";
        private const string pixelWidthAttribute = "pxw";
        private const string pixelHeightAttribute = "pxh";
        private const string referenceAttribute = "ref";
        private const string patternAttribute = "pattern";

        #endregion

        #region Fields

        /// <summary>
        /// Set to the first child of the element passed to CreatePsdl. Its parent, the passed
        /// element itself, is where the start offsets are looked up.
        /// </summary>
        private XmlElement psdlResourcesElement;
        private int signHeight;
        private int signWidth;
        private string secondaryValue;
        private string primaryValue;
        private int pixelWidth;
        private int pixelHeight;
        private int horizontalStartOffset;
        private int verticalStartOffset;

        #endregion

        #region Public Properties

        public XmlDocument PsdlDoc { get; private set; }

        #endregion

        private int NormalizedSignHeight
        {
            get
            {
                // Sign size divided by pixel size with integer division, e.g. 160 over a pixel
                // height of 10 gives 16. A pixel size of zero throws DivideByZeroException.
                return signHeight / pixelHeight;
            }
        }

        private int NormalizedSignWidth
        {
            get
            {
                return signWidth / pixelWidth;
            }
        }

        #region Private Methods

        private XmlElement CreatePsdlElement(string name, int? height, int? width, Vector? next, string reference, string pattern)
        {
            // Attributes are added only for arguments that are given, in the order h, w, next,
            // ref, pattern.
            XmlElement element = PsdlDoc.CreateElement(name);

            if (height.HasValue)
            {
                element.Attributes.Append(CreateXmlAttribute(heightAttribute, height.ToString()));
            }

            if (width.HasValue)
            {
                element.Attributes.Append(CreateXmlAttribute(widthAttribute, width.ToString()));
            }

            if (next.HasValue)
            {
                element.Attributes.Append(CreateXmlAttribute(nextAttribute, next.ToString()));
            }
            
            if (reference != null)
            {
                element.Attributes.Append(CreateXmlAttribute(referenceAttribute, reference));
            }

            if (pattern != null)
            {
                element.Attributes.Append(CreateXmlAttribute(patternAttribute, pattern));
            }

            return element;
        }

        private XmlElement CreatePsdlElement(string name, int? height, int? width, Vector? next)
        {
            return CreatePsdlElement(name, height, width, next, null, null);
        }

        private XmlElement CreatePsdlElement(string name, string reference, string pattern)
        {
            return CreatePsdlElement(name, null, null, null, reference, pattern);
        }

        private XmlAttribute CreateXmlAttribute(string name, string value)
        {
            // Creating the attribute through PsdlDoc ties it to that document, so it can be
            // appended to that document's elements.
            XmlAttribute attribute = PsdlDoc.CreateAttribute(name);
            attribute.Value = value;

            return attribute;
        }

        #endregion

        #region Public Methods

        public XmlDocument CreatePsdl(int signHeight, int signWidth, string primary, string secondary, XmlElement psdlResources, int[] mlcSectionSizes)
        {
            // Sizes must be positive and the section list non-empty, because the start vector
            // reads its first element.
            if (signHeight <= 0)
            {
                throw new System.ArgumentOutOfRangeException("signHeight", "Sign height must be greater than 0");
            }

            if (signWidth <= 0)
            {
                throw new System.ArgumentOutOfRangeException("signWidth", "Sign width must be greater than 0");
            }

            if (psdlResources == null)
            {
                throw new System.ArgumentNullException("psdlResources");
            }

            if (mlcSectionSizes == null)
            {
                throw new System.ArgumentNullException("mlcSectionSizes");
            }

            if (mlcSectionSizes.Length == 0)
            {
                throw new System.ArgumentException("mlcSectionSizes cannot be empty");
            }
  
            // Only the first child of psdlResources is treated as the resources element, and the
            // later XPath lookups run relative to it.
            psdlResourcesElement = (XmlElement)psdlResources.FirstChild;
            this.signHeight = signHeight;
            this.signWidth = signWidth;
            primaryValue = primary;
            secondaryValue = secondary;

            PsdlDoc = new XmlDocument();
            // Reads xStartOffset from a child sign element of the passed element. A missing
            // attribute means 0, and a non-numeric one throws FormatException.
            XmlNode offsetNode = psdlResourcesElement.ParentNode.SelectSingleNode("sign/@xStartOffset");

            if (offsetNode != null)
            {
                if (!Int32.TryParse(offsetNode.Value, out horizontalStartOffset))
                {
                    throw new FormatException("xStartOffset is invalid");
                }
            }
            else
            {
                horizontalStartOffset = 0;
            }

            offsetNode = psdlResourcesElement.ParentNode.SelectSingleNode("sign/@yStartOffset");

            if (offsetNode != null)
            {
                if (!Int32.TryParse(offsetNode.Value, out verticalStartOffset))
                {
                    throw new FormatException("yStartOffset is invalid");
                }
            }
            else
            {
                verticalStartOffset = 0;
            }

            // Counts PIXEL.RESOURCE children that have an id attribute. Exactly one is required,
            // because its w and h become the pixel size.
            int pixelResourceCount = psdlResourcesElement.SelectNodes(pixelPrefix + resourceSuffix + "/@id").Count;
            if (pixelResourceCount > 1)
            {
                // Both this case and the zero case throw ArgumentException. With several pixel
                // resources, the trace output also records the reason.
                Trace.WriteLine("Found multiple PIXEL.RESOURCE elements.");
                Trace.WriteLine("Cannot decide which PIXEL.RESOURCE element to refer to!");
                throw new System.ArgumentException("PIXEL.RESOURCE element count is greater than 1");
            }
            else if (pixelResourceCount == 0)
            {
                throw new System.ArgumentException("Could not find any PIXEL.RESOURCE elements in the given resources");
            }

            // Int32.Parse throws if w or h is not a valid integer.
            pixelWidth = Int32.Parse(psdlResourcesElement.SelectSingleNode(pixelPrefix + resourceSuffix + "/@" + widthAttribute).Value);
            pixelHeight = Int32.Parse(psdlResourcesElement.SelectSingleNode(pixelPrefix + resourceSuffix + "/@" + heightAttribute).Value);
            
            XmlNodeList resourceNodes = psdlResourcesElement.SelectNodes(subModGroupPrefix + resourceSuffix + "/@id");
            if (resourceNodes.Count > 1)
            {
                Trace.WriteLine("Found multiple SUBMODGROUP.RESOURCE elements.");
                Trace.WriteLine("Cannot decide which SUBMODGROUP.RESOURCE element to refer to!");
                throw new System.ArgumentException("SUBMODGROUP.RESOURCE element count is greater than 1");
            }
            else if (resourceNodes.Count == 0)
            {
                throw new System.ArgumentException("Could not find any SUBMODGROUP.RESOURCE elements in the given resources");
            }

            // The id of the single SUBMODGROUP.RESOURCE becomes the ref of every filler element
            // created below.
            string subModGroupReference = resourceNodes[0].Value;
            // Reverse and ToArray build a new array, so the caller's array keeps its order.
            mlcSectionSizes = mlcSectionSizes.Reverse().ToArray();
            // Start Y is the sum of all sections minus the first reversed one, plus the offset.
            // E.g. sizes 4, 8, 6 reverse to 6, 8, 4, so Y is 18 - 6 = 12 before the vertical
            // offset is added.
            Vector currentVector = new Vector(horizontalStartOffset, mlcSectionSizes.Sum() - mlcSectionSizes[0] + verticalStartOffset);

            XmlElement signElement = CreateSignElement();
            PsdlDoc.AppendChild(signElement);

            // ImportNode makes a deep copy owned by PsdlDoc, which is required before a node from
            // the caller's document can be appended.
            XmlNode psdlResourcesClone = PsdlDoc.ImportNode(psdlResourcesElement, true);
            signElement.AppendChild(psdlResourcesClone);

            XmlElement vlpl4 = CreateVlpl4Element(currentVector);
            signElement.AppendChild(vlpl4);

            for (int i = 0; i < mlcSectionSizes.Length; ++i)
            {
                Vector next = new Vector(0, 0);

                // With the reversed sizes 6, 8, 4, the next Y values are -8 and -4, and 0 for the
                // last section.
                if (i < mlcSectionSizes.Length - 1)
                {
                    // All the MLCs are contiguous, but we have to facilitate the jump caused
                    // by the SUBMODGROUPS in the VL2000; otherwise we get no SUBMODGROUPS in 
                    // the area of the SUBMODGROUP resource on the sign.
                    next.Y = -mlcSectionSizes[i + 1];
                }

                // The section size goes into h as given, while w is the normalized sign width.
                XmlElement mlcElem = CreatePsdlElement(mlcPrefix + verboseSuffix, mlcSectionSizes[i], NormalizedSignWidth, next);
                // The filler has no size or next attribute, only the resource ref and the pattern
                // S.
                XmlElement submodgroupElem = CreatePsdlElement(subModGroupPrefix + fillerSuffix, null, null, null, subModGroupReference, "S");

                mlcElem.AppendChild(submodgroupElem);
                vlpl4.AppendChild(mlcElem);
            }

            return PsdlDoc;
        }

        private XmlElement CreateSignElement()
        {
            XmlElement signElement = PsdlDoc.CreateElement(rootElementName);

            // The root carries the normalized sign size plus the raw pixel width and height it was
            // divided by.
            signElement.Attributes.Append(CreateXmlAttribute(heightAttribute, NormalizedSignHeight.ToString()));
            signElement.Attributes.Append(CreateXmlAttribute(widthAttribute, NormalizedSignWidth.ToString()));
            signElement.Attributes.Append(CreateXmlAttribute(pixelWidthAttribute, pixelWidth.ToString()));
            signElement.Attributes.Append(CreateXmlAttribute(pixelHeightAttribute, pixelHeight.ToString()));

            return signElement;
        }

        private XmlElement CreateVlpl4Element(Vector startVector)
        {
            XmlElement vlpl4 = PsdlDoc.CreateElement(vlpl4ElementName + verboseSuffix);
            vlpl4.Attributes.Append(CreateXmlAttribute(heightAttribute, NormalizedSignHeight.ToString()));
            vlpl4.Attributes.Append(CreateXmlAttribute(widthAttribute, NormalizedSignWidth.ToString()));

            // Primary and secondary are added only when their strings are non-empty, while start
            // is always written.
            if (string.IsNullOrEmpty(primaryValue) == false)
            {
                vlpl4.Attributes.Append(CreateXmlAttribute(primaryAttribute, primaryValue));
            }
            
            if (string.IsNullOrEmpty(secondaryValue) == false)
            {
                vlpl4.Attributes.Append(CreateXmlAttribute(secondaryAttribute, secondaryValue));
            }
           
            vlpl4.Attributes.Append(CreateXmlAttribute(startAttribute, startVector.ToString()));

            return vlpl4;
        }

        #endregion
    }
}
