/*
 * Wizard page that collects a controller address into the shared FirmwareWizardData, which is
 * bound as its DataContext. Next is enabled only while the address box holds text. Next passes the
 * same data object to UploadFirmwarePage and subscribes to that page's Return, so the final result
 * flows back through this page's own OnReturn to whoever started the chain. Cancel returns
 * Canceled directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for ChooseAddress.xaml
    /// </summary>
    public partial class ChooseAddress : PageFunction<WizardResult>
    {

        // Constructor
        public ChooseAddress(FirmwareWizardData wizardData)
        {
            InitializeComponent();

            this.DataContext = wizardData;
            // Sets the initial button state from the current text; TextChanged keeps it current
            // after that.
            EnableNextButton(controllerAddress.Text.Length > 0);
        }


        #region Events

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes DataContext is still the object given to the constructor; any other
            // type throws InvalidCastException.
            FirmwareWizardData wizardData = (FirmwareWizardData) this.DataContext;
            UploadFirmwarePage nextPage = new UploadFirmwarePage(wizardData);

            // Without this subscription the upload page's result would stop here and never reach
            // the launcher.
            nextPage.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);

            this.NavigationService.Navigate(nextPage);
        }

        private void controllerAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            EnableNextButton(controllerAddress.Text.Length > 0);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }

        // Used to propagate page return
        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            // Relays the later page's result unchanged, so a Completed or Canceled from deeper
            // pages ends this page too.
            this.OnReturn(e);
        }

        #endregion


        #region Methods

        private void EnableNextButton(bool enable)
        {
            nextButton.IsEnabled = enable;
        }

        #endregion

    }
}
