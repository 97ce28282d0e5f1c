/*
 * Queries a controller for its MLC devices, shows each device's status and revision data in a tree
 * view, and routes the wizard's Back, Next, Cancel and Finish buttons. Loading the page or
 * clicking Refresh calls LoadDevices, which disables most buttons and starts a property query
 * against the controller address in the shared wizard data. The completion callback turns each
 * returned XML node into a device object, fills the tree and re-enables the buttons. When the page
 * is built as the last page, Back, Next and Cancel stay off and Finish stays on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;

using System.ServiceModel;

using System.Windows;
using System.Windows.Controls;

using M4ConfigNamespace.PlayerConfigurationReference;

namespace M4ConfigNamespace
{
	public partial class DeviceVersionPage : System.Windows.Navigation.PageFunction<WizardResult>
	{

		/// <summary>
		/// Variables
		/// </summary>
		private string mlcQuery = "//*[local-name()='MLC']";

		/// <summary>
		/// Wizard state shared with later pages; it is also the DataContext that nextButton_Click
		/// passes on.
		/// </summary>
		BootloadWizardData wizData;

		private bool lastPage;

		public DeviceVersionPage(BootloadWizardData wizardData, bool finish)
		{
			InitializeComponent();
			// Keeps this page instance in the navigation journal, so going back or forward shows
			// the already filled tree instead of a new page.
			this.KeepAlive = true;
			this.lastPage = finish;

			wizData = wizardData;
			this.DataContext = wizardData;
		}

		public DeviceVersionPage(BootloadWizardData wizardData) : this(wizardData, false) { }

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			LoadDevices();
		}

		private void RefreshDeviceListButton_Click(object sender, RoutedEventArgs e)
		{
			LoadDevices();
		}

		private void EnableButtons(
			bool backEnable,
			bool nextEnable,
			bool cancelEnable,
			bool finishEnable,
			bool refreshEnable
		)
		{
			// On the last page, lastPage overrides the arguments for Back, Next, Cancel and
			// Finish, but not for Refresh.
			this.backButton.IsEnabled = backEnable && !lastPage;
			this.nextButton.IsEnabled = nextEnable && !lastPage;
			this.cancelButton.IsEnabled = cancelEnable && !lastPage;
			this.finishButton.IsEnabled = finishEnable || lastPage;

			this.RefreshDeviceListButton.IsEnabled = refreshEnable;
		}

		private void LoadDevices()
		{
			// While the query is pending only Cancel is enabled, so Refresh cannot start a second
			// query.
			EnableButtons(false, false, true, false, false);
			CommunicationsMgr commMgr = new CommunicationsMgr();
			commMgr.QueryResourceProperties(
				wizData.ControllerAddress, mlcQuery, diag_OnQueryProperties); 
		}

		private void diag_OnQueryProperties(object sender, QueryResourcePropertiesCompletedEventArgs result)
		{
			// If there is no error but Nodes is null, neither branch runs: the labels keep their
			// old text, but the buttons are still re-enabled below.
			if (result.Error == null && result.Result.Nodes != null)
			{
				List<XmlNode> nodes = new List<XmlNode>(result.Result.Nodes);
				// Nodes that fail to parse become null entries, and FillTreeView skips them.
				List<MLCDevice> devicesInfo = nodes.ConvertAll(CreateMLCDevice);

				FillTreeView(devicesInfo);
				
				StatusLabel.Content = "Successfully retrieved device information";
			}
			else if (result.Error != null)
			{
				StatusLabel.Content = "Failed to retrieve device information";
				ErrorLabel.Text = result.Error.Message;
			}
			// Runs for every outcome; Finish stays off unless this is the last page.
			EnableButtons(true, true, true, false, true);
		}

		private void FillTreeView(List<MLCDevice> mlcList)
		{
			this.MLCsTreeItem.Items.Clear();
			// The face counter goes up each time a device with address "0" appears. For example,
			// addresses 0,1,2,0,1 give three devices on Face 1 and two on Face 2, and devices
			// listed before the first "0" are labelled Face 0.
			int number = 0;
			foreach (MLCDevice mlc in mlcList)
			{
				if (mlc == null) { continue; }
				if (mlc.Address == "0") { number += 1; }
				TreeViewItem deviceItem = new TreeViewItem();
				deviceItem.Header = "Face " + number.ToString() + " Address " + mlc.Address;

				// add CSTAT
				deviceItem.Items.Add(new TreeViewItem { Header = "CStat: " + mlc.CStat });
				// Revision details are shown only for a device with CStat "0" and a nonzero
				// hardware ID. A device built from ID "0000" has CStat "64", so it shows only its
				// CStat line.
				if (mlc.CStat == "0" && mlc.HardwareID != "0") // eliminate errors similar to the management system
				{
					deviceItem.Items.Add(new TreeViewItem { Header = "Type: " + DeviceVersionPage.GetBootloadAttribute(mlc.HardwareID) });
					deviceItem.Items.Add(new TreeViewItem { Header = "EPLD Revision: " + mlc.EPLD_Revision });
					deviceItem.Items.Add(new TreeViewItem { Header = "Micro Revision: " + mlc.Micro_Revision });
				}

				deviceItem.IsExpanded = true;
				this.MLCsTreeItem.Items.Add(deviceItem);
			}
			this.DevicesItem.IsExpanded = true;
			this.MLCsTreeItem.IsExpanded = true;
		}

		private MLCDevice CreateMLCDevice(XmlNode device)
		{
			MLCDevice toReturn;
			try 
			{
				// A missing attribute or node throws here, and the catch below turns the whole
				// device into null.
				string addr = device.Attributes.GetNamedItem("address").Value;
				string hardwareID = device.SelectSingleNode("/static/HARDWARE_ID").InnerText;
				if (hardwareID != "0000")
				{
					string epldType = device.SelectSingleNode("/static/EPLD_TYPE").InnerText;
					// Drops the first two characters and uppercases the rest, so "0x1a" becomes
					// "1A". A value shorter than two characters throws and yields null.
					string epldRev = device.SelectSingleNode("/static/EPLD_REV").InnerText.Remove(0, 2).ToUpper();
					string microType = device.SelectSingleNode("/static/UP_TYPE").InnerText;
					string microRev = device.SelectSingleNode("/static/UP_REV").InnerText.Remove(0, 2).ToUpper();

					toReturn = new MLCDevice("", addr, "0",
						hardwareID, epldType, epldRev, microType, microRev);
				}
				else
				{
					toReturn = new MLCDevice("", addr, "64");
				}
			}
			catch (Exception) 
			{
				toReturn = null;
			}
			return toReturn;
		}

        /// <summary>
        /// Returns the name of the hardware ID
        /// </summary>
        /// <param name="hwid">Hardware ID number</param>
        public static string GetBootloadAttribute(string hwid)
        {
            // An unrecognised hardware ID is returned unchanged.
            string hwidString;
            switch (hwid)
            {
                case "1301":
                    hwidString = "MLC4050";
                    break;
                case "1302":
                    hwidString = "MLC4051";
                    break;
                case "1303":
                    hwidString = "MLC4052";
                    break;
                case "1304":
                    hwidString = "MLC4053";
                    break;
                case "1305":
                    hwidString = "MLC4054";
                    break;
                default:
                    hwidString = hwid;
                    break;
           }
           return hwidString;
        }

		private void finishButton_Click(object sender, RoutedEventArgs e)
		{
			// Ends this page function and returns Finished to whoever navigated here.
			this.OnReturn(new System.Windows.Navigation.ReturnEventArgs<WizardResult>(WizardResult.Finished));
		}

		private void nextButton_Click(object sender, RoutedEventArgs e)
		{
			// Do not reinitialize the page when a going forward
			if (this.NavigationService.CanGoForward)
			{
				// Reuses the kept page that is already ahead in the journal.
				this.NavigationService.GoForward();
			}
			else
			{
				ChooseBootloadFile fileChooser = new ChooseBootloadFile((BootloadWizardData)this.DataContext);
				// Subscribes so that the file chooser's result is passed on to this page's caller.
				fileChooser.Return += new System.Windows.Navigation.ReturnEventHandler<WizardResult>(wizardPage_Return);
				this.NavigationService.Navigate(fileChooser);
			}

		}

		private void backButton_Click(object sender, RoutedEventArgs e)
		{
			// Do not reinitialize the page when a going back
			if (this.NavigationService.CanGoBack)
			{
				// With no journal entry behind this page, Back does nothing.
				this.NavigationService.GoBack();
			}
		}

		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.OnReturn(new System.Windows.Navigation.ReturnEventArgs<WizardResult>(WizardResult.Canceled));
		}

		public void wizardPage_Return(Object sender, System.Windows.Navigation.ReturnEventArgs<WizardResult> e)
		{
			// Forwards a later page's Finished or Canceled result unchanged, so the whole chain of
			// pages returns together.
			this.OnReturn(e);
		}

	}
}
