/*
 * Serves as the wizard's entry page. When navigation starts, it creates the shared wizard data for
 * the controller and navigates to the address-choosing page. When that chain returns, it raises
 * WizardReturn with the result and the data, then returns null to its own caller.
 */
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    public class BootloadWizardLauncher : System.Windows.Navigation.PageFunction<WizardResult>
    {
        private BootloadWizardData wizardData;
        private WizardReturnEventHandler wizardReturnHandler;
        private string controllerAddress;
        public event WizardReturnEventHandler WizardReturn
        {
            add { this.wizardReturnHandler += value; }
            remove { this.wizardReturnHandler -= value; }
        }

        public BootloadWizardLauncher(string controllerAddr)
        {
            this.controllerAddress = controllerAddr;
        }

        protected override void Start()
        {
            // The data is created in Start rather than the constructor, so each time the wizard
            // starts it begins with fresh settings.
            wizardData = new BootloadWizardData(controllerAddress);
            base.Start();
            this.KeepAlive = true;
            wizardData.ControllerAddress = controllerAddress;
            ChooseBootloadAddress chooseAddressPage = new ChooseBootloadAddress(wizardData);
            chooseAddressPage.Return += new System.Windows.Navigation.ReturnEventHandler<WizardResult>(wizardPage_Return);
            this.NavigationService.Navigate(chooseAddressPage);
        }

        public void wizardPage_Return(object sender, ReturnEventArgs<WizardResult> e)
        {
            // With no subscribers the result is dropped, but the page still returns, so the
            // navigation unwinds.
            if (wizardReturnHandler != null)
            {
                wizardReturnHandler(this, new WizardReturnEventArgs(e.Result, wizardData));
            }

            this.OnReturn(null);
        }

    }
}
