/*
 * Runs a bootload wizard inside a navigation window. The constructor navigates to a launcher built
 * from the given address. When the launcher raises WizardReturn, the handler keeps the returned
 * data and result and closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for BootloadWizardDialogBox.xaml
    /// </summary>
    public partial class BootloadWizardDialogBox : NavigationWindow
    {

        BootloadWizardData wizardData = null;
        public BootloadWizardData WizardData
        {
            get
            {
                return wizardData;
            }
        }

        public BootloadWizardDialogBox(string address)
        {
            InitializeComponent();

            // Hides the back and forward chrome, so only the pages' own buttons move through the
            // wizard.
            ShowsNavigationUI = false;
            // Stays Canceled if the window closes before the launcher reports back.
            WizardResult = WizardResult.Canceled;

            BootloadWizardLauncher wizardLauncher = new BootloadWizardLauncher(address);
            wizardLauncher.WizardReturn += new WizardReturnEventHandler(wizardLauncher_WizardReturn);
            this.Navigate(wizardLauncher);
        }

        void wizardLauncher_WizardReturn(object sender, WizardReturnEventArgs e)
        {
            // The "as" cast leaves WizardData null when the returned data is not a
            // BootloadWizardData.
            wizardData = e.Data as BootloadWizardData;
            WizardResult = e.Result;
            // This closes the dialog and is set true even for a Canceled result, so callers must
            // read WizardResult.
            this.DialogResult = true;
        }


        public WizardResult WizardResult { get; private set; }
    }
}
