/*
 * Runs a firmware-update wizard as a navigation page function. On start it builds one
 * FirmwareWizardData for the given controller address and navigates to the file-choice page with
 * that data. When that page returns, it raises WizardReturn with the page's result and the same
 * data, then ends itself.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Schema;
using System.ServiceModel.Discovery;
using System.ServiceModel;
using System.Xml.XPath;
using System.Windows.Navigation;

namespace M4ConfigNamespace
{
    public class FirmwareWizardLauncher : PageFunction<WizardResult>
    {
        private FirmwareWizardData wizardData;

        //event handler to tell master window when wizard has finished
        private WizardReturnEventHandler wrh;
        public event WizardReturnEventHandler WizardReturn
        {
            add { wrh += value; }
            remove { wrh -= value; }
        }

        private string controllerAddress;

        public FirmwareWizardLauncher(string controllerAddr)
        {
            controllerAddress = controllerAddr;
        }

        protected override void Start()
        {
            wizardData = new FirmwareWizardData(controllerAddress);

            base.Start();
            // Keeps this instance alive in the navigation journal, so the Return handler and its
            // wizardData survive navigating away.
            this.KeepAlive = true;
            wizardData.ControllerAddress = controllerAddress;
            ChooseFirmwareFile choosefilepage = new ChooseFirmwareFile(wizardData);
            choosefilepage.Return += new ReturnEventHandler<WizardResult>(wizardPage_Return);
            NavigationService.Navigate(choosefilepage);
        }

        public void wizardPage_Return(Object sender, ReturnEventArgs<WizardResult> e)
        {
            if (wrh != null) wrh(this, new WizardReturnEventArgs(e.Result, wizardData));
            // Subscribers are notified first; OnReturn(null) then completes this page function
            // with no result of its own.
            this.OnReturn(null);
        }

    }
}
