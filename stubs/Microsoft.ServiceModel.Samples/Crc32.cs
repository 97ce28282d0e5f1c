// Stand-in for the Crc32 of the Microsoft.ServiceModel.Samples library, which no package registry
// serves: the standard CRC-32 (polynomial 0xEDB88320, reflected, initial and final value all ones).
using System.Security.Cryptography;

namespace Microsoft.ServiceModel.Samples
{
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] table = CreateTable();
        private uint crc;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        /// <summary>The CRC of the data hashed so far, once ComputeHash has run.</summary>
        public uint Value { get; private set; }

        public override void Initialize()
        {
            crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                crc = table[(crc ^ array[i]) & 0xFF] ^ (crc >> 8);
            }
        }

        protected override byte[] HashFinal()
        {
            Value = ~crc;
            Initialize();
            return new[] { (byte)(Value >> 24), (byte)(Value >> 16), (byte)(Value >> 8), (byte)Value };
        }

        private static uint[] CreateTable()
        {
            uint[] entries = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                entries[n] = c;
            }
            return entries;
        }
    }
}
