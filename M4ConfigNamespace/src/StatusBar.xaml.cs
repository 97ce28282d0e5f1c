/*
 * Shows operation status in a label and a progress bar, and keeps the details of the last reported
 * error. Callers size the bar with SetProgressBarMax and then advance it with SetProgressBarValue
 * or IncrementProgressBar. SetLabel changes the text and color: Success fills the bar and Error
 * empties it. The three-argument Error call also stores the text and message, and double-clicking
 * a red label shows them in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for StatusBar.xaml
    /// </summary>
    public partial class StatusBar : UserControl
    {
        /// <summary>
        /// These hold the details and title from the most recent three-argument SetLabel call with
        /// StatusType.Error. Both stay empty until such a call, and later calls with other status
        /// types leave them unchanged.
        /// </summary>
        string errorString = "";
        string errorLabel = "";
        public StatusBar()
        {
            InitializeComponent();
        }
        
        public void SetProgressBarMax(int max)
        {
            if (StatusProgressBar != null)
            {
                this.StatusProgressBar.Maximum = max;
            }
        }

        public void SetProgressBarValue(int value)
        {
            if (StatusProgressBar != null)
            {
                this.StatusProgressBar.Value = value;
            }
        }

        public void IncrementProgressBar()
        {
            if (StatusProgressBar != null)
            {
                // Adds one step; for example, with Maximum 10 and Value 3 the bar moves to 4.
                // RangeBase coerces Value into the Minimum to Maximum range, so repeated calls
                // stop at the top.
                this.StatusProgressBar.Value = this.StatusProgressBar.Value + 1;
            }
        }

        public void SetLabel(String text, StatusType statType)
        {
            if (StatusLabel != null)
            {
                this.StatusLabel.Content = text;
            }
            // The color is the state the double-click handler reads: only Error sets Red, so only
            // an error label can open the details box.
            if (statType == StatusType.Success)
            {
                this.StatusLabel.Foreground = Brushes.Lime;
                this.StatusProgressBar.Value = this.StatusProgressBar.Maximum;
            }
            else if (statType == StatusType.Error)
            {
                this.StatusLabel.Foreground = Brushes.Red;
                this.StatusProgressBar.Value = this.StatusProgressBar.Minimum;
            }
            else
            {
                this.StatusLabel.Foreground = Brushes.White;
            }
        }

        public void SetLabel(String text, StatusType statType, String errorMessage)
        {
            if (StatusLabel != null)
            {
                this.StatusLabel.Content = text;
            }

            if (statType == StatusType.Success)
            {
                this.StatusLabel.Foreground = Brushes.Lime;
                this.StatusProgressBar.Value = this.StatusProgressBar.Maximum;
            }
            else if (statType == StatusType.Error)
            {
                this.StatusLabel.Foreground = Brushes.Red;
                this.StatusProgressBar.Value = this.StatusProgressBar.Minimum;

                // The label text is kept as well, because it serves as the message box title.
                this.errorString = errorMessage;
                this.errorLabel = text;
            }
            else
            {
                this.StatusLabel.Foreground = Brushes.White;
            }

            // Queues a layout pass on the dispatcher at Render priority, so the label is
            // remeasured for its new text when the dispatcher next renders rather than inside this
            // call.
            UpdateLabelLayout uLayout = delegate()
            {
                this.StatusLabel.UpdateLayout();
            };
            this.Dispatcher.BeginInvoke(DispatcherPriority.Render, uLayout);
        }

        private delegate void UpdateLabelLayout();

        private void StatusLabel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // This is a reference comparison with the shared Brushes.Red instance that SetLabel
            // assigns for Error, so any other brush does not match, even another red one.
            if (StatusLabel.Foreground == Brushes.Red)
            {
                MessageBox.Show("Error Type:\n===========\n" + errorLabel + "\n\n\nError Details:\n==============\n" + errorString,
                    errorLabel, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
