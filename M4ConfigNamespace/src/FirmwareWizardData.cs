/*
 * Holds the settings for a firmware update of one controller: the firmware file path, the
 * controller address, login credentials, whether default credentials are in use, and whether the
 * update has finished. Each property only reads or writes its backing field with no checks, so
 * every holder of an instance sees the others' changes.
 */
namespace M4ConfigNamespace
{
    public class FirmwareWizardData
    {
        private string firmwarePath;
        private string controllerAddress;
        private string username;
        private string password;
        private bool updateCompleted = false;
        /// <summary>
        /// Starts true while Username and Password start null; nothing here ties the flag to those
        /// two fields.
        /// </summary>
        private bool defaultUserPass = true;

        /// <summary>
        /// FirmwarePath stays null until the property or the two-argument constructor sets it.
        /// </summary>
        public FirmwareWizardData(string controllerAddr)
        {
            controllerAddress = controllerAddr;
        }

        public FirmwareWizardData(string controllerAddr, string filePath)
        {
            controllerAddress = controllerAddr;
            firmwarePath = filePath;
        }

        public string FirmwarePath
        {
            get { return firmwarePath; }
            set { firmwarePath = value; }
        }

        public string ControllerAddress
        {
            get { return controllerAddress; }
            set { controllerAddress = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool DefaultUserPass
        {
            get { return defaultUserPass; }
            set { defaultUserPass = value; }
        }

        public bool UpdateCompleted
        {
            get { return updateCompleted; }
            set { updateCompleted = value; }
        }
    }
}
