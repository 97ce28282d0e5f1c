/*
 * Runs one wizard step that copies a bootload file to a controller and then installs and verifies
 * it. Each asynchronous operation is started by the previous one's completion callback, in the
 * order UploadBootloadFile, ftp_UploadBootloadFileCompleted, InstallBootload,
 * installBootloadCompleted, and then the verify worker's handlers. IsPageSafeToClose is cleared
 * while an operation is pending and set again in each callback, and the host window's Closing
 * handler refuses to close while it is false. CancelRequested is checked first in every callback,
 * so a cancel takes effect at the next step boundary by closing the window.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for BootloadPage.xaml
    /// </summary>
    public partial class BootloadPage : System.Windows.Navigation.PageFunction<WizardResult>
    {
        public delegate void ReportProgress();
        /// <summary>
        /// Starts as Canceled and is set to Canceled or Error as steps end. It is the value that
        /// finishButton_Click and cancelButton_Click hand back through OnReturn.
        /// </summary>
        private WizardResult result = WizardResult.Canceled;
        public BootloadWizardData  wizData;
        /// <summary>
        /// Filled by VerifyBootloader through its out parameter, so it stays null until
        /// verification begins. cancelButton_Click uses it to request cancellation.
        /// </summary>
        private BackgroundWorker bootloadWorker;
        #region Properties
        /// <summary>
        /// False while an upload, install or verify is pending. BootloadPage_Closing reads it.
        /// </summary>
        private Boolean IsPageSafeToClose { get; set; }
        /// <summary>
        /// Set only by cancelButton_Click. Every completion callback reads it and closes the window
        /// instead of going on.
        /// </summary>
        private Boolean CancelRequested { get; set; }
        #endregion

        public BootloadPage(BootloadWizardData wizardData)
        {
            InitializeComponent();

            // KeepAlive keeps this page instance in the navigation journal, so its state and
            // pending callbacks still belong to a live page.
            this.KeepAlive = true;
            this.wizData = wizardData;
            // The XAML bindings and nextButton_Click both reach the wizard data through
            // DataContext.
            this.DataContext = wizardData;
        }

        /// <summary>
        /// Page is being closed, prevent it if disallowed.
        /// </summary>
        void BootloadPage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is refused exactly while an asynchronous step is outstanding.
            e.Cancel = !this.IsPageSafeToClose;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.IsPageSafeToClose = true;
            this.CancelRequested = false;

            (Parent as System.Windows.Window).Closing += new CancelEventHandler(BootloadPage_Closing);

            // The upload starts as soon as the page loads, with only Cancel enabled while it runs.
            EnableButtons(false, false, true, false);
            UploadBootloadFile();
        }

        /// <summary>
        /// Sets the enabled state of the wizard buttons
        /// </summary>
        /// <param name="backEnable">If the back button should be enabled</param>
        /// <param name="nextEnable">If the next button should be enabled</param>
        /// <param name="cancelEnable">If the cancel button should be enabled</param>
        /// <param name="finishEnable">If the finish button should be enabled</param>
        private void EnableButtons(Boolean backEnable, Boolean nextEnable, Boolean cancelEnable, Boolean finishEnable)
        {
            nextButton.IsEnabled = nextEnable;
            cancelButton.IsEnabled = cancelEnable;
            finishButton.IsEnabled = finishEnable;
        }

        /// <summary>
        /// Unhooks the Closing guard before navigating on. Removing a newly created delegate works
        /// because delegates compare equal by target and method. The next page's result is
        /// forwarded through wizardPage_Return.
        /// </summary>
        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            (Parent as System.Windows.Window).Closing -= new CancelEventHandler(BootloadPage_Closing);
            BootloadWizardData wizardData = (BootloadWizardData)this.DataContext;
            DeviceVersionPage nextPage = new DeviceVersionPage(wizardData, true);
            nextPage.Return += new System.Windows.Navigation.ReturnEventHandler<WizardResult>(wizardPage_Return);
            this.NavigationService.Navigate(nextPage);
        }

        /// <summary>
        /// Unhooks the guard in the same way, then reports the current result to the page that
        /// navigated here.
        /// </summary>
        private void finishButton_Click(object sender, RoutedEventArgs e)
        {
            (Parent as System.Windows.Window).Closing -= new CancelEventHandler(BootloadPage_Closing);
            this.OnReturn(new ReturnEventArgs<WizardResult>(result));
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // An Error already recorded is kept, so cancelling after a failure still reports the
            // failure.
            if (this.result != WizardResult.Error)
            {
                this.result = WizardResult.Canceled;
            }
            this.cancelButton.IsEnabled = false;

            CancelRequested = true;

            // Only the verify step runs on this worker. Upload and install are not signalled here;
            // their callbacks see CancelRequested instead.
            if (this.bootloadWorker != null && this.bootloadWorker.IsBusy)
            {
                this.bootloadWorker.CancelAsync();
            }
            this.StatusLabel.Content = "Cancelling...";
            // Returns at once, without waiting for the pending step to finish.
            this.OnReturn(new ReturnEventArgs<WizardResult>(result));
        }

        void UploadBootloadFile()
        {
            this.IsPageSafeToClose = true;

            // A cancel that arrives before the upload begins closes the window instead of starting
            // the transfer.
            if (CancelRequested)
            {
                result = WizardResult.Canceled;
                (Parent as System.Windows.Window).Close();

                return;
            }

            //Upload Firmware File
            string remoteURIstring = "/home/Obdenia/" + Path.GetFileName(wizData.BootloadPath);
            // The remote path is the fixed upload directory plus the local file name, and
            // InstallBootload builds the same path, so the two must stay in step.
            byte[] data = File.ReadAllBytes(wizData.BootloadPath);

            // Cleared just before the transfer, so the window cannot close until
            // ftp_UploadBootloadFileCompleted runs.
            this.IsPageSafeToClose = false;

            CommunicationsMgr com = new CommunicationsMgr();
            // A false return means the transfer never started and no callback will come, so the
            // flag is restored here.
            if (!com.SendFile(data, wizData.ControllerAddress, remoteURIstring, false,
                ftp_UploadBootloadFileCompleted, true))
            {
                this.IsPageSafeToClose = true;
                if (CancelRequested)
                {
                    result = WizardResult.Canceled;
                    (Parent as System.Windows.Window).Close();

                    return;
                }

                this.ProgBar.IsIndeterminate = false;
                this.ProgBar.Value = this.ProgBar.Maximum;
                this.StatusLabel.Content = "Uploading bootload file failed.";
                this.ErrorLabel.Text = "Unable to initiate file transfer.";
                result = WizardResult.Error;
                // Only Finish stays enabled, so the user leaves with the Error result.
                EnableButtons(false, false, false, true);
            } 
        }

        void InstallBootload()
        {
            this.StatusLabel.Content = "Installing bootload...";

            this.IsPageSafeToClose = false;

            CommunicationsMgr com = new CommunicationsMgr();
            // On success installBootloadCompleted carries the chain on. The device address comes
            // from the wizard data and defaults to 0xFFFF.
            if (!com.InstallFileAsync(wizData.BootloadPath, "/home/Obdenia/" + Path.GetFileName(wizData.BootloadPath),
                wizData.ControllerAddress, wizData.DeviceAddress, wizData.DeleteFileAfterInstall, 
                PlayerConfigurationReference.InstallType.Pl4Bootload, installBootloadCompleted))
            {
                this.IsPageSafeToClose = true;
                if (CancelRequested)
                {
                    result = WizardResult.Canceled;
                    (Parent as System.Windows.Window).Close();

                    return;
                }

                this.ProgBar.IsIndeterminate = false;
                this.ProgBar.Value = this.ProgBar.Maximum;
                this.StatusLabel.Content = "Bootload updated failed.";
                this.ErrorLabel.Text = "Unable to initiate install command.";
                result = WizardResult.Error;
                EnableButtons(false, false, false, true);
            }
        }

        /// <summary>
        /// Install completion. On success it clears the flag again and starts verification, keeping
        /// the worker in bootloadWorker so Cancel can reach it.
        /// </summary>
        void installBootloadCompleted(Object sender, AsyncCompletedEventArgs e)
        {
            this.IsPageSafeToClose = true;

            if (CancelRequested)
            {
                result = WizardResult.Canceled;
                (Parent as System.Windows.Window).Close();

                return;
            }

            if (e.Error == null)
            {
                this.StatusLabel.Content = "Verifying install...";
                this.ProgBar.IsIndeterminate = false;
                this.ProgBar.Value = 0;
                this.ProgBar.Maximum = 100;

                // Cancel stays enabled, since verification is the one step Cancel can signal
                // through bootloadWorker.
                EnableButtons(false, false, true, false);
                this.IsPageSafeToClose = false;

                CommunicationsMgr com = new CommunicationsMgr();
                if (!com.VerifyBootloader(wizData.ControllerAddress, out bootloadWorker, verifyBootloadWorker_ProgressChanged, verifyBootloadWorker_RunWorkerCompleted))
                {
                    this.IsPageSafeToClose = true;
                    if (CancelRequested)
                    {
                        result = WizardResult.Canceled;
                        (Parent as System.Windows.Window).Close();

                        return;
                    }

                    this.StatusLabel.Content = "Bootload verification failed.";
                    this.ErrorLabel.Text = "Unable to initiate bootload verification command.";
                    result = WizardResult.Error;
                    EnableButtons(false, false, false, true);

                    return;
                } // verify failed
            }
            else // install failed
            {
                result = WizardResult.Error;
                this.StatusLabel.Content = "Verifying install failed.";
                this.ErrorLabel.Text = e.Error.Message;
            }
        }

        /// <summary>
        /// Verification completion. It checks for an error before cancellation. Both an error and
        /// success enable Next, and success leaves result as it was.
        /// </summary>
        void verifyBootloadWorker_RunWorkerCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            this.IsPageSafeToClose = true;

            if (CancelRequested)
            {
                result = WizardResult.Canceled;
                (Parent as System.Windows.Window).Close();

                return;
            }

            if (e.Error != null)
            {
                result = WizardResult.Error;
                StatusLabel.Content = "Error while verifying bootload.";
                ErrorLabel.Text = e.Error.Message;
                EnableButtons(false, true, false, false);
                return;
            }
            else if (e.Cancelled)
            {
                result = WizardResult.Canceled;
                ErrorLabel.Text = "Cancelled bootload verification.";
                EnableButtons(false, false, true, false);
                return;
            }

            StatusLabel.Content = "Bootload install complete.";
            EnableButtons(false, true, false, false);
        }

        /// <summary>
        /// The user state, when it is a string, becomes the status text; any other value clears the
        /// label.
        /// </summary>
        void verifyBootloadWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ProgBar.Value = e.ProgressPercentage;
            StatusLabel.Content = e.UserState as String;
        }

        /// <summary>
        /// Upload completion. Success goes straight to InstallBootload. On failure, an FTP 530
        /// not-logged-in reply is shown as a bad password, and every other error gets a general
        /// message.
        /// </summary>
        void ftp_UploadBootloadFileCompleted(object sender, System.Net.UploadDataCompletedEventArgs e)
        {
            this.IsPageSafeToClose = true;
            if (CancelRequested)
            {
                result = WizardResult.Canceled;
                (Parent as System.Windows.Window).Close();

                return;
            }

            this.ProgBar.IsIndeterminate = false;
            this.ProgBar.Value = this.ProgBar.Maximum;

            if (e.Error == null)
            {
                StatusLabel.Content = "Bootload file upload successful.";
                InstallBootload();
            }
            else
            {
                this.StatusLabel.Content = "The bootload update could not be completed.";

                if (e.Error.Message.Contains("The remote server returned an error: (530) Not logged in."))
                {
                    this.ErrorLabel.Text = "Invalid Password";
                }
                else
                {
                    this.ErrorLabel.Text = "Please make sure the address is correct and the FileTransfer\nservice is running and try again.";
                }

                result = WizardResult.Error;
                this.backButton.Content = "Start";
                EnableButtons(true, false, true, false);
            }
        }

        /// <summary>
        /// Passes a later page's result up unchanged, so the caller receives it as if this page had
        /// returned it.
        /// </summary>
        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            this.OnReturn(e);
        }
    }
}
