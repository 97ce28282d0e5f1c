/*
 * Loads the resource XML at the given path and takes the first /signs/sign element whose type
 * attribute equals the module name. It copies that element's attributes, and those of its
 * PIXEL.RESOURCE, HEIGHTS/HEIGHT, POWER and POWER/EXCEPTION elements, into public fields. All
 * parsing happens in the constructor; afterwards the fields are plain data that callers read or
 * even overwrite, as the tests do with ModType.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace MagicTT
{
    /// <summary>
    /// What SIGN_RESOURCES.XML says of one module type (the /signs/sign element whose type is the
    /// module name): module and pixel sizes, the MLC sections of each sign height and the
    /// power-supply rules.
    /// </summary>
    class PSSignResource
    {
        /// <summary>
        /// One POWER/EXCEPTION entry: a sign height and width with their own supply count, read
        /// from the h, w and psus attributes.
        /// </summary>
        public class PSException
        {
            public int Height;
            public int Width;
            public int PSUsNeeded;
        }

        /// <summary>
        /// Keyed by the HEIGHT value attribute; a repeated value replaces the earlier entry, and
        /// each array keeps the section sizes in written order, e.g. 64 maps to {32, 32}.
        /// </summary>
        public Dictionary<int, int[]> HeightSectionSizes = new Dictionary<int, int[]>();
        public List<PSException> PSExceptionList = new List<PSException>();
        public ModSize ModSize;
        public string ModType;
        public int PixelWidth;
        public int PixelHeight;
        public int SingleSectionMaxHeight;
        public int SingleSectionMaxWidth;
        public int[] WidthSectionCutoffs;
        public int[] ModCutoffs;
        public int WidthFiller;

        public PSSignResource(string moduleName, string resourcesFilePath)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external DTD or entity is fetched while the file loads.
            doc.XmlResolver = null;
            doc.Load(resourcesFilePath);
            XmlElement sign = null;
            // The first match wins, and the comparison is exact and case-sensitive.
            foreach (XmlElement candidate in doc.SelectNodes("/signs/sign"))
            {
                if (candidate.GetAttribute("type") == moduleName)
                {
                    sign = candidate;
                    break;
                }
            }
            if (sign == null)
            {
                throw new MagicTTException(string.Format("Module {0} could not be found in SIGN_RESOURCES", moduleName));
            }

            ModType = sign.GetAttribute("modType");
            // A missing attribute reads as an empty string, so Int32.Parse throws FormatException
            // here rather than MagicTTException.
            ModSize = new ModSize(ToInt(sign.GetAttribute("modWidth")), ToInt(sign.GetAttribute("modHeight")));
            // The pattern finds PIXEL.RESOURCE one level below any child of sign and takes the
            // first in document order; without one, pixel is null and the next line fails.
            XmlElement pixel = (XmlElement)sign.SelectSingleNode("*/PIXEL.RESOURCE");
            PixelWidth = ToInt(pixel.GetAttribute("w"));
            PixelHeight = ToInt(pixel.GetAttribute("h"));

            foreach (XmlElement height in sign.SelectNodes("HEIGHTS/HEIGHT"))
            {
                HeightSectionSizes[ToInt(height.GetAttribute("value"))] = ToInts(height.GetAttribute("sections"));
            }

            // POWER is read as a direct child of sign and, like the pixel element, must be
            // present.
            XmlElement power = (XmlElement)sign.SelectSingleNode("POWER");
            SingleSectionMaxHeight = ToInt(power.GetAttribute("singleSectionMaxHeight"));
            SingleSectionMaxWidth = ToInt(power.GetAttribute("singleSectionMaxWidth"));
            WidthSectionCutoffs = ToInts(power.GetAttribute("widthSectionCutoffs"));
            ModCutoffs = ToInts(power.GetAttribute("modCutoffs"));
            WidthFiller = ToInt(power.GetAttribute("widthFiller"));
            foreach (XmlElement exception in power.SelectNodes("EXCEPTION"))
            {
                PSExceptionList.Add(new PSException
                {
                    Height = ToInt(exception.GetAttribute("h")),
                    Width = ToInt(exception.GetAttribute("w")),
                    PSUsNeeded = ToInt(exception.GetAttribute("psus"))
                });
            }
        }

        private static int ToInt(string value)
        {
            // InvariantCulture makes parsing the same under any locale; a value beyond the int
            // range throws OverflowException.
            return Int32.Parse(value, CultureInfo.InvariantCulture);
        }

        private static int[] ToInts(string values)
        {
            // Splits on spaces only and drops empty entries, so "6  12 18 " gives {6, 12, 18} and
            // an empty attribute gives an empty array; a tab between two numbers makes the parse
            // fail.
            return Array.ConvertAll(values.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), ToInt);
        }
    }
}
