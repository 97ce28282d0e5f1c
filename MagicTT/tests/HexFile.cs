using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace MagicTT.Tests
{
    /// <summary>
    /// Reads the records of a generated table, asserting that each is well formed: ':' then hex,
    /// as many data words as its length says, and a byte sum of zero.
    /// </summary>
    class HexFile
    {
        public class Record
        {
            public int Length, Address, Type;
            public byte[] Data;
        }

        public List<Record> Records;

        public HexFile(byte[] file)
        {
            Records = Encoding.ASCII.GetString(file).Split('\r', StringSplitOptions.RemoveEmptyEntries).Select(Parse).ToList();
            Assert.Equal(1, Records.Last().Type);
        }

        public static Record Parse(string line)
        {
            Assert.StartsWith(":", line);
            byte[] bytes = Convert.FromHexString(line.Substring(1));
            Assert.Equal(0, bytes.Sum(b => b) % 256);
            Record record = new Record { Length = bytes[0], Address = (bytes[1] << 8) | bytes[2], Type = bytes[3], Data = bytes[4..^1] };
            Assert.Equal(record.Type == 4 ? record.Length : record.Length * 3, record.Data.Length);
            return record;
        }

        /// <summary>The 24-bit words of every record of one type, in file order.</summary>
        public List<int[]> Words(int type)
        {
            return Records.Where(r => r.Type == type)
                .Select(r => Enumerable.Range(0, r.Data.Length / 3).Select(i => (r.Data[3 * i] << 16) | (r.Data[3 * i + 1] << 8) | r.Data[3 * i + 2]).ToArray())
                .ToList();
        }

        /// <summary>The table cells, row by row.</summary>
        public int[] Table
        {
            get { return Words(0).SelectMany(w => w).ToArray(); }
        }
    }
}
