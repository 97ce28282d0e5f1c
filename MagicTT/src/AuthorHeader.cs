/*
 * Builds a header record whose data list holds, in order, the formatted date, the formatted time,
 * the seconds since 1970-01-01 split over two entries, and the author text.
 */
using System;

namespace MagicTT
{
    class AuthorHeader : HexHeaderRecord
    {
        #region Constructors
        public AuthorHeader()
            : base(0)
        {

        }

        public AuthorHeader(ref int address, DateTime dateTime, string author)
            : base(address)
        {
            Set(dateTime, author);
            address += (int)GetLength;
        }
        #endregion

        #region Public Functions
        public void Set(DateTime dateTime, string author)
        {
            dataList.Clear();

            TimeSpan delta = dateTime - new DateTime(1970, 1, 1);
            long seconds = (long)delta.TotalSeconds;

            string datestring = dateTime.ToString("MMM dd yyyy");
            string timestring = dateTime.ToString("HH:mm:ss");

            WriteHexData.WriteHexString(dataList, datestring);
            WriteHexData.WriteHexString(dataList, timestring);
            // The top byte of the low 32 bits goes first and the low 24 bits second, e.g.
            // 0x12345678 gives 0x12 and then 0x345678.
            dataList.Add((int)(seconds & 0xFF000000) >> 24);
            dataList.Add((int)(seconds & 0xFFFFFF));
            WriteHexData.WriteHexString(dataList, author);
        }
        #endregion
    }
}
