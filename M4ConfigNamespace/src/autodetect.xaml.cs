/*
 * A dialog that probes the network for services matching five type names within one scope. A
 * BackgroundWorker advances a progress bar across the timeout while the probe's callbacks deliver
 * results. The controls and search state live in static fields, so each new window overwrites them
 * and only one search is tracked at a time. AutoDetectRun toggles between starting and stopping a
 * search, and the isRunning flag is shared by the UI thread, the worker and the probe callbacks.
 * Found services reach the UI thread as progress reports with percentage -1 and become list items;
 * OK or a double-click returns the chosen ones through GetProps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.ServiceModel.Samples.Discovery;
using System.ComponentModel;
using System.Threading;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for autodetect.xaml
    /// </summary>
    public partial class Autodetect : Window
    {
        // For access to this form within a static context
        private static Autodetect thiswin;

        /// <summary>
        /// Replaced by each search in bw_DoWork.
        /// </summary>
        public static ServiceFinder finder;
        /// <summary>
        /// Filled twice: during a search ServiceFound adds every match, then OK or a double-click
        /// replaces the list with only the chosen entries.
        /// </summary>
        static List<V1500ServiceProperties> propList;
        /// <summary>
        /// In milliseconds. The worker counts it in 100 ms ticks, so 5000 gives 50 ticks, matching
        /// a bar Maximum of 50.
        /// </summary>
        static double timeout;
        static ProgressBar progBar;

        static BackgroundWorker bw;

        static Button refreshButton;
        static Button okButton;
        static Button cancelButton;
        static ListView discoveredView;
        /// <summary>
        /// Clearing it ends the worker's tick loop and makes the probe callbacks ignore further
        /// results.
        /// </summary>
        static bool isRunning;

        /// <summary>
        /// Kept in step with the checkbox by UseDHCPCheckBox_Click.
        /// </summary>
        public bool useDHCPName;

        /// <summary>
        /// Captured from the button's XAML content so the label can be restored when a search
        /// stops.
        /// </summary>
        static String autoDetectString;
        static String cancelString;

        public Autodetect(double timeoutInMilliseconds, bool useDHCP)
        {
            InitializeComponent();

            thiswin = this;

            // Save button content
            autoDetectString = (String)RefreshButton.Content;
            cancelString = "Stop Detecting";

            timeout = timeoutInMilliseconds;
            progBar = SearchingProgressBar;
            // One bar unit per 100 ms tick, so a 3000 ms timeout gives Maximum 30; the worker
            // reports tick indexes, not percentages.
            SearchingProgressBar.Maximum = timeout / 100.0;

            // Copies the named controls into statics so the static worker and probe handlers can
            // reach them.
            refreshButton = RefreshButton;
            okButton = OkButton;
            cancelButton = CancelButton;
            discoveredView = DiscoveredList;

            useDHCPName = useDHCP;
            UseDHCPCheckBox.IsChecked = useDHCPName;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds propList from the selection only, dropping unselected results gathered
            // during the search.
            propList = new List<V1500ServiceProperties>();
            foreach (ListViewItem lvi in DiscoveredList.SelectedItems)
            {
                propList.Add(lvi.Content as V1500ServiceProperties);
            }

            // Setting DialogResult requires the window to have been shown with ShowDialog;
            // otherwise WPF throws InvalidOperationException.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Holds the chosen entries after OK or a double-click, otherwise whatever the last search
        /// gathered; the list is static and shared across windows.
        /// </summary>
        public List<V1500ServiceProperties> GetProps()
        {
            return propList;
        }

        /// <summary>
        /// Leaves the window open and sets no DialogResult: it stops the search, fills the bar and
        /// clears the results.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            isRunning = false;
            refreshButton.Content = autoDetectString;
            bw.CancelAsync();
            progBar.Value = progBar.Maximum;
            discoveredView.Items.Clear();
        }

        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            AutoDetectRun();
        }

        static private void AutoDetectRun()
        {
            // The search stops because isRunning is cleared, which ends the worker's loop;
            // CancelAsync only sets CancellationPending, which bw_DoWork does not read.
            if (isRunning)
            {
                isRunning = false;
                refreshButton.Content = autoDetectString;
                bw.CancelAsync();
                progBar.Value = progBar.Maximum;
            }
            else
            {
                isRunning = true;
                refreshButton.Content = cancelString;

                discoveredView.Items.Clear();
                // While searching, OK is disabled and the refresh button stays enabled so it can
                // act as the stop button.
                EnableButtons(true, false, true);

                progBar.Value = 0;

                // Each search gets a new worker wired to the same static handlers.
                bw = new BackgroundWorker();
                bw.WorkerReportsProgress = true;
                bw.WorkerSupportsCancellation = true;

                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

                refreshButton.Content = cancelString;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread after bw_DoWork returns, whether the loop timed out or was
        /// stopped. OK is enabled only if the selection count is non-zero, so 0 selected gives
        /// false.
        /// </summary>
        static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            refreshButton.Content = autoDetectString;
            EnableButtons(true, true, true);
            progBar.Value = progBar.Maximum;
            okButton.IsEnabled = Convert.ToBoolean(discoveredView.SelectedItems.Count);
        }

        private static void EnableButtons(bool autoDetect, bool add, bool cancel)
        {
            refreshButton.IsEnabled = autoDetect;
            okButton.IsEnabled = add;
            cancelButton.IsEnabled = cancel;
        }

        /// <summary>
        /// A non-negative value is a tick index for the bar, and -1 carries a found
        /// ServiceProperties in UserState. FinderFinished's report of 0 falls into the first branch
        /// and sets the bar to 0.
        /// </summary>
        static void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage != -1)
            {
                progBar.Value = e.ProgressPercentage;
            }
            else
            {
                // The item keeps the raw ServiceProperties in Tag and its V1500ServiceProperties
                // wrapper as Content, which OK and double-click read back.
                ListViewItem newItem = new ListViewItem();
                newItem.Tag = e.UserState as ServiceProperties;
                newItem.Content = new V1500ServiceProperties(e.UserState as ServiceProperties);             
                newItem.MouseDoubleClick += new MouseButtonEventHandler(ListViewItem_MouseDoubleClick);
                newItem.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                discoveredView.Items.Add(newItem);
            }
        }

        /// <summary>
        /// Returns just this one service, ignoring the selection, and closes the dialog by setting
        /// DialogResult.
        /// </summary>
        static void ListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListViewItem thisItem = (ListViewItem)sender;
            V1500ServiceProperties props = thisItem.Content as V1500ServiceProperties;
            propList = new List<V1500ServiceProperties>();
            propList.Add(props);
            thiswin.DialogResult = true;
        }

        static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Reports made through bw are raised on the UI thread that
            // started the worker, so list changes happen there.
            finder = new ServiceFinder();
            propList = new List<V1500ServiceProperties>();

            MatchCriteria criteria = new MatchCriteria();
            criteria.Types = new ContactTypeCollection();
            criteria.Types.Add(new System.Xml.XmlQualifiedName("dispmgrd"));
            criteria.Types.Add(new System.Xml.XmlQualifiedName("playerd"));
            criteria.Types.Add(new System.Xml.XmlQualifiedName("vsftpd"));
            criteria.Types.Add(new System.Xml.XmlQualifiedName("m4"));
            criteria.Types.Add(new System.Xml.XmlQualifiedName("scrtymgrd"));
            criteria.Scopes = new ScopeCollection();
            criteria.Scopes.Add(new Uri("http://www.privifen.com"));
            IncrementalResultsCallback callback = new IncrementalResultsCallback(ServiceFound);
            // The probe gets the same timeout and no practical result limit; ServiceFound receives
            // each match and FinderFinished the end of the probe.
            IAsyncResult aSyncResult = finder.BeginProbe(criteria, TimeSpan.FromMilliseconds(timeout), int.MaxValue, callback, FinderFinished, null);

            // Counts the timeout in 100 ms ticks, so 5000 ms reports ticks 0 to 49, and it stops
            // early once isRunning is cleared.
            for (int i = 0; (i < timeout / 100) && isRunning; i++)
            {
                Thread.Sleep(100);
                bw.ReportProgress(i);
            }
            // Only a stopped search cancels the probe; one that timed out is left to finish on its
            // own.
            if (!isRunning)
            {
                finder.CancelProbe(aSyncResult);
            }
        }

        static void FinderFinished(IAsyncResult result)
        {
            // A probe that ends after a stop reports nothing, and the try absorbs any exception
            // from ReportProgress.
            if (isRunning)
            {
                try
                {
                    bw.ReportProgress(0, true);
                }
                catch { }
                isRunning = false;
            }
        }

        static void ServiceFound(IAsyncResult asyncResult, ServiceProperties serviceProperties)
        {
            // Results that arrive after a stop are dropped. Each accepted one is added to propList
            // on the probe's thread and passed to the UI as a -1 report.
            if (isRunning)
            {
                propList.Add(new V1500ServiceProperties(serviceProperties));
                bw.ReportProgress(-1, serviceProperties);
            }
        }

        private void DiscoveredList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A count of one or more converts to true, and zero converts to false.
            okButton.IsEnabled = Convert.ToBoolean(DiscoveredList.SelectedItems.Count);
        }    

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts a search as soon as the dialog appears.
            AutoDetectRun();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // A search still running stops with its window: later results are dropped, and the
            // next window starts a search of its own.
            if (isRunning)
            {
                AutoDetectRun();
            }
        }

        private void UseDHCPCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so .Value throws InvalidOperationException if a three-state
            // box is indeterminate.
            useDHCPName = UseDHCPCheckBox.IsChecked.Value;
        }                  
    }
}
