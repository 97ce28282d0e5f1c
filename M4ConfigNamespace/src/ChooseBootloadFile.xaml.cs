/*
 * Checks the path of the chosen bootload file and moves the bootload wizard on to its upload page,
 * or hands a result back to the caller. The path must name an existing file whose name ends in
 * .hex. One BootloadWizardData object is shared with the next page through DataContext. Each later
 * page's Return is forwarded up, so the wizard's final result reaches whoever opened this page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for ChooseBootloadFile.xaml
    /// </summary>
    public partial class ChooseBootloadFile : PageFunction<WizardResult>
    {
        private BootloadWizardData wizData;
        /// <summary>
        /// Matches names ending in .hex in any case, so "FW.HEX" passes and "fw.hex.bak" fails. It
        /// is applied to the file name alone, not to the folder part of the path.
        /// </summary>
        Regex regex = new Regex(@"\.hex$",RegexOptions.IgnoreCase);

        public ChooseBootloadFile(BootloadWizardData wizardData)
        {
            this.InitializeComponent();
            // Keeps this page instance in the journal, so going back shows the same page with the
            // typed path still in place.
            this.KeepAlive = true;
            this.wizData = wizardData;
            this.DataContext = wizardData;
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            if(NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            if (File.Exists(bootloadPathTextBox.Text))
            {
                if(regex.IsMatch(Path.GetFileName(bootloadPathTextBox.Text)))
                {
                    // When the user has come back from the upload page, its journal entry is
                    // reused. Otherwise a new page is built on the shared data and its Return is
                    // chained to this page.
                    if (NavigationService.CanGoForward)
                    {
                        NavigationService.GoForward();
                    }
                    else
                    {
                        BootloadPage page = new BootloadPage((BootloadWizardData)this.DataContext);
                        page.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);
                        NavigationService.Navigate(page);
                    }
                }
                else
                {
                    MessageBox.Show("Invalid bootload file.", "Invalid File", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show("No such file exists!", "File Doesn't Exist", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Bootload Files |*.hex";
            bool? chosen = open.ShowDialog();
            open.Multiselect = false;
            // A cancelled dialog leaves the path box as it was.
            if (chosen == true)
                bootloadPathTextBox.Text = open.FileName;
        }
        
        /// <summary>
        /// Passes the next page's result through as this page's own, so Finished, Canceled or Error
        /// climbs back along the chain of wizard pages.
        /// </summary>
        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            OnReturn(e);
        }
    }
}
