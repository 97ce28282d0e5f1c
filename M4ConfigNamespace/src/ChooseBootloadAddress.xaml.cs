/*
 * Holds the device address for the bootload wizard as hex text, starting from the value in the
 * shared wizard data, and enables Next only while the text parses as a 16-bit hex number. Next
 * writes the parsed address back to that shared object, which is also the DataContext, and
 * navigates to DeviceVersionPage. That page's Return result is passed on unchanged through this
 * page's own Return, and Cancel returns Canceled.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    /// <summary>
    /// First page of the bootload wizard: the device address the install is sent to, kept in
    /// BootloadWizardData.DeviceAddress; Next shows the devices' versions.
    /// </summary>
    public partial class ChooseBootloadAddress : PageFunction<WizardResult>
    {
        public ChooseBootloadAddress(BootloadWizardData wizardData)
        {
            InitializeComponent();
            this.KeepAlive = true;
            this.DataContext = wizardData;
            // "X4" pads to four uppercase hex digits, so an address of 0x1A shows as "001A".
            deviceAddress.Text = wizardData.DeviceAddress.ToString("X4");
        }

        private bool TryGetAddress(out ushort address)
        {
            // HexNumber accepts no "0x" prefix, so "001A" parses to 26 and "0x1A" fails; "10000"
            // overflows ushort and also fails.
            return ushort.TryParse(deviceAddress.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out address);
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            BootloadWizardData wizardData = (BootloadWizardData)this.DataContext;
            ushort address;
            TryGetAddress(out address);
            wizardData.DeviceAddress = address;

            DeviceVersionPage nextPage = new DeviceVersionPage(wizardData);
            nextPage.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);
            this.NavigationService.Navigate(nextPage);
        }

        private void deviceAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            ushort address;
            // Run on every edit, so Next follows the text as it stands now.
            nextButton.IsEnabled = TryGetAddress(out address);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturn(new ReturnEventArgs<WizardResult>(WizardResult.Canceled));
        }

        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            this.OnReturn(e);
        }
    }
}
