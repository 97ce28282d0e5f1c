/*
 * Runs the main window that reads, edits and writes the configuration of a remote controller, and
 * keeps local preferences in settings.xml. At start-up it copies any missing data files out of the
 * assembly's embedded resources, applies settings.xml, and creates the CommunicationsMgr that
 * every controller request goes through. Fetching a configuration is a chain of callbacks: the
 * document callback parks the result in xeConfig and asks for the schema, and the schema callback
 * builds xrSettings, loads configDoc and builds the RecordEditor tree. Sending may first build a
 * translation table on a BackgroundWorker and upload it, and only then send configDoc. The static
 * fields carry state between these callbacks; isModified guards against losing edits, and
 * workerIsBusy blocks closing while work is in flight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml;
using Microsoft.ServiceModel.Samples;
using MagicTT;
using M4ConfigNamespace.PlayerConfigurationReference;
using System.Xml.Schema;
using System.ServiceModel;
using System.ComponentModel.Design;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for M4ConfigWindow.xaml
    /// </summary>
    public partial class M4ConfigWindow : Window
    {
        /// <summary>
        /// The window instance, stored statically so the static callbacks and
        /// PopulateRecentAddresses can reach its controls. It is set in the constructor.
        /// </summary>
        static M4ConfigWindow thisWin;
        /// <summary>
        /// Created in Initialize only after ApplySettings has pushed the default credentials and
        /// ports into CommunicationsMgr's static setters.
        /// </summary>
        static CommunicationsMgr commMgr;
        /// <summary>
        /// Set through SetModified and cleared after a successful send or when the user agrees to
        /// drop the edits. The close, exit, address-change, auto-detect and get-config paths check
        /// it before they discard the editor.
        /// </summary>
        bool isModified;
        /// <summary>
        /// When true, a Normal send first builds and uploads a translation table. A fresh download
        /// clears it, and so does a successful table upload.
        /// </summary>
        bool needsTTUpdate;
        /// <summary>
        /// True while a table build, a table upload or a configuration send is running.
        /// Main_Closing refuses to close the window while it is set.
        /// </summary>
        bool workerIsBusy;
        BackgroundWorker bwTTCreator;
        /// <summary>
        /// Read from AutoDetect/UseDHCP, replaced by the auto-detect dialog's choice, and written
        /// back to settings.xml in MainClose.
        /// </summary>
        static bool useDHCPName = true;
        /// <summary>
        /// Time limit in milliseconds passed to the auto-detect dialog. It stays 3000 unless
        /// settings.xml gives a valid integer.
        /// </summary>
        static int autoDetectTimeout = 3000;
        /// <summary>
        /// Display name of the test pattern most recently started from the button or the menu.
        /// </summary>
        static string latestTestPattern = "";

        /// <summary>
        /// This is the parent document that holds both the document for the Sign Resources and the Console Settings
        /// </summary>
        static XmlDocument configDoc;

        /// <summary>
        /// Holds the last status document downloaded from the controller; each status download
        /// replaces it. ShowFirmwareWindow reads its root element.
        /// </summary>
        static XmlDocument statusDoc;
        /// <summary>
        /// Loaded from settings.xml in ApplySettings. Missing AutoDetect parts are added to it in
        /// memory, and MainClose saves the whole document back.
        /// </summary>
        static XmlDocument settingsDoc;
        static XmlElement settingsRootElem;
        /// <summary>
        /// The RecentAddresses element. Its Address children each carry a Value attribute, and the
        /// most recent address comes first.
        /// </summary>
        static XmlElement recentAddresses;
        /// <summary>
        /// Cap on the number of entries in the recent-address list. A MaxSaved attribute can
        /// override it, but only when that attribute comes first on the element.
        /// </summary>
        static int maxSavedAddresses = 10;
        static XmlElement testPatterns;
        /// <summary>
        /// The UseDHCP element. MainClose overwrites its text with True or False from useDHCPName
        /// before saving.
        /// </summary>
        static XmlElement useDHCPElem;
        /// <summary>
        /// Tells the schema callback what to do with a downloaded status. FirmwareMode makes it
        /// open the firmware window.
        /// </summary>
        public static StatusFileModes statFileMode;
        
        public M4ConfigWindow()
        {
            // thisWin is assigned first because the settings loading reaches addressBox through
            // this static field.
            thisWin = this;
            InitializeComponent();
            statusBar.SetLabel("", StatusType.Normal);
            // Starts as an empty document until a status file is downloaded.
            statusDoc = new XmlDocument();
        }

        /// <summary>
        /// When called with true, the next Normal send rebuilds the translation table and uploads
        /// it before sending the configuration.
        /// </summary>
        public void TranslationTableNeedsUpdate(bool update)
        {
            needsTTUpdate = update;
        }

        public void SetModified(bool modified)
        {
            isModified = modified;
        }

        /// <summary>
        /// Rebuilds the editor from configDoc: it replaces whatever PropertyList held with one root
        /// RecordEditor, then scrolls that editor to newElement. The download path passes null.
        /// Schema problems found during validation go to ValidationCallback, which only sets the
        /// status label; any exception thrown here is caught and shown on the status bar.
        /// </summary>
        public void Update(XmlElement newElement)
        {
            // Validate the document
            // this is required, even though the LoadXml also validates it, so that we
            // know that the XML elements were read in in the correct order
            try
            {
                configDoc.Validate(new ValidationEventHandler(ValidationCallback), configDoc.DocumentElement);
                // The root editor gets the document element and this window. Its child editors
                // build from there.
                RecordEditor newEditor = new RecordEditor(configDoc.DocumentElement, this);
                // create the parent record editor
                XmlElement currentElement = (XmlElement)configDoc.DocumentElement.ChildNodes[0];
                // These settings hide the root editor's expander and delete button and set its
                // spacer to 23, so the root can be neither collapsed nor removed.
                newEditor.ListExpander.Visibility = Visibility.Collapsed;

                // All editors share the single annotation panel that shows property names and
                // descriptions.
                newEditor.SetAnnotBox(PropertyAnnotation);

                // Clearing first keeps exactly one root editor. Elsewhere,
                // PropertyList.Children.Count > 0 is used to mean that a configuration is loaded.
                PropertyList.Children.Clear();
                newEditor.MainWindow = this;
                PropertyList.Children.Add(newEditor);

                newEditor.ScrollItemIntoView(newElement);
                newEditor.HeaderSpacer.Width = 23;
                newEditor.DeletePropertyButton.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // A maximum of 1 with a value of 0 empties the progress bar after the failure.
                statusBar.SetLabel("Couldn't load Configuration", StatusType.Error, ex.Message);
                statusBar.SetProgressBarMax(1);
                statusBar.SetProgressBarValue(0);
            }
        }

        /// <summary>
        /// Loads settings.xml from the app data path; CreateMissingAppDataFiles must run first so
        /// the file exists, and a missing or malformed file throws out of this method. It fills the
        /// test-pattern and recent-address lists, passes Defaults (user, password, ports) to
        /// CommunicationsMgr, and reads AutoDetect, adding any missing AutoDetect parts with
        /// default values in memory.
        /// </summary>
        private void ApplySettings()
        {
            settingsDoc = new XmlDocument();
            string file = M4Constants.GetAppDataPath() + "settings.xml";
            using (XmlReader reader = XmlReader.Create(file))
            {
                settingsDoc.Load(reader);
            }
            settingsRootElem = settingsDoc.DocumentElement;


            // Find the Test Patterns element
            foreach (XmlElement elem in settingsRootElem)
            {
                if (elem.Name == "TestPatterns")
                {
                    testPatterns = elem;
                    PopulateTestPatterns(elem);
                }
                else if (elem.Name == "RecentAddresses")
                {
                    recentAddresses = elem;
                    PopulateRecentAddresses();
                }
            }

            // Find the defaults and set up the communications manager
            XmlElement defaults = (XmlElement)settingsRootElem.SelectSingleNode("Defaults");
            // When Defaults is absent, CommunicationsMgr keeps whatever defaults it already had.
            if (defaults != null)
            {
                XmlElement userpass = (XmlElement)defaults.SelectSingleNode("UserPass");
                if (userpass != null)
                {
                    XmlElement user = (XmlElement)userpass.SelectSingleNode("Username");
                    XmlElement pass = (XmlElement)userpass.SelectSingleNode("Password");
                    if (user != null)
                    {
                        CommunicationsMgr.SetDefaultUser(user.InnerText);
                    }
                    if (pass != null)
                    {
                        CommunicationsMgr.SetDefaultPass(pass.InnerText);
                    }
                }

                SetDefaultPorts(defaults);
            }
            // Find the AutoDetect settings
            XmlElement autodetect = (XmlElement)settingsRootElem.SelectSingleNode("AutoDetect");
            if (autodetect != null)
            {
                XmlElement autodetectTimeout = (XmlElement)autodetect.SelectSingleNode("Timeout");
                if (autodetectTimeout != null)
                {
                    try
                    {
                        // A value that is not numeric or does not fit an Int32 lands in the catch
                        // block.
                        autoDetectTimeout = Convert.ToInt32(autodetectTimeout.InnerText);
                    }
                    catch
                    {
                        // Only the in-memory value falls back to 3000. The file text stays as it
                        // was, so the same message appears on every start until the file is
                        // edited.
                        MessageBox.Show("Invalid Auto Detect value in " + M4Constants.GetAppDataPath() + "settings.xml" + "\n\nThe Auto Detect Timeout will be set to 3000 milliseconds.");
                        autoDetectTimeout = 3000;
                    }
                }
                else
                {
                    // A missing Timeout is added with 3000, which matches the field's initial
                    // value, so the saved file gains an explicit entry.
                    autodetectTimeout = settingsDoc.CreateElement("Timeout");
                    autodetectTimeout.InnerText = "3000";
                    autodetect.AppendChild(autodetectTimeout);
                }
                
                useDHCPElem = (XmlElement)autodetect.SelectSingleNode("UseDHCP");
                if (useDHCPElem != null)
                {
                    // Only the text FALSE, in any letter case, turns DHCP names off. For example,
                    // "false" disables them, while "0" or "no" leave them on.
                    if (useDHCPElem.InnerText.ToUpper() == "FALSE")
                    {
                        useDHCPName = false;
                    }
                }
                else
                {
                    useDHCPElem = settingsDoc.CreateElement("UseDHCP");
                    useDHCPElem.InnerText = "True";
                    autodetect.AppendChild(useDHCPElem);
                }
            }
            else
            {
                // When AutoDetect is missing, it is built with Timeout 3000 and UseDHCP True and
                // appended to the root, so the next save writes it out.
                autodetect = settingsDoc.CreateElement("AutoDetect");
                XmlElement autodetectTimeout = settingsDoc.CreateElement("Timeout");
                autodetectTimeout.InnerText = "3000";
                autodetect.AppendChild(autodetectTimeout);
                useDHCPElem = settingsDoc.CreateElement("UseDHCP");
                useDHCPElem.InnerText = "True";
                autodetect.AppendChild(useDHCPElem);
                settingsDoc.DocumentElement.AppendChild(autodetect);
            }

            if (TestPatternComboBox.Items.Count > 0)
            {
                // The first pattern is preselected so the Start button always has an item to read.
                TestPatternComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Matches each child of Defaults/Ports by element name and passes its integer value to the
        /// matching CommunicationsMgr setter. Unknown names are ignored. Text that is not numeric
        /// throws FormatException, and nothing in this path catches it.
        /// </summary>
        private void SetDefaultPorts(XmlElement defaultsElement)
        {
            XmlElement ports = (XmlElement)defaultsElement.SelectSingleNode("Ports");
            if (ports != null)
            {
                foreach (XmlElement port in ports.ChildNodes)
                {
                    switch (port.Name)
                    {
                        case "ConfigPort":
                            CommunicationsMgr.SetDefaultConfigPort(Convert.ToInt32(port.InnerText));
                            break;
                        case "StatePort":
                            CommunicationsMgr.SetDefaultStatusPort(Convert.ToInt32(port.InnerText));
                            break;
                        case "PlayerPort":
                            CommunicationsMgr.SetDefaultPlayerPort(Convert.ToInt32(port.InnerText));
                            break;
                        case "SecurityPort":
                            CommunicationsMgr.SetDefaultSecurityPort(Convert.ToInt32(port.InnerText));
                            break;
                        case "FtpPort":
                            CommunicationsMgr.SetDefaultFtpPort(Convert.ToInt32(port.InnerText));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each Pattern element with both Name and Value set becomes a combo-box item and a menu
        /// item. Name is the visible text and Value goes in Tag, which is later sent to the
        /// controller as the pattern type. Patterns missing either attribute are skipped. Items are
        /// appended, not replaced.
        /// </summary>
        private void PopulateTestPatterns(XmlElement mainElem)
        {
            foreach (XmlElement elem in mainElem)
            {
                if (elem.Name == "Pattern")
                {
                    string name = "";
                    string value = "";
                    foreach (XmlAttribute attr in elem.Attributes)
                    {
                        if (attr.Name == "Name")
                            name = attr.Value;
                        if (attr.Name == "Value")
                            value = attr.Value;
                    }
                    // For example, Name="Red" with no Value attribute leaves value empty, so no
                    // item is created.
                    if (name != "" && value != "") // both attributes are non-empty
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Content = name;
                        item.Tag = value;
                        TestPatternComboBox.Items.Add(item);
                        MenuItem newItem = new MenuItem();
                        newItem.Header = name;
                        newItem.Tag = value;
                        newItem.Click += new RoutedEventHandler(StartTestPatternMenuItemClicked);
                        StartTestPatternMenuItem.Items.Add(newItem);
                    }
                }
            }
        }

        private static void PopulateRecentAddresses()
        {
            // A MaxSaved value that is not an integer is ignored silently, and the previous cap
            // stays.
            if (recentAddresses.HasAttributes && recentAddresses.Attributes[0].Name == "MaxSaved")
            {
                try
                {
                    maxSavedAddresses = Convert.ToInt32(recentAddresses.Attributes[0].Value);
                }
                catch
                {

                }
            }

            // The box is rebuilt from the XML each time, so its order always mirrors the saved
            // list, newest first.
            thisWin.addressBox.Items.Clear();
            foreach(XmlElement elem in recentAddresses)
            {
                if (elem.Name == "Address")
                {
                    foreach (XmlAttribute attr in elem.Attributes)
                    {
                        if (attr.Name == "Value")
                        {
                            thisWin.addressBox.Items.Add(attr.Value);
                        }
                    }
                }
            }
            if (thisWin.addressBox.Items.Count > 0)
            {
                // Selects the most recent address, which is the first entry.
                thisWin.addressBox.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Copies the manifest resource whose name matches resourceName exactly to path,
        /// overwriting any existing file. It first creates the common application-data folder and
        /// the app data path if they are missing. When no resource has that name, nothing is
        /// written and no error is raised.
        /// </summary>
        private void SaveEmbeddedAppDataToDisk(string path, string resourceName)
        {
            Stream appDataFileStream = null;
            Assembly thisExe = System.Windows.Application.ResourceAssembly;
            string[] resources = thisExe.GetManifestResourceNames();
            foreach (string resource in resources)
            {
                if (resource == resourceName)
                {
                    appDataFileStream = thisExe.GetManifestResourceStream(resource);
                    // create the directory if doesn't exist
                    if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Privifen"))
                    {
                        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Privifen");
                    }
                    // create the directory if doesn't exist
                    if (!Directory.Exists(M4Constants.GetAppDataPath()))
                    {
                        Directory.CreateDirectory(M4Constants.GetAppDataPath());
                    }
                    // FileMode.Create truncates an existing file before the bytes are written.
                    FileStream settingsFileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                    byte[] data = new byte[appDataFileStream.Length];
                    appDataFileStream.Read(data, 0, (int)appDataFileStream.Length);
                    settingsFileStream.Write(data, 0, data.Length);
                    appDataFileStream.Close();
                    settingsFileStream.Close();
                }
            }
        }

        private void Main_Initialized(object sender, EventArgs e)
        {
            // Settings and the communications manager are ready before the table worker is wired
            // up, so no send can start with missing defaults.
            Initialize();
            InitBwTTCreator();
        }

        private void Initialize()
        {
            PropertyAnnotation.PropertyName.Content = "";
            PropertyAnnotation.PropertyDescription.Text = "";
            // Must come before ApplySettings, which loads settings.xml and fails if the file is
            // absent.
            CreateMissingAppDataFiles();
            ApplySettings();
            commMgr = new CommunicationsMgr(statusBar);
        }

        /// <summary>
        /// Writes out only the data files that do not exist yet, so edited copies are kept.
        /// settings.xml goes to the app data path. The other three are relative names resolved
        /// against the current directory, which is why dialogs elsewhere save and restore
        /// Environment.CurrentDirectory.
        /// </summary>
        private void CreateMissingAppDataFiles()
        {
            string path = M4Constants.GetAppDataPath() + "settings.xml";

            // Create the files
            if (!File.Exists(path))
            {
                SaveEmbeddedAppDataToDisk(path, "M4ConfigNamespace.AppDataFiles.settings.xml");
            }
            if (!File.Exists("SIGN_RESOURCES.XML"))
            {
                SaveEmbeddedAppDataToDisk("SIGN_RESOURCES.XML", "M4ConfigNamespace.AppDataFiles.SIGN_RESOURCES.XML");
            }
            if (!File.Exists("expander.xslt"))
            {
                SaveEmbeddedAppDataToDisk("expander.xslt", "M4ConfigNamespace.AppDataFiles.SuperXmlExpander.xslt");
            }

            if (!File.Exists("inheritor.xslt"))
            {
                SaveEmbeddedAppDataToDisk("inheritor.xslt", "M4ConfigNamespace.AppDataFiles.SuperXmlInheritor.xslt");
            }
        }

        /// <summary>
        /// Closing is refused without any prompt while background work is running. With unsaved
        /// edits, the user is asked first. Whenever the close goes ahead, MainClose saves
        /// settings.xml.
        /// </summary>
        private void Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
            if (workerIsBusy)
            {
                e.Cancel = true;
                return;
            }
            if (isModified)
            {
                MessageBoxResult messageBoxResult = MessageBox.Show("Changes have not been sent to the controller.\nAre you sure you want to close M4Config?", "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == messageBoxResult)
                {
                    isModified = false;
                    MainClose();
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                MainClose();
            }
        }

        /// <summary>
        /// Syncs the UseDHCP text with useDHCPName, then saves the whole settings document,
        /// including the recent-address list and any AutoDetect defaults added at start-up. Any
        /// exception only shows a message and does not stop the window from closing.
        /// </summary>
        private void MainClose()
        {
            try
            {
                if (useDHCPName)
                {
                    useDHCPElem.InnerText = "True";
                }
                else
                {
                    useDHCPElem.InnerText = "False";
                }
                settingsDoc.Save(M4Constants.GetAppDataPath() + "settings.xml");
            }
            catch
            {
                MessageBox.Show("Couldn't save 'settings.xml' file.", "Error Saving", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private XmlElement GetConfigElement()
        {
            return configDoc.DocumentElement;
        }

        /// <summary>
        /// currentComboItem is the last accepted address index. hasChanged marks a programmatic
        /// revert so that the resulting SelectionChanged does not prompt again.
        /// </summary>
        int currentComboItem = 0;
        bool hasChanged = false;
        /// <summary>
        /// Example: the user is at index 2 with unsaved edits and picks 0, so a prompt appears. On
        /// No, hasChanged becomes true and SelectedIndex is set back to 2. That raises this handler
        /// again, which takes the else branch, records 2 and clears hasChanged. On Yes, 0 becomes
        /// current and the edits are considered discarded.
        /// </summary>
        private void addressBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox addressBoxControl = (ComboBox)sender;
            if(isModified && !hasChanged)
            {
                string message = "Changes have not been sent to the controller,\nare you sure you want to change address?";

                // A change that adds no item, such as the box being cleared and refilled, passes
                // without a prompt.
                if (e.AddedItems.Count == 0)
                    return;

                MessageBoxResult dialogResult = MessageBox.Show(message, "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == dialogResult)
                {
                    currentComboItem = addressBox.SelectedIndex;
                    isModified = false;
                }
                else
                {
                    hasChanged = true;
                    addressBox.SelectedIndex = currentComboItem;
                    addressBox.Text = (string)addressBox.Items[addressBox.SelectedIndex];
                    addressBox.UpdateLayout();
                    e.Handled = true;
                }
            }
            else
            {
                currentComboItem = addressBox.SelectedIndex;
                hasChanged = false;
            }
        }

        /// <summary>
        /// While edits are unsent, every key pressed in the address box triggers the prompt.
        /// Answering No swallows the key. Enter starts a fetch, either right away or after a Yes.
        /// Key.Enter and Key.Return are the same value.
        /// </summary>
        private void addressBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (isModified)
            {
                MessageBoxResult dialogResult = MessageBox.Show("Changes have not been sent to the controller,\nare you sure you want to change address?", "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == dialogResult)
                {
                    isModified = false;
                    if (e.Key == Key.Enter || e.Key == Key.Return)
                    {
                        OnGetConfig(null, null);
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                OnGetConfig(null, null);
            }
           
        }

        private void addressBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The right-button release is marked handled so it goes no further along its route.
            e.Handled = true;
        }

        private void UpdateFirmwareButton_Click(object sender, RoutedEventArgs e)
        {
            UpdateFirmware();
        }

        /// <summary>
        /// Runs the firmware wizard modally against the address in the box. Afterwards it restores
        /// the current directory and reports the wizard's result on the status bar. Any other
        /// result leaves the status bar as it was.
        /// </summary>
        private void UpdateFirmware()
        {
            string target = addressBox.Text;
            string curDirectory = Environment.CurrentDirectory;
            WizardDialogBox wd = new WizardDialogBox(target);
            wd.ShowDialog();
            WizardResult result = wd.WizardResult;

            // Restoring the directory keeps relative file names such as SIGN_RESOURCES.XML
            // resolving to the same folder.
            Environment.CurrentDirectory = curDirectory;
            switch (result)
            {
                case WizardResult.Finished:
                    thisWin.statusBar.SetProgressBarMax(1);
                    thisWin.statusBar.SetProgressBarValue(1);
                    thisWin.statusBar.SetLabel("Update Firmware Completed", StatusType.Success);
                    break;
                case WizardResult.Canceled:
                    statusBar.SetProgressBarValue(0);
                    thisWin.statusBar.SetLabel("Update Firmware Cancelled", StatusType.Normal);
                    break;
                case WizardResult.Error:
                    statusBar.SetProgressBarValue(0);
                    thisWin.statusBar.SetLabel("Update Firmware Failed", StatusType.Error);
                    break;
            }
        }

        /// <summary>
        /// Same flow as UpdateFirmware, but with the bootload wizard and its own status texts.
        /// </summary>
        private void BootloadMlcs()
        {
            string target = addressBox.Text;
            string curDirectory = Environment.CurrentDirectory;
            BootloadWizardDialogBox wd = new BootloadWizardDialogBox(target);
        
            wd.ShowDialog();
            WizardResult result = wd.WizardResult;

            Environment.CurrentDirectory = curDirectory;
            switch (result)
            {
                case WizardResult.Finished:
                    thisWin.statusBar.SetProgressBarMax(1);
                    thisWin.statusBar.SetProgressBarValue(1);
                    thisWin.statusBar.SetLabel("Bootload Completed", StatusType.Success);
                    break;
                case WizardResult.Canceled:
                    statusBar.SetProgressBarValue(0);
                    thisWin.statusBar.SetLabel("Bootload Cancelled", StatusType.Normal);
                    break;
                case WizardResult.Error:
                    statusBar.SetProgressBarValue(0);
                    thisWin.statusBar.SetLabel("Bootload Failed", StatusType.Error);
                    break;
            }
        }

        /// <summary>
        /// Keeps the recent list most-recent-first. An address that matches an existing entry,
        /// ignoring case, only moves to the front. A new address goes to the front, and the last
        /// child is removed first when the cap is reached. Example: with a cap of 10 and 10
        /// entries, a new address drops the last one and the list stays at 10.
        /// </summary>
        private static void AddAddressToRecentList(string address)
        {
            int count = 0;
            foreach (XmlElement elem in recentAddresses)
            {
                if (elem.Name == "Address")
                {
                    // Only the first attribute of each entry is compared, so it must be Value.
                    if (elem.HasAttributes && elem.Attributes[0].Name == "Value" && elem.Attributes[0].Value.ToUpper() == address.ToUpper())
                    {
                        // exists already, move it to the top
                        recentAddresses.RemoveChild(elem);
                        recentAddresses.InsertBefore(elem, recentAddresses.FirstChild);
                        PopulateRecentAddresses();
                        // Returning at once avoids continuing to enumerate the children that were
                        // just rearranged.
                        return;
                    }
                }
                // Every child element is counted, whether or not it is an Address.
                count++;
            }

            // Must be a new address
            if (count >= maxSavedAddresses)
            {
                // too many, remove one before adding
                recentAddresses.RemoveChild(recentAddresses.LastChild);
            }

            XmlElement newElem = settingsDoc.CreateElement("Address");
            // Append returns the attribute it added, so its value can be set directly.
            XmlAttribute newAttr = (XmlAttribute)newElem.Attributes.Append(settingsDoc.CreateAttribute("Value"));
            newAttr.Value = address;
            recentAddresses.InsertBefore(newElem, recentAddresses.FirstChild);
            PopulateRecentAddresses();
        }

        /// <summary>
        /// Builds schema-validating reader settings from a local schema file registered under its
        /// namespace. Compile throws if that file is missing or invalid.
        /// </summary>
        private XmlReaderSettings CreateXmlReaderSettings()
        {
            XmlReaderSettings xrSettings = new XmlReaderSettings();
            xrSettings.Schemas.Add("http://standards.privifen.com/Venus_1500/PlayerConfiguration_1_0.xsd", "PlayerConfiguration_1_0.xsd");
            xrSettings.ValidationType = ValidationType.Schema;
            xrSettings.ConformanceLevel = ConformanceLevel.Document;
            xrSettings.Schemas.Compile();

            return xrSettings;
        }

        /// <summary>
        /// Any schema warning or error only sets the status label. Where a handler is supplied, as
        /// in Validate and XmlSchema.Read here, problems come here instead of being thrown, and
        /// processing continues.
        /// </summary>
        static private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            thisWin.statusBar.SetLabel("Couldn't validate Configuration", StatusType.Error, "Couldn't Validate the Configuration against the schema");
        }

        /// <summary>
        /// Both branches start the same asynchronous chain: GetConfigurationDocument, then
        /// client_GetResourcePropertyDocumentCompleted, then the schema request, then
        /// client_GetResourcePropertySchemaCompleted, which loads configDoc and enables sending.
        /// The first branch runs only after the user agrees to drop unsent edits.
        /// </summary>
        private void OnGetConfig(object sender, ExecutedRoutedEventArgs args)
        {
            
            if (isModified)
            {
                string message = "Changes have not been sent to the controller,\nare you sure you want to change address?";
                MessageBoxResult dialogResult = MessageBox.Show(message, "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == dialogResult)
                {
                    hasChanged = false;
                    isModified = false;

                    // Four progress steps are set aside for the fetch chain.
                    statusBar.SetProgressBarMax(4);
                    statusBar.SetProgressBarValue(0);
                    statusBar.SetLabel("Getting Configuration", StatusType.Normal);
                    this.UpdateLayout();
                    PropertyList.Children.Clear();
                    EnableSetConfig(false);
                    commMgr.GetConfigurationDocument(addressBox.Text, client_GetResourcePropertyDocumentCompleted);
                    // A freshly fetched configuration starts with no table rebuild pending.
                    needsTTUpdate = false;
                    // This reflects whatever PropertyList holds at this moment; the schema
                    // callback enables sending once the editor is built.
                    EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
                }
                else
                {
                    // On No, the previous address is put back, just as in
                    // addressBox_SelectionChanged.
                    hasChanged = true;
                    addressBox.SelectedIndex = currentComboItem;
                    addressBox.Text = (string)addressBox.Items[addressBox.SelectedIndex];
                    addressBox.UpdateLayout();
                }
            }
            else
            {
                hasChanged = false;
                statusBar.SetProgressBarMax(4);
                statusBar.SetProgressBarValue(0);
                statusBar.SetLabel("Getting Configuration", StatusType.Normal);
                this.UpdateLayout();
                PropertyList.Children.Clear();
                EnableSetConfig(false);
                commMgr.GetConfigurationDocument(addressBox.Text, client_GetResourcePropertyDocumentCompleted);
                needsTTUpdate = false;
                EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
            }
        }

        /// <summary>
        /// Sending does nothing until a configuration editor exists.
        /// </summary>
        private void OnSetConfig(object sender, ExecutedRoutedEventArgs args)
        {
            if (thisWin.PropertyList.Children.Count > 0)
            {
                SetConfig(SendConfigOptions.Normal);
            }
        }

        /// <summary>
        /// Normal sends a table only when needsTTUpdate is set. ResendTT always builds and uploads
        /// one. ManualTT uploads a .hex file the user chooses.
        /// </summary>
        private enum SendConfigOptions
        {
            Normal,
            ResendTT,
            ManualTT
        }

        /// <summary>
        /// Decides whether a translation table must go first. Cancelled or failed paths re-enable
        /// sending and report. writeConfig sends the configuration right away. Otherwise an
        /// asynchronous step is running and continues the chain itself: a background build leads to
        /// bwTTCreator_RunWorkerCompleted, then SendFile, then ftp_UploadTTCompleted, then
        /// SetConfig(). A manual upload goes straight to ftp_UploadTTCompleted.
        /// </summary>
        private void SetConfig(SendConfigOptions option)
        {
            EnableSetConfig(false);
            statusBar.SetLabel("", StatusType.Normal);
            statusBar.SetProgressBarValue(0);
            bool cancelled = false;
            bool failed = false;
            bool writeConfig = false;
            if (option == SendConfigOptions.ManualTT)
            {
                string curDir = Environment.CurrentDirectory;
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

                ofd.Title = "Select a custom translation table to upload";
                ofd.Filter = "Translation Table Files (*.hex)|*.hex";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = ofd.FileName;

                    byte[] data = File.ReadAllBytes(fileName);
                    // We now need to update the configuration element to point to the new translation table filename
                    SetXmlValue("TranslationTable", (@"/home/Dak/" + Path.GetFileName(fileName)));

                    statusBar.SetLabel("Sending Translation Table...", StatusType.Normal);
                    // The old flag is kept so that failing to start the upload restores it. A
                    // successful upload clears it in ftp_UploadTTCompleted.
                    bool orgNeedsTTUpdate = needsTTUpdate;
                    needsTTUpdate = true;

                    // Send the Translation table to the controller

                    workerIsBusy = true;
                    // SendFile returns false when the transfer could not be started. In that case
                    // no callback will clear workerIsBusy, so it is cleared here.
                    failed = !commMgr.SendFile(data, addressBox.Text, @"/home/Dak/" + Path.GetFileName(fileName), true, thisWin.ftp_UploadTTCompleted, false);
                    if (failed)
                    {
                        workerIsBusy = false;
                        needsTTUpdate = orgNeedsTTUpdate;
                    }
                }
                else
                    cancelled = true;

                // The file dialog may change the current directory, so it is put back.
                Environment.CurrentDirectory = curDir;
            }
            else if (needsTTUpdate || option == SendConfigOptions.ResendTT) // The Translation Table Hasn't been sent to controller before (or has changed)
            {
                bool orgNeedsTTUpdate = needsTTUpdate;
                // The flag stays raised while the attempt runs and is restored below if the
                // attempt fails or is cancelled.
                needsTTUpdate = true;
                // Ensure we can create a TT
                XmlDocument resourceDoc = new XmlDocument();
                // With no resolver, no external resources are fetched while the resource file
                // loads.
                resourceDoc.XmlResolver = null;
                resourceDoc.Load("SIGN_RESOURCES.XML");
                string targetMod = GetModType(resourceDoc);
                if (targetMod == string.Empty) // This means we couldn't find the module type, so we should prompt for module type
                {
                    string curDir = Environment.CurrentDirectory;
                    CustomTTDialog custDiag = new CustomTTDialog(thisWin);

                    // ManualTT uploads the chosen file, as in the ManualTT option. SkipTT sends
                    // the configuration without a table and drops the pending flag. Anything else
                    // counts as cancelled.
                    custDiag.ShowDialog();
                    Environment.CurrentDirectory = curDir;
                    if (custDiag.DialogResult == CustomTTResult.ManualTT)
                    {
                        byte[] data = File.ReadAllBytes(custDiag.CustomTTPath);
                        // We now need to update the configuration element to point to the new translation table filename
                        SetXmlValue("TranslationTable", (@"/home/Dak/" + Path.GetFileName(custDiag.CustomTTPath)));

                        // Send the Translation table to the controller

                        workerIsBusy = true;
                        failed = !commMgr.SendFile(data, addressBox.Text,  (@"/home/Dak/" + Path.GetFileName(custDiag.CustomTTPath)), true, thisWin.ftp_UploadTTCompleted, false);
                        if (failed)
                        {
                            workerIsBusy = false;
                        }
                    }
                    else if (custDiag.DialogResult == CustomTTResult.SkipTT)
                    {
                        needsTTUpdate = false;
                        writeConfig = true;
                    }
                    else // must be cancelled
                    {
                        cancelled = true;
                    }

                }
                else // required information is available, so create a translation table
                {
                    // Seven progress steps cover the table build, the upload and the configuration
                    // send.
                    statusBar.SetProgressBarMax(7);
                    statusBar.SetLabel("Creating Translation Table...", StatusType.Normal);
                    // Returns true as soon as the worker has started. False means the dimension
                    // checks failed or their values could not be read.
                    failed = !CreateTranslationTable();
                }

                if (failed || cancelled)
                {
                    needsTTUpdate = orgNeedsTTUpdate;
                }
            }
            else // doesn't need a translation table
            {
                writeConfig = true;
            }
            // When none of these three flags is set, an asynchronous step owns the rest of the
            // chain, and the send controls stay disabled until its callback runs.
            if (cancelled)
            {
                EnableSetConfig(true);
                statusBar.SetProgressBarValue(0);
                statusBar.SetLabel("Sending Configuration Cancelled", StatusType.Normal);
            }
            else if (failed)
            {
                EnableSetConfig(true);
                statusBar.SetProgressBarValue(0);
                statusBar.SetLabel("Sending Configuration Failed", StatusType.Error);
            }
            else if (writeConfig)
            {
                SetConfig();
            }
        }

        /// <summary>
        /// Final step of every send: sends the whole configDoc to the controller in the address
        /// box. The result arrives in client_PutResourcePropertyDocumentCompleted. If the request
        /// cannot be started, busy is cleared and sending is re-enabled here.
        /// </summary>
        private void SetConfig()
        {
            statusBar.IncrementProgressBar();
            thisWin.statusBar.SetLabel("Sending Configuration...", StatusType.Normal);
            XmlElement configElement = GetConfigElement();
            if (configElement != null)
            {
                statusBar.IncrementProgressBar();
                statusBar.SetLabel("Sending Configuration...", StatusType.Normal);
                workerIsBusy = true;
                // A false return means the request never started, so its completion callback will
                // not run.
                if (!commMgr.SetConfig(addressBox.Text, configDoc, client_PutResourcePropertyDocumentCompleted))
                {
                    workerIsBusy = false;
                    EnableSetConfig(true);
                    statusBar.SetProgressBarValue(0);
                    statusBar.SetLabel("Sending Configuration Failed", StatusType.Error, "Error initiating send request");
                }
            }
            else
            {
                EnableSetConfig(true);
                statusBar.SetProgressBarValue(0);
                statusBar.SetLabel("Sending Configuration Failed", StatusType.Error, "Config element is null");
            }
        }

        private void OnAbout(object sender, ExecutedRoutedEventArgs args)
        {
            AboutBox dlg = new AboutBox();
            dlg.ShowDialog();
        }

        private void OnAutoDetect(object sender, ExecutedRoutedEventArgs args)
        {
            AutoDetect();
        }

        private void OnSetTime(object sender, ExecutedRoutedEventArgs args)
        {
            // The outcome is reported by client_SetResourcePropertiesCompleted.
            commMgr.SetTimeDate(addressBox.Text, client_SetResourcePropertiesCompleted);
        }

        /// <summary>
        /// Asks the same question as Main_Closing when edits are unsent, and answering No keeps the
        /// application running. After a Yes, settings are saved before shutdown.
        /// </summary>
        private void OnExit(object sender, ExecutedRoutedEventArgs args)
        {
            if (isModified)
            {
                MessageBoxResult messageBoxResult = MessageBox.Show("Changes have not been sent to the controller.\nAre you sure you want to close M4Config?", "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == messageBoxResult)
                {
                    isModified = false;
                    MainClose();
                }
                else
                {
                    return;
                }
            }
            System.Windows.Application.Current.Shutdown() ;
        }

        private void OnReset(object sender, ExecutedRoutedEventArgs args )
        {
            // The outcome is reported by client_ResetPlayerCompleted.
            commMgr.ResetController(addressBox.Text, client_ResetPlayerCompleted);
        }

        /// <summary>
        /// Chain: GetStatusFile, then client_GetStatusResourcePropertyDocumentCompleted, which
        /// loads the status and asks for the schema, then the schema callback, which sees
        /// FirmwareMode and opens the firmware window. The five progress steps are spread across
        /// these callbacks.
        /// </summary>
        private void OnFirmwareVersions(object sender, ExecutedRoutedEventArgs args)
        {
            statFileMode = StatusFileModes.FirmwareMode;
            thisWin.statusBar.SetProgressBarMax(5);
            thisWin.statusBar.SetProgressBarValue(0);
            thisWin.statusBar.SetLabel("Getting Installed Firmware", StatusType.Normal);
            statusBar.UpdateLayout();
            thisWin.statusBar.IncrementProgressBar();
            thisWin.statusBar.SetLabel("Getting status file", StatusType.Normal);
            commMgr.GetStatusFile(addressBox.Text, client_GetStatusResourcePropertyDocumentCompleted);
            thisWin.statusBar.IncrementProgressBar();
        }

        private void UpdateFirmwareDropDownButton_Click(object sender, RoutedEventArgs e)
        {
            // Anchoring the context menu to the button before opening it makes the drop-down
            // appear at that button.
            thisWin.UpdateFirmwareDropDownButton.ContextMenu.PlacementTarget = thisWin.UpdateFirmwareDropDownButton;
            thisWin.UpdateFirmwareDropDownButton.ContextMenu.IsOpen = true;
        }
        private void ResetDropDownButton_Click(object sender, RoutedEventArgs e)
        {
            thisWin.ResetClearMemoryDropDownButton.ContextMenu.PlacementTarget = thisWin.ResetClearMemoryDropDownButton;
            thisWin.ResetClearMemoryDropDownButton.ContextMenu.IsOpen = true;
        }

        private void SetConfigurationDropDownButton_Click(object sender, RoutedEventArgs e)
        {
            thisWin.SetConfigDropDownButton.ContextMenu.PlacementTarget = thisWin.SetConfigDropDownButton;
            thisWin.SetConfigDropDownButton.ContextMenu.IsOpen = true;
        }

        private void SetConfigResendTT_Click(object sender, RoutedEventArgs e)
        {
            SetConfig(SendConfigOptions.ResendTT);
        }

        private void SetConfigCustomTT_Click(object sender, RoutedEventArgs e)
        {
            SetConfig(SendConfigOptions.ManualTT);
        }

        private void BootloadMlcsButton_Click(object sender, RoutedEventArgs e)
        {
            BootloadMlcs();
        }

        /// <summary>
        /// Enables or disables all three send controls together, so the button, menu item and
        /// drop-down never disagree.
        /// </summary>
        private static void EnableSetConfig(bool enable)
        {
            thisWin.SetConfigButton.IsEnabled = enable;
            thisWin.SetConfigMenuItem.IsEnabled = enable;
            thisWin.SetConfigDropDownButton.IsEnabled = enable;
        }

        private void StartTestPatternButton_Click(object sender, RoutedEventArgs e)
        {
            // Tag holds the pattern's Value from settings.xml, which is sent as the type. Content
            // is its Name.
            ComboBoxItem item = (ComboBoxItem)(TestPatternComboBox.SelectedItem);
            latestTestPattern = item.Content.ToString();
            string type = (string)item.Tag;
            commMgr.StartTestPattern(addressBox.Text, type, client_StartTestPatternCompleted);
        }

        private void StopTestPatternButton_Click(object sender, RoutedEventArgs e)
        {
            commMgr.StopTestPattern(addressBox.Text, client_StopTestPatternCompleted);
        }

        private void TestPatternComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ResetClearMemoryButton_Click(object sender, RoutedEventArgs e)
        {
            // On success, client_ResetMemoryCompleted follows with a controller reset.
            commMgr.ResetClearMemory(addressBox.Text, client_ResetMemoryCompleted);
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            commMgr.ResetController(addressBox.Text, client_ResetPlayerCompleted);
        }

        private void SetTimeButton_Click(object sender, RoutedEventArgs e)
        {
            commMgr.SetTimeDate(addressBox.Text, client_SetResourcePropertiesCompleted);
        }

        /// <summary>
        /// All the simple completion handlers share this shape: success advances the progress bar
        /// and shows a success label, and an error shows the message.
        /// </summary>
        private static void client_StartTestPatternCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                thisWin.statusBar.SetLabel("Test Pattern Started Successfully", StatusType.Success);
            }
            else
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Start Test Pattern Failed", StatusType.Error, e.Error.Message);
            }
        }

        private static void client_StopTestPatternCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                thisWin.statusBar.SetLabel("Test Pattern Stopped Successfully", StatusType.Success);
            }
            else
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Stop Test Pattern Failed", StatusType.Error, e.Error.Message);
            }
        }

        /// <summary>
        /// These menu items were built in PopulateTestPatterns: Header holds the pattern Name and
        /// Tag its Value.
        /// </summary>
        private void StartTestPatternMenuItemClicked(object sender, RoutedEventArgs e)
        {
            HeaderedItemsControl item = (HeaderedItemsControl)e.Source;
            latestTestPattern = item.Header.ToString();
            string type = item.Tag.ToString();
            commMgr.StartTestPattern(addressBox.Text, type, client_StartTestPatternCompleted);
        }

        private void StopTestPatternMenuItem_Click(object sender, RoutedEventArgs e)
        {
            commMgr.StopTestPattern(addressBox.Text, client_StopTestPatternCompleted);
        }

        private void UpdateFirmwareMenuItem_Click(object sender, RoutedEventArgs e)
        {
            UpdateFirmware();
        }


        /// <summary>
        /// Ends the upload step for both generated and manual tables. Success clears the pending
        /// flag and moves on to sending the configuration. Failure reports the error and re-enables
        /// sending if an editor exists.
        /// </summary>
        private void ftp_UploadTTCompleted(object sender, System.Net.UploadDataCompletedEventArgs e)
        {
            workerIsBusy = false;
            if (e.Error == null)
            {
                thisWin.needsTTUpdate = false;
                SetConfig();
            }
            else
            {
                thisWin.statusBar.SetLabel("Couldn't tranfer Translation Table", StatusType.Error, e.Error.Message);
                EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
            }
        }

        /// <summary>
        /// Shared by the configuration and status chains. It rebuilds xrSettings from the
        /// downloaded schema every time, then loads whichever handoff element is set, with xeConfig
        /// taking precedence over xeStatus. It clears both at the end, so a later schema download
        /// cannot reuse stale data. The sender is expected to be the WCF client, whose endpoint
        /// gives the controller's host.
        /// </summary>
        private static void client_GetResourcePropertySchemaCompleted(object sender, GetResourcePropertySchemaCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Couldn't Download Schema", StatusType.Error, e.Error.Message);
                return;
            }

            // Get the result
            XmlElement schemaElement = e.Result;
            if (schemaElement == null)
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Couldn't Download Schema", StatusType.Error, "Schema document is null");
                return;
            }
            ClientBase<IResourceProperties> client = (ClientBase<IResourceProperties>)sender;

            // Make the settings
            xrSettings = new XmlReaderSettings();
            // The callback receives schema read problems instead of having them thrown.
            xrSettings.Schemas.Add(XmlSchema.Read(new StringReader(schemaElement.OuterXml), ValidationCallback));
            if (xrSettings != null)
            {
                try
                {
                    xrSettings.ValidationType = ValidationType.Schema;
                    xrSettings.ConformanceLevel = ConformanceLevel.Document;
                    // A compile failure is only reported. Loading still goes ahead with these
                    // settings.
                    xrSettings.Schemas.Compile();

                }
                catch (Exception ex)
                {
                    thisWin.statusBar.SetLabel("Invalid Schema", StatusType.Error, ex.Message);
                }
            }
            // Load the XmlDocument
            if (xeConfig != null)
            {
                try
                {
                    // The host is recorded before loading, so it joins the recent list even if the
                    // load below fails.
                    AddAddressToRecentList(client.Endpoint.Address.Uri.Host);
                    configDoc = new XmlDocument();
                    // The document is loaded through the validating reader, so a schema violation
                    // throws and ends up in the catch below.
                    configDoc.Load(XmlReader.Create(new StringReader(xeConfig.OuterXml), xrSettings));
                    // null means the editor has no element to scroll to.
                    thisWin.Update(null);

                    EnableSetConfig(true);
                    thisWin.statusBar.SetLabel("Configuration downloaded successfully", StatusType.Success);
                    
                    // The downloaded configuration starts with no table rebuild pending.
                    thisWin.needsTTUpdate = false;
                }
                catch (Exception ex)
                {
                    thisWin.statusBar.SetLabel("Couldn't load Configuration", StatusType.Error, ex.Message);
                    thisWin.statusBar.SetProgressBarMax(1);
                    thisWin.statusBar.SetProgressBarValue(0);
                }
                
            }
            else if (xeStatus != null)
            {
                statusDoc = new XmlDocument();
                statusDoc.Load(XmlReader.Create(new StringReader(xeStatus.OuterXml), xrSettings));
                thisWin.statusBar.SetLabel("Status Downloaded Successfully", StatusType.Success);
                // Only the firmware-versions chain sets this mode.
                if (statFileMode == StatusFileModes.FirmwareMode)
                {
                    ShowFirmwareWindow();
                }
                
                thisWin.statusBar.IncrementProgressBar();
            }
            // Set the document
            xeConfig = null;
            xeStatus = null;
        }

        /// <summary>
        /// Handoff slots between a document callback and the schema callback that follows it.
        /// </summary>
        static XmlElement xeConfig;
        static XmlElement xeStatus;

        /// <summary>
        /// Wraps the already loaded status document's root element and shows it in a modal dialog.
        /// A status must have been downloaded first, because statusDoc starts out empty.
        /// </summary>
        public static void ShowFirmwareWindow()
        {
            xeStatus = statusDoc.DocumentElement; // status doc is already loaded
            FirmwareVersions dlg = new FirmwareVersions(xeStatus);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Set in the schema callback. Before the first schema arrives it is null, and later it
        /// holds the previous schema.
        /// </summary>
        static XmlReaderSettings xrSettings;

        /// <summary>
        /// Stores the downloaded configuration for the schema callback and then asks for the
        /// schema. A null result is reported but the schema is still requested; the schema callback
        /// then finds xeConfig empty and loads nothing. An error ends the chain here, with no
        /// schema request.
        /// </summary>
        private static void client_GetResourcePropertyDocumentCompleted(object sender, GetResourcePropertyDocumentCompletedEventArgs e)
        {
            xeConfig = null;
            if (e.Error != null)
            {
                thisWin.statusBar.SetLabel("Couldn't retrieve Configuration", StatusType.Error, e.Error.Message);
                return;
            }
            
            xeConfig = e.Result;

            if (xeConfig == null)
            {
                thisWin.statusBar.SetLabel("Couldn't retrieve Configuration", StatusType.Error, "Configuration document is null");
            }
            commMgr.GetConfigurationSchema(thisWin.addressBox.Text, client_GetResourcePropertySchemaCompleted);
            thisWin.statusBar.IncrementProgressBar();
        }
        
        /// <summary>
        /// After confirming that unsent edits may be dropped, this clears the editor and runs the
        /// auto-detect dialog. Each detected device's DHCP name is used when preferred and not
        /// empty, otherwise its IP address. The device's ports become the CommunicationsMgr
        /// defaults, so with several devices the last one's ports win. Exactly one device triggers
        /// an immediate configuration fetch.
        /// </summary>
        private void AutoDetect()
        {
            if (isModified)
            {
                string message = "Changes have not been sent to the controller,\nare you sure you want to change address?";

                MessageBoxResult dialogResult = MessageBox.Show(message, "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes != dialogResult)
                    return;
            }

            // The edits are dropped either because nothing was modified or because the user just
            // agreed.
            isModified = false;
            PropertyList.Children.Clear();
            EnableSetConfig(false);

            Autodetect autodetect = new Autodetect(autoDetectTimeout, useDHCPName);
            bool? result = autodetect.ShowDialog();
            // The dialog's DHCP choice is kept even when the dialog is cancelled.
            useDHCPName = autodetect.useDHCPName;
            if (result.Value)
            {
                List<V1500ServiceProperties> props = autodetect.GetProps();
                if (props.Count > 0)
                {
                    string serviceURI;
                    foreach (V1500ServiceProperties prop in props)
                    {
                        serviceURI = "";

                        if (useDHCPName && prop.dhcpName != "")
                        {
                            serviceURI = prop.dhcpName;
                        }
                        else
                        {
                            serviceURI = prop.ipAddress;
                        }
                        CommunicationsMgr.SetDefaultConfigPort(prop.configurationPort);
                        CommunicationsMgr.SetDefaultPlayerPort(prop.playerPort);
                        CommunicationsMgr.SetDefaultStatusPort(prop.statusPort);
                        CommunicationsMgr.SetDefaultSecurityPort(prop.securityPort);
                        CommunicationsMgr.SetDefaultFtpPort(prop.ftpPort);
                        // AddAddressToRecentList then rebuilds addressBox from the saved list,
                        // which puts this address at the top either way.
                        addressBox.Items.Insert(0, serviceURI);
                        AddAddressToRecentList(serviceURI);
                    }
                    if (props.Count == 1)
                    {
                        OnGetConfig(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Completion of the configuration send. Success clears isModified and marks the progress
        /// bar complete. In both cases sending is re-enabled only if an editor exists.
        /// </summary>
        private void client_PutResourcePropertyDocumentCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            workerIsBusy = false;
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                thisWin.statusBar.SetLabel("Configuration Complete", StatusType.Success);
                thisWin.isModified = false;
                thisWin.statusBar.IncrementProgressBar();
            }
            else
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Configuration failed", StatusType.Error, e.Error.Message);
            }
            EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
        }

        /// <summary>
        /// Parses the status with the current xrSettings, which may be null or from an earlier
        /// schema, then requests the schema. The schema callback parses the status again with the
        /// new schema and, in FirmwareMode, opens the firmware window.
        /// </summary>
        private static void client_GetStatusResourcePropertyDocumentCompleted(object sender, GetResourcePropertyDocumentCompletedEventArgs e)
        {
            xeStatus = null;
            if (e.Error != null)
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Couldn't download Status", StatusType.Error, e.Error.Message);
                return;
            }
            xeStatus = e.Result;
            if (xeStatus == null)
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Couldn't download Status", StatusType.Error, "Status document is null");
                return;
            }
            
                thisWin.statusBar.IncrementProgressBar();
                statusDoc = new XmlDocument();
                statusDoc.Load(XmlReader.Create(new StringReader(xeStatus.OuterXml), xrSettings));
                thisWin.statusBar.SetLabel("Status Downloaded Successfully", StatusType.Success);
                commMgr.GetConfigurationSchema(thisWin.addressBox.Text, client_GetResourcePropertySchemaCompleted);
                thisWin.statusBar.IncrementProgressBar();
        }

        private static void client_ResetPlayerCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                thisWin.statusBar.SetLabel("Reset Sent Successfully", StatusType.Success);
            }
            else
            {
                thisWin.statusBar.SetLabel("Reset Failed", StatusType.Error, e.Error.Message);
                thisWin.statusBar.SetProgressBarValue(0);
            }
        }

        /// <summary>
        /// A successful memory clear continues with a controller reset. That reset's result comes
        /// to client_ResetPlayerCompleted.
        /// </summary>
        private void client_ResetMemoryCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                commMgr.ResetController(addressBox.Text, client_ResetPlayerCompleted);
                thisWin.statusBar.SetLabel("Cleared Sign Memory. Resetting Controller...", StatusType.Normal);
            }
            else
            {
                thisWin.statusBar.SetLabel("Clear Memory Failed", StatusType.Error, e.Error.Message);
                thisWin.statusBar.SetProgressBarValue(0);
            }
        }

        private static void client_SetResourcePropertiesCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                thisWin.statusBar.IncrementProgressBar();
                thisWin.statusBar.SetLabel("Time/Date was set Successfully", StatusType.Success);
            }
            else
            {
                thisWin.statusBar.SetProgressBarValue(0);
                thisWin.statusBar.SetLabel("Failed to set Time/Date:", StatusType.Error, e.Error.Message);
            }
        }

        /// <summary>
        /// Returns the text of the first direct child of the root with exactly this name, or null
        /// when there is none. Convert.ToInt32 turns a null string into 0, so a missing numeric
        /// setting reads as 0 for the callers here.
        /// </summary>
        private string GetXmlValue(string elemName)
        {
            foreach (XmlElement elem in configDoc.DocumentElement)
            {
                if (elem.Name == elemName)
                {
                    return elem.InnerText;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the first direct child of the root with that name, the element GetXmlValue reads.
        /// An absent name gives null, the assignment throws, and false is returned.
        /// </summary>
        private bool SetXmlValue(string elemName, string elemValue)
        {
            try
            {
                XmlElement elem = configDoc.DocumentElement[elemName];
                elem.InnerText = elemValue;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks that the sign's width and height divide evenly into module width and height, then
        /// starts the background build. For example, width 96 with module width 32 passes, while
        /// width 100 gives 100 % 32 = 4 and is refused with a message. A missing module width reads
        /// as 0, and the DivideByZeroException from the modulo lands in the catch and is shown on
        /// the status bar.
        /// </summary>
        private bool CreateTranslationTable()
        {
            //Width, Height, ModuleWidth, and ModuleHeight must all be evenly divisible
            // We only had to worry since the M4 firmware didn't support the non-evenly divisible case
            try
            {
                int width = Convert.ToInt32(GetXmlValue("Width"));
                int height = Convert.ToInt32(GetXmlValue("Height"));
                int modHeight = Convert.ToInt32(GetXmlValue("ModuleHeight"));
                int modWidth = Convert.ToInt32(GetXmlValue("ModuleWidth"));
                if (width % modWidth != 0)
                {
                    MessageBox.Show("Width must be evenly divisible by Module Width");
                    return false;
                }
                if (height % modHeight != 0)
                {
                    MessageBox.Show("Height must be evely divisible by Module Height");
                    return false;
                }
            }
            catch (Exception ex)
            {
                statusBar.SetLabel("Failed to create translation table", StatusType.Error, ex.Message);
                return false;
            }

            // Busy is raised before the worker starts, so the window cannot close mid-build. The
            // completion handler clears it.
            workerIsBusy = true;
            bwTTCreator.RunWorkerAsync();

            return true;
        }

        /// <summary>
        /// A null ttData means DoWork failed, and e.Result carries the exception text. Otherwise
        /// the table is uploaded to the path stored in the TranslationTable element, and
        /// ftp_UploadTTCompleted continues the chain.
        /// </summary>
        private void bwTTCreator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            workerIsBusy = false;
            if (ttData == null)
            {
                thisWin.needsTTUpdate = false;
                EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
                statusBar.SetLabel("Failed to create TT", StatusType.Error, e.Result as string);
                MessageBox.Show(this, "M4Config was unable to create a translation table based on the current configuration.\nThis could be due to:\n" + e.Result, "M4Config TT Error");
                return;
            }
            else
            {
                statusBar.SetLabel("Sending Translation Table...", StatusType.Normal);
                statusBar.IncrementProgressBar();

                workerIsBusy = true;
                // send the file
                if (!commMgr.SendFile(ttData, addressBox.Text, GetXmlValue("TranslationTable"), true, ftp_UploadTTCompleted, false))
                {
                    workerIsBusy = false;
                    statusBar.SetLabel("Failed to initiate file transfer", StatusType.Error);
                    EnableSetConfig(thisWin.PropertyList.Children.Count > 0);
                    thisWin.needsTTUpdate = false;
                }
            }
        }

        /// <summary>
        /// Finds the module type for the current configuration. InterleaveConfig and InterleaveMask
        /// are parsed as hex from the character after the first 'x', so "0x1F" gives 31. Because
        /// IndexOf returns -1 when there is no 'x', a plain "1F" also gives 31. The first
        /// /signs/sign entry whose interleave values and module height, width and pitch all match
        /// supplies its type attribute. An empty result means no match or unreadable settings.
        /// </summary>
        private string GetModType(XmlDocument resourceDoc)
        {
            string message = "Couldn't Load Translation Table Resource";

            string ilConfig = GetXmlValue("InterleaveConfig");
            string ilMask = GetXmlValue("InterleaveMask");
            if (String.IsNullOrEmpty(ilConfig))
            {
                statusBar.SetLabel(message, StatusType.Error, "Interleave Config is null or empty string");
                return string.Empty;
            }
            if (String.IsNullOrEmpty(ilMask))
            {
                statusBar.SetLabel(message, StatusType.Error, "Interleave Mask is null or empty string");
                return string.Empty;
            }
            // the data is in hex format, with a 0x at the beginning
            int deviceIlConfig = 0x0;
            int deviceModHeight = 0;
            int deviceModWidth = 0;
            int deviceModPitch = 0;
            ulong deviceIlMask = 0x0;

            try
            {
                deviceIlConfig = Convert.ToInt32(ilConfig.Substring(ilConfig.IndexOf('x') + 1), 16);
                deviceIlMask = Convert.ToUInt64(ilMask.Substring(ilMask.IndexOf('x') + 1), 16);
                // A missing module setting reads as 0 and is compared as 0.
                deviceModHeight = Convert.ToInt32(GetXmlValue("ModuleHeight"));
                deviceModWidth = Convert.ToInt32(GetXmlValue("ModuleWidth"));
                deviceModPitch = Convert.ToInt32(GetXmlValue("ModulePitch"));
            }
            catch (ArgumentException ex)
            {
                statusBar.SetLabel(message, StatusType.Error, ex.Message);
                return string.Empty;
            }
            catch (FormatException ex)
            {
                statusBar.SetLabel(message, StatusType.Error, ex.Message);
                return string.Empty;
            }
            catch (OverflowException ex)
            {
                statusBar.SetLabel(message, StatusType.Error, ex.Message);
                return string.Empty;
            }


            // iterate through the resource file checking IlConfig and IlMask
            foreach (XmlElement elem in resourceDoc.SelectNodes("/signs/sign"))
            {
                try
                {
                    // The first two characters of each hex attribute are dropped before parsing. A
                    // shorter or unparsable entry throws, is reported, and the search moves on to
                    // the next entry.
                    string ilc = elem.GetAttribute("ilconfig").Substring(2);
                    string ilm = elem.GetAttribute("ilmask").Substring(2);
                    string modHeight = elem.GetAttribute("modHeight");
                    string modWidth = elem.GetAttribute("modWidth");
                    string modPitch = elem.GetAttribute("modPitch");
                    if (Int32.Parse(ilc, NumberStyles.HexNumber) == deviceIlConfig
                        && UInt64.Parse(ilm, NumberStyles.HexNumber) == deviceIlMask
                        && Int32.Parse(modHeight) == deviceModHeight
                        && Int32.Parse(modWidth) == deviceModWidth
                        && Int32.Parse(modPitch) == deviceModPitch
                        )
                    {
                        return elem.GetAttribute("type");
                    }
                }
                catch (Exception exc)
                {
                    statusBar.SetLabel(message, StatusType.Error, exc.Message);
                }
            }

            return "";
        }

        /// <summary>
        /// Passes the generated table from the worker to its completion handler. null signals
        /// failure.
        /// </summary>
        private static byte[] ttData;
        /// <summary>
        /// Runs on the worker thread. It reloads the resource file, resolves the module type again,
        /// and reads the sign size, module size and face count from the configuration. It then asks
        /// the table generator for the table bytes. Any exception becomes e.Result's message, and
        /// ttData stays null.
        /// </summary>
        private void bwTTCreator_DoWork(object sender, DoWorkEventArgs e)
        {
            string signpath = "SIGN_RESOURCES.XML";
            ttData = null; 

            try
            {
                XmlDocument resourceDoc = new XmlDocument();
                resourceDoc.XmlResolver = null;
                resourceDoc.Load(signpath);
            
                // A configuration with no matching module still continues, with an empty module
                // name.
                string targetMod = GetModType(resourceDoc);
                //Ok, now we have the information we need, create the TT
                int signWidth = Convert.ToInt32(GetXmlValue("Width"));
                int signHeight = Convert.ToInt32(GetXmlValue("Height"));
                int modHeight = Convert.ToInt32(GetXmlValue("ModuleHeight"));
                int modWidth = Convert.ToInt32(GetXmlValue("ModuleWidth"));
                int numberOfFaces = Convert.ToInt32(GetXmlValue("NumberOfFaces"));
                // One face uses port "0". Any other count, for example 2, uses "0 1".
                string primaryPorts = numberOfFaces == 1 ? "0" : "0 1";
                string secondaryPorts = "";

                TTArguments args = new TTArguments();
                args.Author = "M4Config";
                args.SignHeight = signHeight;
                args.SignWidth = signWidth;
                args.NumFaces = numberOfFaces;
                args.ModuleName = targetMod;
                args.ResourcesFilePath = signpath;
                args.PrimaryPort =  primaryPorts;
                args.SecondaryPort = secondaryPorts;

                ttData = MagicTT.MagicTT.GenerateM4TT(args);
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;                
            }
        }

        /// <summary>
        /// Called once from Main_Initialized. The worker is started from the UI thread, so its
        /// completion handler runs there and may touch controls.
        /// </summary>
        private void InitBwTTCreator()
        {
            bwTTCreator = new System.ComponentModel.BackgroundWorker();
            bwTTCreator.RunWorkerCompleted += bwTTCreator_RunWorkerCompleted;
            bwTTCreator.DoWork += bwTTCreator_DoWork;
        }
    }
}
