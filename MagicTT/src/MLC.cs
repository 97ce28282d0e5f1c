using System.Runtime.InteropServices;

namespace MagicTT
{
    /// <summary>
    /// One MLC as written into a node record: length, type, address and ISAC count, then eight
    /// outputs of high, low and nodes. The layout is fixed, since its size is taken with
    /// Marshal.SizeOf.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct MLC
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct OUT
        {
            public int high;
            public int low;
            public int nodes;
        }

        public int length;
        public int type;
        public int address;
        public int isac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public OUT[] outputs;
    }
}
