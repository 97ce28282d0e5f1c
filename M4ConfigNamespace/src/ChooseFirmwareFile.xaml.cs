/*
 * Lets the user choose a firmware package for the firmware wizard; Browse fills the path text box,
 * and Next reads the path from the shared FirmwareWizardData. Next checks that the file exists and
 * that its name ends in .deb, showing an error box otherwise, and only then navigates to
 * ChooseAddress. The next page's Return result is passed on unchanged, and Cancel returns
 * Canceled.
 */
using System.Windows;
using System.Windows.Navigation;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace M4ConfigNamespace
{
    /// <summary>
    /// First page of the firmware wizard: the firmware package (.deb) to send, kept in
    /// FirmwareWizardData.FirmwarePath; Next goes on to the controller address.
    /// </summary>
    public partial class ChooseFirmwareFile : PageFunction<WizardResult>
    {
        /// <summary>
        /// Anchored at the end and case-insensitive, so "fw.DEB" matches but "fw.deb.bak" does not.
        /// </summary>
        Regex regex = new Regex(@"\.deb$", RegexOptions.IgnoreCase);

        public ChooseFirmwareFile(FirmwareWizardData wizardData)
        {
            this.InitializeComponent();
            this.KeepAlive = true;
            this.DataContext = wizardData;
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            FirmwareWizardData wizardData = (FirmwareWizardData)this.DataContext;
            // Existence is checked first, so a missing file gets this message whatever its
            // extension.
            if (!File.Exists(wizardData.FirmwarePath))
            {
                MessageBox.Show("No such file exists!", "File Doesn't Exist", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (!regex.IsMatch(Path.GetFileName(wizardData.FirmwarePath)))
            {
                // Only the file name is tested, so a folder whose name ends in .deb does not make
                // the path pass.
                MessageBox.Show("Invalid firmware file.", "Invalid File", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                ChooseAddress page = new ChooseAddress(wizardData);
                page.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);
                NavigationService.Navigate(page);
            }
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            // Narrows the files the dialog lists, but a name typed into the text box is still
            // checked only on Next.
            open.Filter = "Firmware Files |*.deb";
            // ShowDialog returns bool?, and comparing with true treats a cancelled dialog and a
            // null result alike.
            if (open.ShowDialog() == true)
            {
                firmwarePathTextBox.Text = open.FileName;
            }
        }

        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            OnReturn(e);
        }
    }
}
