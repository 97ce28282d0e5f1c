/*
 * Writes records as Intel HEX style text: a colon, a hex length, a four-digit address, the type,
 * the data and a two's complement checksum, ended by a carriage return. HexRecord writes each
 * value as one byte, HexHeaderRecord (type 7) writes a count word and three-byte values, and
 * TitleHeader fills such a header with a packed string. WriteHexData does the hex formatting and
 * byte summing for these classes. Its static StartRecord, WriteData and EndRecord build a record
 * piece by piece, called in that order with one checksum variable.
 */
namespace MagicTT
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    class HexRecord
    {
        protected int address;
        protected int type;
        public List<int> dataList;

        public HexRecord(int address, int type, params int[] data)
        {
            this.address = address;
            this.type = type;
            this.dataList = new List<int>(data.Length);

            for (int i = 0; i < data.Length; i++)
            {
                this.dataList.Add(data[i]);
            }
        }

        public virtual uint GetLength
        {
            get { return (uint)this.dataList.Count; }
        }

        public int GetAddress
        {
            get { return this.address; }
        }

        /// <summary>
        /// Places this record at the caller's running address, then advances that address by
        /// GetLength so records laid out in sequence follow one another; for example, address 0x10
        /// with length 4 leaves 0x14.
        /// </summary>
        public void SetAddress(ref int address)
        {
            this.address = address;
            address += (int)GetLength;
        }

        protected void InitializeList(int size)
        {
            this.dataList = new List<int>(size);
            for (int i = 0; i < size; i++)
            {
                this.dataList.Add(0);
            }
        }

        /// <summary>
        /// Writes each value as two hex digits (its low byte) and adds the byte sum to the record
        /// checksum.
        /// </summary>
        protected virtual void WriteData(Stream outStream, ref int checksum)
        {
            WriteHexData writeData = new WriteHexData(outStream, 2);

            for (int i = 0; i < dataList.Count; i++)
            {
                writeData.WriteSingleData(dataList[i]);
            }
            checksum += writeData.Checksum;
        }

        // Write IntelHex record to outStream
        public void Write(Stream outStream)
        {
            outStream.WriteByte(0x3A); // ':'

            int checksum = 0;

            ASCIIEncoding byteEncoding = new ASCIIEncoding();

            checksum += (int)GetLength;
            String sLength = String.Format("{0:X2}", GetLength);
            byte[] bufLength = byteEncoding.GetBytes(sLength);
            outStream.Write(bufLength, 0, bufLength.Length);

            // Adds the high and low address bytes, so 0x1234 contributes 0x12 + 0x34.
            checksum += (address >> 8) + (address & 0xFF);
            String sAddr = String.Format("{0:X4}", address);
            byte[] bufAddr = byteEncoding.GetBytes(sAddr);
            outStream.Write(bufAddr, 0, bufAddr.Length);

            checksum += type;
            String sType = String.Format("{0:X2}", type);
            byte[] bufType = byteEncoding.GetBytes(sType);
            outStream.Write(bufType, 0, bufType.Length);

            WriteData(outStream, ref checksum);

            // Takes the two's complement of the low byte. A sum of 0x1234 has low byte 0x34, which
            // becomes 0xCB + 1 = 0xCC, so all field bytes plus the checksum total 0 modulo 256.
            checksum = (checksum ^ 0xFF) + 1;
            String sChecksum = String.Format("{0:X2}", checksum & 0xFF);
            byte[] bufChecksum = byteEncoding.GetBytes(sChecksum);
            outStream.Write(bufChecksum, 0, bufChecksum.Length);

            outStream.WriteByte(0x0D); // write carriage return character    
        }

    }

    /// <summary>
    /// Record of type 7 whose values are three bytes wide, with a count word before them in the
    /// data field; its length field counts that word plus the values.
    /// </summary>
    class HexHeaderRecord : HexRecord
    {
        public HexHeaderRecord(int address, params int[] data)
            : base(address, 7)
        {
            for (int i = 0; i < data.Length; i++)
            {
                dataList.Add(data[i]);
            }
        }

        protected override void WriteData(Stream outStream, ref int checksum)
        {
            ASCIIEncoding byteEncoding = new ASCIIEncoding();
            // The count word is the number of values, written as six hex digits, and the count is
            // added to the checksum as a single number.
            String sCount = String.Format("{0:X6}", GetLength - 1);
            byte[] bufString = byteEncoding.GetBytes(sCount);
            outStream.Write(bufString, 0, bufString.Length);

            checksum += ((int)GetLength - 1);

            WriteHexData writeData = new WriteHexData(outStream, 6);

            for (int i = 0; i < dataList.Count; i++)
            {
                writeData.WriteSingleData(dataList[i]);
            }
            checksum += writeData.Checksum;

        }

        public override uint GetLength
        {
            get { return (uint)(dataList.Count + 1); }
        }
    }

    class TitleHeader : HexHeaderRecord
    {
        // initial constructor creates an empty header record at address 0
        public TitleHeader()
            : base(0x0000)
        {
        }

        // constructor populates data with the zero padded title string,
        // packed three characters per data word
        public TitleHeader(ref int address, string title)
            : base(address)
        {
            Set(title);
            // Moves the caller's address past this header by the packed word count plus one.
            address += (int)GetLength;
        }

        public void Set(string title)
        {
            dataList.Clear();
            WriteHexData.WriteHexString(dataList, title);
        }
    }

    class WriteHexData
    {
        private int checksum;
        private int width;
        private Stream outStream;
        public WriteHexData(Stream stream, int width)
        {
            this.outStream = stream;
            this.width = width;
            this.checksum = 0;
        }
        /// <summary>
        /// Sums the width/2 low bytes of the value and writes them as width hex digits; with width
        /// 6, the value 0x414243 adds 0x43 + 0x42 + 0x41 = 0xC6 and writes 414243.
        /// </summary>
        public void WriteSingleData(int i)
        {
            for (int j = 0; j < width * 4; j += 8)
            {
                checksum += (i >> j) & 0xFF;
            }
            // The mask keeps exactly width/2 bytes: width 2 gives 0xFF and width 6 gives 0xFFFFFF,
            // so higher bits are neither printed nor summed.
            int mask = (int)Math.Pow(256, (width / 2)) - 1;
            String s = String.Format("{0:X" + width.ToString() + "}", i & mask);
            ASCIIEncoding byteEncoding = new ASCIIEncoding();
            byte[] bufString = byteEncoding.GetBytes(s);
            outStream.Write(bufString, 0, bufString.Length);
        }
        private static UInt16 HIWORD(UInt64 l)
        {
            return (UInt16)((l >> 16) & 0xFFFF);
        }

        private static Byte LOBYTE(UInt64 w)
        {
            return (byte)(w & 0xFF);
        }

        private static Byte HIBYTE(UInt64 w)
        {
            return (byte)((w >> 8) & 0xFF);
        }

        private static UInt16 LOWORD(UInt64 l)
        {
            return (UInt16)(l & 0xffff);
        }

        // pack data into bytes and ints
        public static void WriteHexString(List<int> dataList, string s)
        {
            // Packs characters three to a value, with the first character in the high byte: "ABCD"
            // gives 0x414243 and then 0x440000.
            int iTotal = 0;
            int shiftCount = 3;
            for (int i = 0; i < s.Length; i++)
            {
                iTotal = iTotal << 8;
                iTotal += s[i];
                if (shiftCount == 1)
                {
                    dataList.Add(iTotal);
                    shiftCount = 3;
                    iTotal = 0;
                }
                else shiftCount--;
            }
            // Shifts the last partial word up to three bytes. When the length is a multiple of
            // three, the empty string included, the shifts act on zero and an all-zero word is
            // appended.
            while (shiftCount-- > 0)
            {
                iTotal = iTotal << 8;
            }
            dataList.Add(iTotal);
        }

        /// <summary>
        /// Adds the low count bytes (one to three) of data to the byte checksum, which wraps modulo
        /// 256, then writes data as at least count*2 hex digits; any other count adds nothing to
        /// the checksum.
        /// </summary>
        public static void WriteData(Stream outStream, ref byte checksum, int count, UInt64 data)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }

            if (count == 3)
            {
                checksum += LOBYTE(HIWORD(data));
                checksum += HIBYTE(LOWORD(data));
                checksum += LOBYTE(LOWORD(data));
            }
            else if (count == 2)
            {
                checksum += HIBYTE(LOWORD(data));
                checksum += LOBYTE(LOWORD(data));
            }
            else if (count == 1)
            {
                checksum += LOBYTE(LOWORD(data));
            }

            int formatStringCount = count * 2;
            String sData = String.Format("{0:X" + formatStringCount.ToString() + "}", data);
            ASCIIEncoding byteEncoding = new ASCIIEncoding();
            byte[] bufData = byteEncoding.GetBytes(sData);
            outStream.Write(bufData, 0, bufData.Length);
        }

        /// <summary>
        /// Writes the colon, then the length, the 16-bit address and the type through WriteData,
        /// after resetting the checksum that the caller passes on to later WriteData calls and
        /// finally to EndRecord.
        /// </summary>
        public static void StartRecord(Stream outStream, ref byte checkSum, byte length, UInt16 address, byte type)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }

            outStream.WriteByte(0x3A); // ':'
            checkSum = 0;
            WriteData(outStream, ref checkSum, 1, length);
            WriteData(outStream, ref checkSum, 2, address);
            WriteData(outStream, ref checkSum, 1, type);
        }

        public static void EndRecord(Stream outStream, byte checkSum)
        {
            if (outStream.CanWrite == false)
            {
                throw new ArgumentException("Cannot write to stream", "outStream");
            }
            // XOR with 0xFF plus an increment gives the byte's two's complement, so 0x34 becomes
            // 0xCC.
            checkSum ^= 0xFF;
            checkSum++;
            String sData = String.Format("{0:X2}", checkSum);
            ASCIIEncoding byteEncoding = new ASCIIEncoding();
            byte[] bufData = byteEncoding.GetBytes(sData);
            outStream.Write(bufData, 0, bufData.Length);
            outStream.WriteByte(0x0D); // write carriage return character    
        }

        /// <summary>
        /// Sum of every byte written by WriteSingleData on this instance, kept as an unmasked int;
        /// Write reduces it to one byte.
        /// </summary>
        public int Checksum
        {
            get { return checksum; }
        }
    }
}
