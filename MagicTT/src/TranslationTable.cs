/*
 * Turns a DD element into a grid of translation entries and streams the grid as hexadecimal
 * records. CreateTable and CreateLegacyTable size the grid from the element's w and h attributes,
 * then walk its XML to fill module rectangles through WriteTable or WriteLegacyTable and WriteMod.
 * Write then emits an upper-address record, data records of at most 255 entries, and a new
 * upper-address record each time the entry count crosses a 65536 boundary, all through
 * WriteHexData.
 */
using System;
using System.IO;
using System.Xml;


namespace MagicTT
{
    partial class TranslationTable : Table
    {
        private UInt64 tableAddress;
        private Int32 address;
        /// <summary>
        /// Entries emitted so far during Write; it also supplies the low 16 bits of each record's
        /// address.
        /// </summary>
        private UInt32 nRunningTotal;

        public TranslationTable()
        {
            tableAddress = 0;
            address = 0;
        }

        public TranslationTable(XmlElement ddElement)
        {
            CreateTable(ddElement);
        }
        /// <summary>
        /// Throws when ddElement or its w or h attribute is missing; the walk starts at the DD
        /// element itself, at (0, 0).
        /// </summary>
        public void CreateLegacyTable(XmlElement ddElement)
        {
            if (ddElement == null || ddElement.Attributes.GetNamedItem("w") == null || ddElement.Attributes.GetNamedItem("h") == null)
            {
                throw new ArgumentException("Invalid element", "ddElement");
            }

            CreateTable(Convert.ToUInt32(ddElement.GetAttribute("w")), Convert.ToUInt32(ddElement.GetAttribute("h")));

            tableAddress = 0;
            WriteLegacyTable(ddElement, 0, 0);
        }

