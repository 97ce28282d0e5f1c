using System;
using System.IO;
using MagicTT;

// Writes a translation table (.hex) with MagicTT, from the values given on the command line:
//   m4 RESOURCES MODULE HEIGHT WIDTH FACES PRIMARY SECONDARY AUTHOR OUT.hex
//   legacy SIGNTYPE HEIGHT WIDTH MODHEIGHT MODWIDTH MODID FACES AUTHOR OUT.hex
class Program
{
    static int Main(string[] a)
    {
        byte[] hex;
        if (a.Length == 10 && a[0] == "m4")
        {
            TTArguments args = new TTArguments
            {
                ResourcesFilePath = a[1],
                ModuleName = a[2],
                SignHeight = int.Parse(a[3]),
                SignWidth = int.Parse(a[4]),
                NumFaces = int.Parse(a[5]),
                PrimaryPort = a[6],
                SecondaryPort = a[7],
                Author = a[8]
            };
            hex = MagicTT.MagicTT.GenerateM4TT(args);
        }
        else if (a.Length == 10 && a[0] == "legacy")
        {
            hex = MagicTT.MagicTT.GenerateLegacyTT(a[1], int.Parse(a[2]), int.Parse(a[3]), int.Parse(a[4]), int.Parse(a[5]), a[6], int.Parse(a[7]), a[8]);
        }
        else
        {
            Console.Error.WriteLine("usage: m4 RESOURCES MODULE HEIGHT WIDTH FACES PRIMARY SECONDARY AUTHOR OUT.hex");
            Console.Error.WriteLine("       legacy SIGNTYPE HEIGHT WIDTH MODHEIGHT MODWIDTH MODID FACES AUTHOR OUT.hex");
            return 2;
        }
        File.WriteAllBytes(a[9], hex);
        Console.WriteLine("{0}: {1} bytes", a[9], hex.Length);
        return 0;
    }
}
