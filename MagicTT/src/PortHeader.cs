/*
 * Maps one output port's settings onto the 13 integer entries of a header record. Port,
 * StartAddress and EndAddress are stored as given, the device counts are stored minus one and read
 * back plus one, and the two flags are stored as 1 or 0. DisplayConfiguration sorts ports by Port
 * and copies port 0's start and end addresses into the legacy header.
 */
namespace MagicTT
{
    // Port record
    class PortHeader : HexHeaderRecord
    {
        #region Constructors
        public PortHeader()
            : base(0)
        {
            // Prepares the 13 entries that every property below indexes directly.
            InitializeList(13);
        }

        public PortHeader(ref int address, int port, int startAddress, int endAddress,
            int logicCards, int repeaterCards, int proPixelDrivers, int panelControllers,
            int fans, bool outputEnabled, bool outputReversed, int mlcs, int modules, int isacDevices)
            : base(address)
        {
            // Initialize to an "error" state to make sure these settings all get specified correctly            
            InitializeList(13);
            // Every property is assigned here, so each of the 13 entries is written before the
            // address is advanced.
            Port = port;
            StartAddress = startAddress;
            EndAddress = endAddress;
            LogicCards = logicCards;
            RepeaterCards = repeaterCards;
            ProPixelDrivers = proPixelDrivers;
            PanelControllers = panelControllers;
            Fans = fans;
            OutputEnabled = outputEnabled;
            OutputReversed = outputReversed;
            MLCs = mlcs;
            Modules = modules;
            ISACDevices = isacDevices;

            // Moves the caller's running address past this record.
            address += (int)GetLength;
        }
        #endregion

        #region Public Get/Set
        // We can just access the member variables directly, but
        // this will run into problems if we add more or fewer
        // Marquee specific parameters later.

        public int Port
        {
            // Index 0, which DisplayConfiguration reads for sorting and for picking port 0.
            get
            {
                return dataList[0];
            }
            set
            {
                dataList[0] = value;
            }
        }

        /// <summary>
        /// Indices 1 and 2 hold the start and end addresses passed in, kept apart from the record's
        /// own address set through SetAddress.
        /// </summary>
        public int StartAddress
        {
            get
            {
                return dataList[1];
            }
            set
            {
                dataList[1] = value;
            }
        }

        public int EndAddress
        {
            get
            {
                return dataList[2];
            }
            set
            {
                dataList[2] = value;
            }
        }

        public int LogicCards
        {
            get
            {
                return dataList[3] + 1;
            }
            set
            {
                // Count setters keep the value minus one, so 3 logic cards are stored as 2 and 0
                // as -1. The same applies to entries 4 to 7 and 10 to 12.
                dataList[3] = value - 1;
            }
        }

        public int RepeaterCards
        {
            get
            {
                return dataList[4] + 1;
            }
            set
            {
                dataList[4] = value - 1;
            }
        }

        public int ProPixelDrivers
        {
            get
            {
                return dataList[5] + 1;
            }
            set
            {
                dataList[5] = value - 1;
            }
        }

        public int PanelControllers
        {
            get
            {
                return dataList[6] + 1;
            }
            set
            {
                dataList[6] = value - 1;
            }
        }

        public int Fans
        {
            get
            {
                return dataList[7] + 1;
            }
            set
            {
                dataList[7] = value - 1;
            }
        }

        public bool OutputEnabled
        {
            get
            {
                // Only a stored 1 reads as true; any other value, including one set directly in
                // the list, reads as false.
                return dataList[8] == 1;
            }
            set
            {
                dataList[8] = value ? 1 : 0;
            }
        }

        public bool OutputReversed
        {
            get
            {
                return dataList[9] == 1;
            }
            set
            {
                dataList[9] = value ? 1 : 0;
            }
        }

        /// <summary>
        /// MLCs, Modules and ISACDevices follow the flags at indices 10 to 12.
        /// </summary>
        public int MLCs
        {
            get
            {
                return dataList[10] + 1;
            }
            set
            {
                dataList[10] = value - 1;
            }
        }

        public int Modules
        {
            get
            {
                return dataList[11] + 1;
            }
            set
            {
                dataList[11] = value - 1;
            }
        }

        public int ISACDevices
        {
            get
            {
                return dataList[12] + 1;
            }
            set
            {
                dataList[12] = value - 1;
            }
        }
        #endregion
    }
}
