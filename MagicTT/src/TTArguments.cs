using System.IO;

namespace MagicTT
{
    /// <summary>
    /// What MagicTT.GenerateM4TT needs to build a table: the sign, its module type, the resource
    /// file and the ports.
    /// </summary>
    public class TTArguments
    {
        public string Author;
        public int SignHeight;
        public int SignWidth;
        public int NumFaces;
        public string ModuleName;
        public string ResourcesFilePath;
        public string PrimaryPort;
        public string SecondaryPort;

        /// <summary>
        /// Refuses arguments the generator cannot build a table from; every face needs a port of
        /// its own.
        /// </summary>
        public void ValidateTTArguments(TTArguments args)
        {
            if (args.SignHeight <= 0 || args.SignWidth <= 0)
            {
                throw new MagicTTException(string.Format("Sign size {0}x{1} is not valid", args.SignHeight, args.SignWidth));
            }
            if (string.IsNullOrEmpty(args.ModuleName))
            {
                throw new MagicTTException("No module type given");
            }
            if (string.IsNullOrEmpty(args.ResourcesFilePath) || !File.Exists(args.ResourcesFilePath))
            {
                throw new MagicTTException(string.Format("Resource file {0} could not be found", args.ResourcesFilePath));
            }
            int ports = CountPorts(args.PrimaryPort) + CountPorts(args.SecondaryPort);
            if (args.NumFaces < 1 || args.NumFaces > System.Math.Max(ports, 1))
            {
                throw new MagicTTException(string.Format("{0} faces cannot be served by {1} ports", args.NumFaces, ports));
            }
        }

        private static int CountPorts(string ports)
        {
            return string.IsNullOrEmpty(ports) ? 0 : ports.Split(' ').Length;
        }
    }
}
