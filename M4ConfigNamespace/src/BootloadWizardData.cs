/*
 * Holds the settings shared by the bootload wizard's pages: controller address, file path,
 * credentials and install options. Pages bind to it and read it, and the launcher hands it back
 * with the result.
 */
using System;

namespace M4ConfigNamespace
{
    public class BootloadWizardData
    {
        public BootloadWizardData(String controllerAddr)
            : base()
        {
            ControllerAddress = controllerAddr;
            DefaultUserPass = true;
            DeleteFileAfterInstall = false;
            // 0xFFFF is the device address passed to the install call unless a page changes it.
            DeviceAddress = 0xFFFF;
        }

        public BootloadWizardData(String controllerAddr, String filePath)
            : this(controllerAddr)
        {
            BootloadPath = filePath;
        }

        public String BootloadPath { get; set; }       
        public String ControllerAddress { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }
        public Boolean DefaultUserPass { get; set; }
        public Boolean UpdateCompleted { get; set; }
        public Boolean DeleteFileAfterInstall { get; set; }
        public UInt16 DeviceAddress { get; set; }
    }
}
