/*
 * Shows an about window that adds the running assembly's version number to the version text,
 * starts an external browser process when the site link is clicked, and closes on OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Reflection;
using System.Diagnostics;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for AboutBox.xaml
    /// </summary>
    public partial class AboutBox : System.Windows.Window
    {
        public AboutBox()
        {
            InitializeComponent();
            VersionString.Text += Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
        }

        private void SiteHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // If the browser process fails to start, the error is swallowed and the click does
            // nothing.
            try
            {
                Process browser = new Process();
                browser.StartInfo.FileName = "iexplore";
                browser.StartInfo.Arguments = "http://www.displaymaker.example/";
                browser.Start();
            }
            catch { }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
