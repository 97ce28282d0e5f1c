/*
 * Runs the firmware wizard inside a navigation window. The constructor navigates to a launcher
 * built from the given address. When the launcher raises WizardReturn, the handler keeps the
 * returned data and result and closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for WizardDialogBox.xaml
    /// </summary>
    public partial class WizardDialogBox : NavigationWindow
    {

        FirmwareWizardData wizardData = null;
        public FirmwareWizardData WizardData
        {
            get
            {
                return wizardData;
            }
        }

        public WizardDialogBox(string address)
        {
            InitializeComponent();

            // Hides the back and forward chrome; pages navigate with their own buttons.
            ShowsNavigationUI = false;
            // Reported if the window closes before the launcher returns.
            WizardResult = WizardResult.Canceled;

            FirmwareWizardLauncher wizardLauncher = new FirmwareWizardLauncher(address);
            wizardLauncher.WizardReturn += new WizardReturnEventHandler(wizardLauncher_WizardReturn);
            this.Navigate(wizardLauncher);
        }

        void wizardLauncher_WizardReturn(object sender, WizardReturnEventArgs e)
        {
            // WizardData stays null when the returned data is not a FirmwareWizardData.
            wizardData = e.Data as FirmwareWizardData;
            WizardResult = e.Result;
            // Set true even for Canceled, so callers check WizardResult, not the ShowDialog
            // result.
            this.DialogResult = true;
        }


        public WizardResult WizardResult { get; private set; }
    }
}
