/*
 * Holds a fixed 21-entry record: display settings in entries 0 to 4, then four outputs of four
 * entries each. DisplayConfiguration copies the settings from the general header and fills the
 * outputs from port 0. WriteData emits every entry through WriteHexData and adds its checksum to
 * the running one.
 */
using System;
using System.IO;

namespace MagicTT
{
    class LegacyHeader : HexRecord
    {
        #region Constructors
        public LegacyHeader() : 
            base(0, 5)
        {
            InitializeList(21);
        }

        public LegacyHeader(ref int address, int rows, int columns, int sign, int face, int dd)
            : base(address, 5)
        {
            // Unlike the header constructors, this one leaves the caller's address unchanged.
            InitializeList(21);
            Rows = rows;
            Columns = columns;
            Sign = sign;
            Face = face;
            DD = dd;
        }
        #endregion

        #region Public Get/Set
        /// <summary>
        /// These values are stored as given, with no minus-one offset, unlike the general header's
        /// Rows and Columns.
        /// </summary>
        public int Rows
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

        public int Columns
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

        public int Sign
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

        public int Face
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

        public int DD
        {
            get
            {
                return dataList[4];
            }
            set
            {
                dataList[4] = value;
            }
        }
        #endregion

        #region Public Functions
        public void SetOutput(int index, int startAddress, int endAddress, int lastModuleAddress, int lastRepeaterAddress)
        {
            if (index < 0 || index > 3)
            {
                throw new System.ArgumentException("Out of range", "index");
            }

            // Each output takes four consecutive entries starting at 5 + index * 4: index 0 uses
            // entries 5 to 8, and index 3 uses 17 to 20, the last of the 21.
            index = 5 + index * 4;
            dataList[index] = startAddress;
            dataList[index + 1] = endAddress;
            dataList[index + 2] = lastModuleAddress;
            dataList[index + 3] = lastRepeaterAddress;
        }

        public void GetOutput(int index, ref int startAddress, ref int endAddress, ref int lastModuleAddress, ref int lastRepeaterAddress)
        {
            if (index < 0 || index > 3)
            {
                throw new System.ArgumentException("Out of range", "index");
            }
                            
            // Reads back the same four entries that SetOutput writes. Indices outside 0 to 3 throw
            // before any ref argument is changed.
            index = 5 + index * 4;
            startAddress = dataList[index];
            endAddress = dataList[index+1];
            lastModuleAddress = dataList[index+2];
            lastRepeaterAddress = dataList[index+3];
        }
        #endregion

        #region Override Functions
        protected override void WriteData(Stream outStream, ref int checksum)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }

            WriteHexData data = new WriteHexData(outStream, 6);

            // Entries are written one at a time in index order, and the writer's checksum is added
            // to the caller's through the ref argument.
            for (int i = 0; i < dataList.Count; ++i)
            {
                data.WriteSingleData(dataList[i]);
            }

            checksum += data.Checksum;
        }
        #endregion
    }
}