        public bool CreateTable(XmlElement ddElement)
        {
            if (ddElement == null || ddElement.Attributes.GetNamedItem("w") == null || ddElement.Attributes.GetNamedItem("h") == null)
            {
                throw new ArgumentException("Invalid element", "ddElement");
            }

            CreateTable(Convert.ToUInt32(ddElement.GetAttribute("w")), Convert.ToUInt32(ddElement.GetAttribute("h")));
            
            tableAddress = 0;

            // The fill starts from the direct VLPL4.VERBOSE child, not from the DD element;
            // without that child, the attribute access on the next line throws a
            // NullReferenceException.
            ddElement = (XmlElement)ddElement.SelectSingleNode("VLPL4.VERBOSE");
            XmlAttribute startAttribute = (XmlAttribute)ddElement.Attributes.GetNamedItem("start");
            if (startAttribute != null && startAttribute.Name == "start")
            {
                Vector startVector;
                // A start attribute that Vector.TryParse accepts sets the walk's origin; a missing
                // or unparsable one falls back to (0, 0).
                if (Vector.TryParse(startAttribute.Value, out startVector))
                {
                    WriteTable(ddElement, (uint)startVector.X, (uint)startVector.Y);
                }
                else
                {
                    // use default case
                    WriteTable(ddElement, 0, 0);
                }
            }
            else
            {
                // use default case
                WriteTable(ddElement, 0, 0);
            }
            return true;
        }
        public void SetAddress(int address)
        {
            this.address = address;
        }
        /// <summary>
        /// Depth-first walk. Each element may reset the position with absolute x and y, then shift
        /// it by cx and cy. Leaves write modules, and the adjusted position passes both to the
        /// first child and to the next sibling, so offsets build up along siblings: three siblings
        /// with cx = 32 starting from x = 0 land at 32, 64 and 96. A non-element child or sibling
        /// ends that branch, since the cast yields null.
        /// </summary>
        private void WriteLegacyTable(XmlElement element, uint x, uint y)
        {
            if (element == null)
            {
                return;
            }

            x = element.Attributes.GetNamedItem("x") != null ? Convert.ToUInt32(element.GetAttribute("x")) : x; // CHECK FOR NEW X
            y = element.Attributes.GetNamedItem("y") != null ? Convert.ToUInt32(element.GetAttribute("y")) : y; // CHECK FOR NEW Y

            x += element.Attributes.GetNamedItem("cx") != null ? Convert.ToUInt32(element.GetAttribute("cx")) : 0;
            y += element.Attributes.GetNamedItem("cy") != null ? Convert.ToUInt32(element.GetAttribute("cy")) : 0;
            if (!element.HasChildNodes)
            {
    
                
                // Find the width from the translation table
                uint nWidth = element.Attributes.GetNamedItem("w") != null ? Convert.ToUInt32(element.GetAttribute("w")) : widthTable;
                // Find the height from the translation table
                uint nHeight = element.Attributes.GetNamedItem("h") != null ? Convert.ToUInt32(element.GetAttribute("h")) : heightTable;

                // if an element has no siblings, get its ROW size and populate based on the board size
                if (element.NextSibling == null && element.PreviousSibling == null)
                {
                    // get the parent's w and h
                    XmlElement parentElement = element.ParentNode as XmlElement;
                    // Worked example of the tiling: a parent of 64 x 16 with a leaf of 32 x 16
                    // gives 16 / 16 = 1 row and 64 / 32 = 2 columns, written at x and x + 32.
                    uint parentWidth = parentElement.Attributes.GetNamedItem("w") != null ? Convert.ToUInt32(parentElement.GetAttribute("w")) : widthTable;
                    uint parentHeight = parentElement.Attributes.GetNamedItem("h") != null ? Convert.ToUInt32(parentElement.GetAttribute("h")) : heightTable;
                    uint nRowIterations = parentHeight / nHeight;
                    uint nColumnIterations = parentWidth / nWidth;
                    for (uint m = 0; m < nRowIterations; m++)
                    {
                        for (uint n = 0; n < nColumnIterations; n++)
                        {
                            WriteMod(x + (nWidth * n), y + (nHeight * m), nWidth, nHeight);
                        }
                    }
                }
                else
                {
                    WriteMod(x, y, nWidth, nHeight);
                }
            }
            WriteLegacyTable(element.FirstChild as XmlElement, x, y);
            WriteLegacyTable(element.NextSibling as XmlElement, x, y);
        }
        /// <summary>
        /// Walks the table row by row, i over rows and j over columns, writing each cell with a
        /// width argument of 3.
        /// </summary>
        public void Write(Stream stream)
        {
            if (!stream.CanWrite)
            {
                throw new ArgumentException("Cannot write to stream", "stream");
            }

            // tableAddress is the total entry count that record lengths are measured against; both
            // create paths reset it and the table writers advance it once per cell.
            UInt64 data = tableAddress;
            UInt32 nStopCounter = 0;
            bool bHasWroteAnything = false;
            bool extendedLinearAddress = false;
            byte checksum = 0;
            UInt32 upperAddress = 0;
            // Start the entire table
            WriteHexData.StartRecord(stream,ref checksum, 2, 0, 4);
            WriteHexData.WriteData(stream,ref checksum, 2, upperAddress);
            WriteHexData.EndRecord(stream, checksum);
            // address and nRunningTotal are reset here, so each Write starts addressing at 0.
            address = 0;
            nRunningTotal = 0;
            
            // Start the first data record
            WriteHexData.StartRecord(stream, ref checksum, (byte)Math.Min(data, (ulong)(0xFF)), (ushort)(address + nRunningTotal), 0);
            bHasWroteAnything = true;
            for (UInt32 i = 0; i < GetHeight; ++i)
            {
                for (UInt32 j = 0; j < GetWidth; ++j)
                {
                    ++nRunningTotal;
                    ++nStopCounter;

                    WriteHexData.WriteData(stream,ref checksum, 3, TableArray(i, j));
                
                    if (nStopCounter % 255 == 0) // maximum of 255 pixels per line
                    {
                        nStopCounter = 0;
                        // terminate the data record
                        WriteHexData.EndRecord(stream,checksum);
                        bHasWroteAnything = false;
                        // account for the possibility of a 16bit overflow of the LSC buffering this TT
                        if (nRunningTotal % 65536 == 65535)
                        {
                            extendedLinearAddress = true;
                        }
                        // start the next record - ignore the boundary cutoff
                        if (nRunningTotal < data && !extendedLinearAddress)
                        {
                            WriteHexData.StartRecord(stream, ref checksum, (byte)Math.Min(data-nRunningTotal, (ulong)0xFF), (ushort)(address + nRunningTotal), 0);
                            bHasWroteAnything = true;
                        }
                        else if (nRunningTotal < data)
                        {
                            // this has 2 seperate writes to the Hex File - so there is TWO RECORDS
                            if (extendedLinearAddress)
                            {
                                // Entry 65535 goes alone into a one-entry record, and j and i are
                                // advanced by hand because that cell is consumed outside the loop
                                // step. A type-4 record then raises upperAddress by one, and
                                // nRunningTotal becomes 65536, whose ushort cast starts the next
                                // data record at low address 0. nStopCounter is not bumped for
                                // this cell, so the next boundary comes 255 loop entries later,
                                // matching the new record's length.
                                WriteHexData.StartRecord(stream, ref checksum, 1, (ushort)(address + nRunningTotal),0);
                                // increment the table pixel, so that it iterates correctly
                                if (j < GetWidth - 1)
                                    ++j;
                                else if (i < GetHeight)
                                {
                                    ++i;
                                    j = 0;
                                }
                                WriteHexData.WriteData(stream,ref checksum, 3, tableArray[i][j]);
                                WriteHexData.EndRecord(stream, checksum);

                                WriteHexData.StartRecord(stream, ref checksum, 2, (ushort)(address + nRunningTotal), 4);
                                ++upperAddress;
                                WriteHexData.WriteData(stream,ref checksum, 2, upperAddress);
                                WriteHexData.EndRecord(stream, checksum);
                                extendedLinearAddress = false;
                                ++nRunningTotal;
                                WriteHexData.StartRecord(stream, ref checksum, (byte)Math.Min(data - nRunningTotal, (ulong)0xFF), (ushort)(address + nRunningTotal), 0);
                                bHasWroteAnything = true;
                            }
                        }
                    }
                }

            }
                // The last record is closed only when it is still open. When the total is an exact
                // multiple of 255 (e.g. 510), the boundary code has already closed it and opened
                // no new one.
                if (bHasWroteAnything)
                {
                    WriteHexData.EndRecord(stream, checksum);
                }
        }
    }
}
