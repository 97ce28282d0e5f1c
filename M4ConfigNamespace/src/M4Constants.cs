using System;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Constant class that sets some shared variables for M4Config.exe
    /// </summary>
    class M4Constants
    {
        /// <summary>
        /// Gets the correct Application Data path
        /// for whichever system the software is running on.
        /// </summary>
        /// <returns></returns>
        public static string GetAppDataPath()
        {
            //Get the common application data path
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                   @"\Privifen\M4Config\";
        }

        //all MLC sizes
        public static int[] MlcSizes = { 72, 96, 120 };
    }
}
