/*
 * Maps named display settings, record addresses and checksums onto the 13 integer entries of a
 * header record's data list. Version, DD, Face and Sign are stored as given. Rows, Columns and
 * Outputs are stored minus one and read back plus one. DisplayConfiguration fills the address and
 * checksum slots before the record is written.
 */
using System;

namespace MagicTT
{
    class GeneralHeader : HexHeaderRecord
    {
        #region Constructors
        public GeneralHeader() : 
            base(0)
        {
            // The setters index the list directly, so it needs its 13 entries before any property
            // is set.
            InitializeList(13);
        }

        public GeneralHeader(ref int address, int version, int dd, int face, int sign, int rows, int columns, int outputs)
            : base(address, new int[1])
        {
            InitializeList(13);
            Version = version;
            DD = dd;
            Face = face;
            Sign = sign;
            Rows = rows;
            Columns = columns;
            Outputs = outputs;
            // Advances the caller's running address by this record's length, so the next record
            // can be constructed after it.
            address += (int)GetLength;
        }
        #endregion

        #region Public Get/Set
        public int Version
        {
            get
            {
                return dataList[0];
            }
            set
            {
                dataList[0] = value;
            }
        }

        public int DD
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

        public int Face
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

        public int Sign
        {
            get
            {
                return dataList[3];
            }
            set
            {
                dataList[3] = value;
            }
        }

        public int Rows
        {
            get
            {
                return dataList[4] + 1;
            }
            set
            {
                // Stored minus one: 16 rows are kept as 15, and 0 would be kept as -1.
                dataList[4] = value - 1;
            }
        }

        public int Columns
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

        public int Outputs
        {
            get
            {
                // Outputs sits at index 11, between the checksum slots and LastHeaderAddress, not
                // next to Rows and Columns.
                return dataList[11] + 1;
            }
            set
            {
                dataList[11] = value - 1;
            }
        }

        /// <summary>
        /// Index 6 holds the address the first port header receives. Indices 7 and 8 hold the node
        /// and sensor start addresses.
        /// </summary>
        public int PortAddress
        {
            get
            {
                return dataList[6];
            }
            set
            {
                dataList[6] = value;
            }
        }

        public int NodeAddress
        {
            get
            {
                return dataList[7];
            }
            set
            {
                dataList[7] = value;
            }
        }

        public int SensorAddress
        {
            get
            {
                return dataList[8];
            }
            set
            {
                dataList[8] = value;
            }
        }

        /// <summary>
        /// Index 9 gets the header checksum and index 10 the translation table checksum.
        /// DisplayConfiguration masks both to 24 bits.
        /// </summary>
        public int HeaderChecksum
        {
            get
            {
                return dataList[9];
            }
            set
            {
                dataList[9] = value;
            }
        }

        public int DataChecksum
        {
            get
            {
                return dataList[10];
            }
            set
            {
                dataList[10] = value;
            }
        }

        public int LastHeaderAddress
        {
            get
            {
                return dataList[12];
            }
            set
            {
                dataList[12] = value;
            }
        }
        #endregion
    }
}
