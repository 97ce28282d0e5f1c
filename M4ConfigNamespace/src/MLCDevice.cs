/*
 * Describes one MLC device found on the network. It adds EPLD and microcontroller type, revision
 * and file path to the base device fields, plus flags choosing which of the two to update.
 */
using System;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Used by MainWindow to detect attached MLC devices on the network
    /// </summary>
    class MLCDevice : Device
    {
        public string EPLD_Type { get; set; }
        public string EPLD_Revision { get; set; }
        public string EPLD_FilePath { get; set; }

        public string Micro_Type { get; set; }
        public string Micro_Revision { get; set; }
        public string Micro_FilePath { get; set; }

        public bool UpdateEPLD { get; set; }
        public bool UpdateMicro { get; set; }

        public MLCDevice(string port, string addr, string cstat)
        {
            Port = port;
            Address = addr;
            // cstat arrives as a decimal string and is stored as uppercase hex, so "255" becomes
            // "FF". A non-numeric string throws FormatException, and null gives "0".
            CStat = Convert.ToInt32(cstat).ToString("X");
        }

        public MLCDevice(string port, string addr, string cstat, string hwid, string epldType, string epldrev, string microtype, string microrev)
        {
            Port = port;
            Address = addr;
            // Unlike the short constructor, cstat is stored as given, with no hex conversion.
            CStat = cstat;
            HardwareID = hwid;
            EPLD_Type = epldType;
            EPLD_Revision = epldrev;
            Micro_Type = microtype;
            Micro_Revision = microrev;
        }

    }
}
