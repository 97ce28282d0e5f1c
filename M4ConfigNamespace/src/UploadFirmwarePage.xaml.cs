/*
 * Runs the firmware upload step of a wizard through a chain of asynchronous calls, each continued
 * from its completion handler. The chain fetches the controller's status, then its schema,
 * validates the status and reads the installed package version. It then uploads the chosen file,
 * and sends an install command if that version needs one. IsPageSafeToClose blocks the host window
 * from closing while a call is pending. A cancel sets CancelRequested, which the next completion
 * handler sees before it closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ComponentModel;
using System.Net;
using System.IO;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Threading;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for uploadFirmwarePage.xaml
    /// </summary>
    public partial class UploadFirmwarePage : PageFunction<WizardResult>
    {
        /// <summary>
        /// Lets ProgressChange be cast to a concrete delegate type for Dispatcher.Invoke.
        /// </summary>
        public delegate void ReportProgress();

        /// <summary>
        /// False while an asynchronous call is outstanding, and the Closing handler then refuses to
        /// close the window. Every completion handler sets it back to true before it checks for a
        /// cancel.
        /// </summary>
        private bool IsPageSafeToClose { get; set; }
        /// <summary>
        /// Set by Cancel. The next finishing callback reads it and closes the window instead of
        /// starting the next step.
        /// </summary>
        private bool CancelRequested { get; set; }

        public FirmwareWizardData wizData;
        /// <summary>
        /// Starts as Canceled. Once it is set to Error, the Cancel and Finish handlers leave it as
        /// Error and do not overwrite it.
        /// </summary>
        private WizardResult result = WizardResult.Canceled;

        /// <summary>
        /// Both this schema and the status below must be non-null before ProcessStatus will go on.
        /// Each callback clears its own field first, so a failed fetch leaves no stale value.
        /// </summary>
        private XmlElement xeSchema;
        private XmlElement xeStatus;
        /// <summary>
        /// Set in ProcessStatus from the version installed on the controller. It is read after the
        /// upload to choose between stopping there and sending the install command.
        /// </summary>
        private bool firmwareRequiresInstall;

        public UploadFirmwarePage(FirmwareWizardData wizardData)
        {
            this.InitializeComponent();
            wizData = wizardData;
            this.DataContext = wizardData;
            // While the first status request runs, only Cancel can be pressed.
            this.EnableButtons(false, false, true, false);
        }

        void UploadFirmwarePage_Closing(object sender, CancelEventArgs e)
        {
            // Refuses to close the host window while a request is still pending.
            e.Cancel = !this.IsPageSafeToClose;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.IsPageSafeToClose = true;
            this.CancelRequested = false;
            (this.Parent as Window).Closing += new CancelEventHandler(UploadFirmwarePage_Closing);
            // The status request below is about to start, so closing is blocked from here on.
            this.IsPageSafeToClose = false;
            

            CommunicationsMgr comms = new CommunicationsMgr();
            // A false return means the request never started and no callback will follow. The page
            // is therefore made closable here, and any pending cancel is honoured.
            if (!comms.GetStatusFile(wizData.ControllerAddress, new EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentCompletedEventArgs>(client_GetStatusResourcePropertyDocumentCompleted)))
            {
                this.IsPageSafeToClose = true;
                if (this.CancelRequested)
                {
                    result = WizardResult.Canceled;
                    (this.Parent as Window).Close();
                }
                StatusLabel.Content = "Cancelled";
                ProgBar.IsIndeterminate = false;
            }

        }

        /// <summary>
        /// Sets all four buttons to the same state in one call.
        /// </summary>
        private void EnableButtons(bool enable)
        {                       
            this.cancelButton.IsEnabled = enable;
            this.backButton.IsEnabled = enable;
            this.nextButton.IsEnabled = enable;
            this.finishButton.IsEnabled = enable;
        }
        private void EnableButtons(bool backEnable, bool nextEnable, bool cancelEnable, bool finishEnable)
        {
            this.backButton.IsEnabled = backEnable;
            this.nextButton.IsEnabled = nextEnable;
            this.cancelButton.IsEnabled = cancelEnable;
            this.finishButton.IsEnabled = finishEnable;
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            // Go back to file select screen
            (this.Parent as Window).Closing -= new CancelEventHandler(UploadFirmwarePage_Closing);
            // The Closing guard is detached first, so it does not stay behind on the window. The
            // new file chooser gets the same wizard data.
            ChooseFirmwareFile page = new ChooseFirmwareFile(wizData);
            page.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);
            NavigationService.Navigate(page);
        }
        
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (result != WizardResult.Error)
            {
                result = WizardResult.Canceled;
            }
            // Cancel only sets a flag and returns the result at once. A callback still outstanding
            // later sees CancelRequested and closes the window.
            cancelButton.IsEnabled = false;
            this.CancelRequested = true;
            StatusLabel.Content = "Cancelling...";
            OnReturn(new ReturnEventArgs<WizardResult>(result));
        }

        private void finishButton_Click(object sender, RoutedEventArgs e)
        {
            (this.Parent as Window).Closing -= new CancelEventHandler(UploadFirmwarePage_Closing);
            if (result != WizardResult.Error)
            {
                result = WizardResult.Finished;
            }
            OnReturn(new ReturnEventArgs<WizardResult>(result));
        }

        //Try to use a progress bar
        public void OnProgressUpdate()
        {
            //if this is being called on a different thread, this is a way to handle it
            this.Dispatcher.Invoke(DispatcherPriority.Normal, (ReportProgress)ProgressChange);
        }

        /// <summary>
        /// Adds one step and wraps to zero at the maximum first. With a Maximum of 100, a call at
        /// 100 shows 1 and a call at 50 shows 51.
        /// </summary>
        private void ProgressChange()
        {
            //Reset once its complete
            if (ProgBar.Value == ProgBar.Maximum)
            {
                ProgBar.Value = 0;
            }
            ProgBar.Value++;
        }
        #region Helper Methods
        /// <summary>
        /// Passed to XmlSchema.Read, so any problem reading the schema shows an error box.
        /// </summary>
        private static void ValidationCallback(object sender, ValidationEventArgs args)
        {
            MessageBox.Show("The Configuration document couldn't be validated.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        #endregion

        private void client_GetResourcePropertySchemaCompleted(object sender, M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaCompletedEventArgs e)
        {
            this.xeSchema = null;

            // The schema request has finished, so the page may close. A cancel made while it ran
            // is handled here before the result is used.
            this.IsPageSafeToClose = true;
            if (this.CancelRequested)
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }
            if (e.Error != null)
            {
                // On a failure the chain stops here. Buttons stay as they were, with Cancel still
                // enabled.
                StatusLabel.Content = "Failed to retrieve schema";
                ErrorLabel.Text = e.Error.Message;                
                return;
            }

            this.xeSchema = e.Result;

            // Check for nil first
            if (this.xeSchema == null)
            {
                StatusLabel.Content = "Failed to retrieve status";
                ErrorLabel.Text = "Status document is null";
            }
            else
            {
                // Process the status document
                this.ProcessStatus();
            }
        }

        private void client_GetStatusResourcePropertyDocumentCompleted(object sender, M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentCompletedEventArgs e)
        {
            this.xeStatus = null;

            // The status request has finished, so the page may close again.
            this.IsPageSafeToClose = true;
            if (this.CancelRequested)
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }
            if (e.Error != null)
            {
                StatusLabel.Content = "Failed to retrieve status";
                ErrorLabel.Text = e.Error.Message;
                return;
            }

            this.xeStatus = e.Result;

            // Check for nil first
            if (this.xeStatus == null)
            {
                StatusLabel.Content = "Failed to retrieve status";
                ErrorLabel.Text = "Status document is null";
            }
            else
            {
                // Another request is about to go out, so closing is blocked again until the schema
                // callback runs.
                this.IsPageSafeToClose = false;
                // Now retrieve the schema
                CommunicationsMgr comms = new CommunicationsMgr();
                // The schema is fetched only after the status has arrived. The schema callback can
                // then call ProcessStatus with both documents loaded.
                comms.GetSchemaSettings(wizData.ControllerAddress, RPNames.Status, new EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaCompletedEventArgs>(client_GetResourcePropertySchemaCompleted));
            }
        }

        private void ProcessStatus()
        {
            
            // Called straight from the schema callback, and it repeats the cancel check before it
            // parses anything.
            this.IsPageSafeToClose = true;
            if (this.CancelRequested)
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }
            // Need to have loaded the status document first
            if (this.xeStatus == null || this.xeSchema == null)
            {
                //There were no status processed.
                return;
            }

            StatusLabel.Content = "Checking firmware version";
            ErrorLabel.Text = String.Empty;

            // Need to determine the current version on the controller
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ConformanceLevel = ConformanceLevel.Document;
            // The schema arrives as an XML element and is parsed again from its OuterXml. Compile
            // throws XmlSchemaException when the schema set is inconsistent.
            settings.Schemas.Add(XmlSchema.Read(new StringReader(xeSchema.OuterXml), ValidationCallback));
            try
            {
                settings.Schemas.Compile();
            }
            catch (XmlSchemaException xse)
            {
                StatusLabel.Content = "Failed to load schema";
                ErrorLabel.Text = xse.Message;                
                return;
            }

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            // The status is checked against the compiled schema while it is read. No
            // ValidationEventHandler is attached to settings, so a validation error is thrown out
            // of Load.
            document.Load(System.Xml.XmlReader.Create(new StringReader(xeStatus.OuterXml), settings));
            
            System.Xml.XmlNamespaceManager nsMgr = new System.Xml.XmlNamespaceManager(document.NameTable);
            // Binds the prefix main to the status document's namespace for the XPath query below.
            nsMgr.AddNamespace("main", "http://standards.privifen.com/Venus_1500/PlayerState_1_0.xsd");

            // Picks the Version text of each Package whose Name has either of the two spellings.
            // Exactly one match is needed to go on.
            System.Xml.XmlNodeList pkgVersionList = document.SelectNodes("//main:Package[main:Name='M4-GalaxyProRev' or main:Name='m4-galaxyprorev']/main:Version/text()", nsMgr);

            if (pkgVersionList.Count == 1)
            {
                string version = pkgVersionList[0].Value;
                // Only the first two dot-separated parts are read. For "4.4.17" that gives major 4
                // and minor 4, and the 17 is ignored.
                string[] splitVersion = version.Split('.');
                int major = int.Parse(splitVersion[0]);
                int minor = int.Parse(splitVersion[1]);
                // Versions from 4.4 on require install, so 4.4, 5.0 and 6.2 do but 4.3 does not.
                // Major 1 needs minor 4 or more, and 2.x and 3.x never do.
                if (major > 4 || major == 4 && minor >= 4 || major == 1 && minor >= 4)
                {
                  firmwareRequiresInstall = true;
                }
                else
                {
                    firmwareRequiresInstall = false;
                }
                // The upload starts either way. The flag only decides what happens after the
                // upload finishes.
                UploadFirmware();
            }
            else
            {
                StatusLabel.Content = "Found inconsistent number of package names matching 'M4-GalaxyProRev'";
                ErrorLabel.Text = "Unable to resolve conflict with firmware version information.";
            }
        }

        private void UploadFirmware()
        {
            this.IsPageSafeToClose = true;
            if (this.CancelRequested) 
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }

            // Build file name
            string filename = Path.GetFileName(wizData.FirmwarePath);
            

            CommunicationsMgr comms = new CommunicationsMgr();
            //Send the file to the player, then install
            byte[] data = File.ReadAllBytes(wizData.FirmwarePath);
            StatusLabel.Content = "Uploading firmware...";
            this.IsPageSafeToClose = false;
            // The file goes to a fixed folder on the controller under its local name, and
            // InstallFirmware builds the same remote path. A false return means no transfer
            // started and no callback will come.
            if (!comms.SendFile(data, wizData.ControllerAddress, "/home/Obdenia/.update/" + filename, false, new UploadDataCompletedEventHandler(ftp_UploadFirmwareCompleted), true))
            {
                this.IsPageSafeToClose = true;
                if (this.CancelRequested)
                {
                    result = WizardResult.Canceled;
                    (this.Parent as Window).Close();
                    return;
                }
                ProgBar.IsIndeterminate = false;
                ProgBar.Value = ProgBar.Maximum;
                StatusLabel.Content = "Firmware updated failed.";
                ErrorLabel.Text = "Unable to initiate file transfer.";
                result = WizardResult.Error;
                // Only Cancel stays enabled, and pressing it returns Error, not Canceled.
                EnableButtons(false, false, true, false);
            }
        }

        public void InstallFirmware()
        {
            this.IsPageSafeToClose = true;
            if (this.CancelRequested)
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }

            StatusLabel.Content = "Installing firmware...";
            this.IsPageSafeToClose = false;
            CommunicationsMgr comms = new CommunicationsMgr();
            // Installs as a Debian package from the remote path the upload wrote to. Completion
            // comes back through client_InstallFirmwareCompleted.
            if (!comms.InstallFileAsync(wizData.FirmwarePath, "/home/Obdenia/.update/" + System.IO.Path.GetFileName(wizData.FirmwarePath), wizData.ControllerAddress, 0, false, M4ConfigNamespace.PlayerConfigurationReference.InstallType.DebianPackage, client_InstallFirmwareCompleted))
            {
                this.IsPageSafeToClose = true;
                if (this.CancelRequested)
                {
                    result = WizardResult.Canceled;
                    (this.Parent as Window).Close();
                    return;
                }
                ProgBar.IsIndeterminate = false;
                ProgBar.Value = ProgBar.Maximum;
                StatusLabel.Content = "Firmware updated failed.";
                ErrorLabel.Text = "Unable to initiate install command.";
                result = WizardResult.Error;
                // Only Finish stays enabled, and since result is Error, Finish returns Error.
                EnableButtons(false, false, false, true);
            }           
        }

        private bool IsPatch(string fileName)
        {
            // The check is case-sensitive, so "FwPatch.deb" gives true and "fwpatch.deb" gives
            // false.
            if (fileName.Contains("Patch"))
            {
                return true;
            }
            return false;
        }

        private Version GetUploadCandidateVersion(string fileName)
        {
            // "tool-1.2.3.deb" and "tool-1.2.3-extra.deb" both give version 1.2.3. A name with a
            // hyphen before the version, such as "my-tool-1.2.3.deb", does not match and gives
            // null.
            Regex regex = new Regex(@"^(?<name>\w+)-(?<version>\d+.\d+.\d+)(?:-\w+)?\.deb$");
            Match m = regex.Match(fileName);
            if (m.Success)
            {
                string version = m.Groups["version"].Value;
                return new Version(version);
            }
            return null;
        }

        public static M4FirmwareVersion GetVersionInfo(string filename, byte[] versionsFile)
        {
            string versionStr = System.Text.Encoding.ASCII.GetString(versionsFile);
            // Finds a status code of two or three letters, the file name matched as literal text,
            // then a version token. For "ii  fw.deb  1.2.3" the status is "ii" and the version is
            // 1.2.3.
            Regex regex = new Regex(@"(?<status>[a-zA-Z]{2,3})\s+" + Regex.Escape(filename) + @"\s+(?<version>\S+)");
            Match m = regex.Match(versionStr);
            if (m.Success)
            {
                string version = m.Groups["version"].Value;
                string statusString = m.Groups["status"].Value;
                M4FirmwareVersion vsn = new M4FirmwareVersion();
                vsn.Version = new Version(version);
                // The first letter of the status code is the selection status and the second is
                // the status. A third letter, if there is one, is the error.
                vsn.SelectionStatus = statusString[0];
                vsn.Status = statusString[1];
                if (statusString.Length > 2)
                {
                    vsn.Error = statusString[2];
                }

                return vsn;
            }
            else
            {
                M4FirmwareVersion vsn = new M4FirmwareVersion();
                // When nothing matches, the result has version 0.0 and leaves the status fields at
                // their defaults.
                vsn.Version = new Version();
                return vsn;
            }
        }
        private void client_InstallFirmwareCompleted(object sender, AsyncCompletedEventArgs e)
        {
            this.IsPageSafeToClose = true;
            if (this.CancelRequested) 
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }
            if (e.Error != null)
            {
                // Faults indicate a known issue and what the problem was
                if (e.Error is FaultException)
                {
                    // Known and unknown fault codes alike get the same status text plus the
                    // fault's own message.
                    FaultException f = e.Error as FaultException;

                    // Send back messages to the user to understand what the hell is happening:
                    if (f.Code.Name == "InstallFailure")
                    {                  
                      StatusLabel.Content = "Firmware install failed.";
                      ErrorLabel.Text = f.Message;                     
                    }
                    else if (f.Code.Name == "CRCFailure")
                    {
                        StatusLabel.Content = "Firmware install failed.";
                        ErrorLabel.Text = f.Message;                        
                    }
                    else if (f.Code.Name == "DependencyMissing")
                    {
                        StatusLabel.Content = "Firmware install failed.";
                        ErrorLabel.Text = f.Message;
                    }
                    else if (f.Code.Name == "InvalidPackage")
                    {
                        StatusLabel.Content = "Firmware install failed.";
                        ErrorLabel.Text = f.Message;
                    }
                    else
                    {
                        StatusLabel.Content = "Firmware install failed.";
                        ErrorLabel.Text = f.Message;
                    }
                }
                else
                {
                    StatusLabel.Content = "Firmware install failed.";
                    ErrorLabel.Text = e.Error.Message;
                }
                // Finish then returns Error instead of Finished.
                result = WizardResult.Error;
            }
            else
            {
                StatusLabel.Content = "Firmware install completed successfully.";
                // Only Finish is turned on here. The other buttons keep the state they already
                // had.
                finishButton.IsEnabled = true;
            }
        }

        private void ftp_UploadFirmwareCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            this.IsPageSafeToClose = true;
            if (this.CancelRequested)
            {
                result = WizardResult.Canceled;
                (this.Parent as Window).Close();
                return;
            }
            // The bar is shown full whether the upload worked or failed.
            ProgBar.IsIndeterminate = false;
            ProgBar.Value = ProgBar.Maximum;
            if (e.Error == null)
            {
                // Check to see if the firmware requires an install
                if (firmwareRequiresInstall)
                {
                    StatusLabel.Content = "Sending install command.";
                    InstallFirmware();
                }
                else
                {
                    StatusLabel.Content = "Firmware uploaded successfully.";
                    finishButton.IsEnabled = true;
                }
            }
            else
            {
                // We couldn't upload the file.
                StatusLabel.Content = "The firmware update could not be completed.";
                // The FTP "530 Not logged in" reply is shown as a password problem. Any other
                // error gets a hint about the address and the transfer service.
                if (e.Error.Message.Contains("The remote server returned an error: (530) Not logged in."))
                {
                    ErrorLabel.Text = "Invalid Password";
                }
                else
                {
                    ErrorLabel.Text = "Please make sure the address is correct and the FileTransfer\nservice is running and try again.";
                }
                result = WizardResult.Error;
                // Back is relabelled and enabled with Cancel, so the user can return to the file
                // chooser and try again.
                backButton.Content = "Start";
                EnableButtons(true, false, true, false);
            }
        }

        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            // Passes a later page's result through as this page's own result.
            OnReturn(e);
        }
    }
}
