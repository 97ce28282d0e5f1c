/*
 * Modal picker for a custom translation table. Each of its three buttons records a CustomTTResult
 * in DialogResult and closes the window, and only the manual choice also sets CustomTTPath to the
 * chosen .hex file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for CustomTT.xaml
    /// </summary>
    public partial class CustomTTDialog : Window
    {
        public string CustomTTPath { get; private set; }

        /// <summary>
        /// Hides Window's bool? DialogResult with the enum, so callers read this value after the
        /// dialog closes. Setting it does not close the window, which is why each handler calls
        /// Close itself.
        /// </summary>
        public CustomTTResult DialogResult { get; private set; }

        public CustomTTDialog(Window owner)
        {
            InitializeComponent();

            Owner = owner;
            // Closing by any route other than the buttons, such as the title bar, leaves the
            // result at Cancel.
            DialogResult = CustomTTResult.Cancel;
        }


        private void manuallySelectButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Translation Table Files (*.hex)|*.hex";

            System.Windows.Forms.DialogResult res = dlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                CustomTTPath = dlg.FileName;
                DialogResult = CustomTTResult.ManualTT;
                Close();
            }
        }

        private void skipTTButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = CustomTTResult.SkipTT;
            Close();
        }

        private void cancelSelectButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = CustomTTResult.Cancel;
            Close();
        }
    }
}
