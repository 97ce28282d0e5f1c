/*
 * Holds every record of a display configuration and writes them to a stream as one sequence. Write
 * runs three steps in a fixed order. AddressRecords gives each record its place and copies
 * addresses and display fields into the general and legacy headers. ComputeChecksums then fills
 * the general header's two checksum slots, and StreamConfiguration writes the records, followed by
 * the closing record. Addressing must come first, because the addresses it stores sit in the
 * general header data that the header checksum sums.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MagicTT
{
    class DisplayConfiguration
    {
        #region Instance Fields
        /// <summary>
        /// The field pairs follow the order in which records are addressed and written. Each header
        /// is followed by a terminator, except legacyHeader and translationTable.
        /// </summary>
        public GeneralHeader generalHeader = new GeneralHeader();
        public HexTerminatorRecord generalTerminator = new HexTerminatorRecord();

        public TitleHeader titleHeader = new TitleHeader();
        public HexTerminatorRecord titleTerminator = new HexTerminatorRecord();

        public AuthorHeader authorHeader = new AuthorHeader();
        public HexTerminatorRecord authorTerminator = new HexTerminatorRecord();

        public ContractHeader contractHeader = new ContractHeader();
        public HexTerminatorRecord mainTerminator = new HexTerminatorRecord();

        public SensorHeader sensorHeader = new SensorHeader();
        public HexTerminatorRecord sensorTerminator = new HexTerminatorRecord();

        public List<PortHeader> portHeaders = new List<PortHeader>();
        public HexTerminatorRecord portsTerminator = new HexTerminatorRecord();

        public List<NodeHeader> nodeHeaders = new List<NodeHeader>();
        public HexTerminatorRecord nodesTerminator = new HexTerminatorRecord();

        public LegacyHeader legacyHeader = new LegacyHeader();

        public TranslationTable translationTable = new TranslationTable();
        #endregion

        #region Constructor
        public DisplayConfiguration()
        {

        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Addresses and checksums are recomputed before writing, so the general header's address
        /// and checksum slots are overwritten on every call.
        /// </summary>
        public void Write(Stream outStream)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }

            AddressRecords(this);
            ComputeChecksums(this);
            StreamConfiguration(outStream, this);

            // Write our EOF record on our way out.
            HexRecord rec = new HexRecord(0, 1);
            rec.Write(outStream);
        }
        #endregion

        #region Private Statics
        /// <summary>
        /// Comparison for List.Sort: the sign of the difference orders port headers by ascending
        /// Port, e.g. ports 2, 0, 1 sort to 0, 1, 2.
        /// </summary>
        private static int PortLessThan(PortHeader a, PortHeader b)
        {
            return a.Port - b.Port;
        }

        private static int NodeLessThan(NodeHeader a, NodeHeader b)
        {
            return a.Port - b.Port;
        }

        private static void AddressRecords(DisplayConfiguration configuration)
        {
            // The running address starts at zero and is passed by ref through every SetAddress
            // call, in the same order in which StreamConfiguration writes the records.
            int address = 0;

            configuration.generalHeader.SetAddress(ref address);
            configuration.generalTerminator.SetAddress(ref address);
            configuration.titleHeader.SetAddress(ref address);
            configuration.titleTerminator.SetAddress(ref address);
            configuration.authorHeader.SetAddress(ref address);
            configuration.authorTerminator.SetAddress(ref address);
            configuration.contractHeader.SetAddress(ref address);
            configuration.mainTerminator.SetAddress(ref address);
            // Captured just before the sensor header takes the running address, so the general
            // header holds the address the sensor record receives.
            configuration.generalHeader.SensorAddress = address;
            configuration.sensorHeader.SetAddress(ref address);
            configuration.sensorTerminator.SetAddress(ref address);
            // Both lists are sorted before any of them is addressed, so addresses rise with Port,
            // and the later loops that write them see the same order.
            configuration.portHeaders.Sort(PortLessThan);
            configuration.nodeHeaders.Sort(NodeLessThan);
            configuration.generalHeader.PortAddress = address;

            foreach (PortHeader h in configuration.portHeaders)
            {
                h.SetAddress(ref address);

                int port = h.Port;
                // Only a port numbered 0 feeds the legacy header. Legacy outputs 0 and 2 both get
                // its start and end addresses followed by 0 and -1. Outputs 1 and 3 get 0, 0, -1,
                // -1. Other ports leave the legacy outputs as they were.
                if (port == 0)
                {
                    configuration.legacyHeader.SetOutput(port, h.StartAddress, h.EndAddress, 0, -1);
                    configuration.legacyHeader.SetOutput(port + 1, 0, 0, -1, -1);
                    configuration.legacyHeader.SetOutput(port + 2, h.StartAddress, h.EndAddress, 0, -1);
                    configuration.legacyHeader.SetOutput(port + 3, 0, 0, -1, -1);
                }
            }

            configuration.portsTerminator.SetAddress(ref address);
            // The running address after the ports terminator, which the first node header then
            // receives.
            configuration.generalHeader.NodeAddress = address;

            foreach (NodeHeader h in configuration.nodeHeaders)
            {
                h.SetAddress(ref address);
            }

            // Taken after the last node header but before the nodes terminator is addressed. With
            // no node headers it equals NodeAddress.
            configuration.generalHeader.LastHeaderAddress = address;
            configuration.nodesTerminator.SetAddress(ref address);
            configuration.legacyHeader.SetAddress(ref address);

            // Need to stream over the important stuff
            configuration.legacyHeader.Rows = configuration.generalHeader.Rows;
            // Rows and Columns come through GeneralHeader getters that add one back, so the legacy
            // header holds plain counts, e.g. a stored 15 is copied as 16.
            configuration.legacyHeader.Columns = configuration.generalHeader.Columns;
            configuration.legacyHeader.Sign = configuration.generalHeader.Sign;
            configuration.legacyHeader.Face = configuration.generalHeader.Face;
            configuration.legacyHeader.DD = configuration.generalHeader.DD;

            // The table takes by value the address left after the legacy header, so it is the last
            // item in the address sequence.
            configuration.translationTable.SetAddress(address);
        }

        private static void ComputeChecksums(DisplayConfiguration configuration)
        {
            int checksum = 0;

            // Calculate the checksum for the transformation table.
            // This checksum actually ends up in the General Header.
            for (uint y = 0; y < configuration.translationTable.GetHeight; ++y)
            {
                for (uint x = 0; x < configuration.translationTable.GetWidth; ++x)
                {
                    // Entries are summed as int over all rows and columns, and TableIndex takes
                    // the row first.
                    checksum += (int)configuration.translationTable.TableIndex(y, x);
                }
            }

            // Keeps the 24-bit two's complement of the sum, so the sum plus the stored value is a
            // multiple of 0x1000000, e.g. a sum of 0x10 gives 0xFFFFF0.
            checksum = (checksum ^ 0x00FFFFFF) + 1;
            configuration.generalHeader.DataChecksum = checksum & 0x00FFFFFF;
            checksum = 0;

            // Now for the main computation.
            for (int i = 0; i < configuration.generalHeader.dataList.Count; ++i)
            {
                // DataChecksum is already set in this list, so the data checksum counts toward the
                // header checksum. This sum covers the headers and terminators but not the legacy
                // header or the table.
                checksum += configuration.generalHeader.dataList[i];
            }
            // Pesky checksum value is the size of the record.
            checksum += (int)configuration.generalHeader.GetLength - 1;

            for (int i = 0; i < configuration.generalTerminator.dataList.Count; ++i)
            {
                checksum += configuration.generalTerminator.dataList[i];
            }

            for (int i = 0; i < configuration.titleHeader.dataList.Count; ++i)
            {
                checksum += configuration.titleHeader.dataList[i];
            }
            checksum += (int)configuration.titleHeader.GetLength - 1;

            for (int i = 0; i < configuration.titleTerminator.dataList.Count; ++i)
            {
                checksum += configuration.titleTerminator.dataList[i];
            }

            for (int i = 0; i < configuration.authorHeader.dataList.Count; ++i)
            {
                checksum += configuration.authorHeader.dataList[i];
            }
            checksum += (int)configuration.authorHeader.GetLength - 1;

            for (int i = 0; i < configuration.authorTerminator.dataList.Count; ++i)
            {
                checksum += configuration.authorTerminator.dataList[i];
            }

            for (int i = 0; i < configuration.contractHeader.dataList.Count; ++i)
            {
                checksum += configuration.contractHeader.dataList[i];
            }
            checksum += (int)configuration.contractHeader.GetLength - 1;

            for (int i = 0; i < configuration.mainTerminator.dataList.Count; ++i)
            {
                checksum += configuration.mainTerminator.dataList[i];
            }

            for (int i = 0; i < configuration.sensorHeader.dataList.Count; ++i)
            {
                checksum += configuration.sensorHeader.dataList[i];
            }
            checksum += (int)configuration.sensorHeader.GetLength - 1;

            for (int i = 0; i < configuration.sensorTerminator.dataList.Count; ++i)
            {
                checksum += configuration.sensorTerminator.dataList[i];
            }

            // Each port header, like each node header below, adds its data plus its length minus
            // one, the same as the fixed headers above. Terminators add only their data.
            foreach (PortHeader h in configuration.portHeaders)
            {
                for (int i = 0; i < h.dataList.Count; ++i)
                {
                    checksum += h.dataList[i];
                }
                checksum += (int)h.GetLength - 1;
            }

            for (int i = 0; i < configuration.portsTerminator.dataList.Count; ++i)
            {
                checksum += configuration.portsTerminator.dataList[i];
            }

            foreach (NodeHeader h in configuration.nodeHeaders)
            {
                for (int i = 0; i < h.dataList.Count; ++i)
                {
                    checksum += h.dataList[i];
                }
                checksum += (int)h.GetLength - 1;
            }

            for (int i = 0; i < configuration.nodesTerminator.dataList.Count; ++i)
            {
                checksum += configuration.nodesTerminator.dataList[i];
            }

            // Same 24-bit negation as for the data checksum, stored in HeaderChecksum.
            checksum = (checksum ^ 0x00FFFFFF) + 1;
            configuration.generalHeader.HeaderChecksum = checksum & 0x00FFFFFF;
        }

        private static void StreamConfiguration(Stream outStream, DisplayConfiguration configuration)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }

            // Writes in exactly the order AddressRecords assigned addresses, so any reordering
            // must be made in both places to keep the stored addresses matching the written
            // sequence.
            configuration.generalHeader.Write(outStream);
            configuration.generalTerminator.Write(outStream);
            configuration.titleHeader.Write(outStream);
            configuration.titleTerminator.Write(outStream);
            configuration.authorHeader.Write(outStream);
            configuration.authorTerminator.Write(outStream);
            configuration.contractHeader.Write(outStream);
            configuration.mainTerminator.Write(outStream);
            configuration.sensorHeader.Write(outStream);
            configuration.sensorTerminator.Write(outStream);
            
            // Iterates the lists already sorted by AddressRecords, so ports and nodes come out in
            // ascending Port order.
            foreach (PortHeader h in configuration.portHeaders)
            {
                h.Write(outStream);
            }
            configuration.portsTerminator.Write(outStream);

            foreach (NodeHeader h in configuration.nodeHeaders)
            {
                h.Write(outStream);
            }
            configuration.nodesTerminator.Write(outStream);
            configuration.legacyHeader.Write(outStream);
            configuration.translationTable.Write(outStream);
        }
        #endregion
    }
}
