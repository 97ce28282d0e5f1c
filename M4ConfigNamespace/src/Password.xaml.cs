/*
 * A modal dialog that collects a password for a given user name. ShowDialogWithResult blocks until
 * OK or Cancel closes the dialog, then returns the UserPass. Its password is set only when OK
 * accepts the input, and Cancelled tells the two outcomes apart.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for Password.xaml
    /// </summary>
    public partial class PasswordDlg : System.Windows.Window
    {
        private System.Text.RegularExpressions.Regex passRegex;
        public System.Boolean Cancelled = false;

        public UserPass userPass = new UserPass();

        public PasswordDlg(String username)
        {
            InitializeComponent();
            // The owner is the first window the application opened, which keeps the dialog above
            // it.
            this.Owner = System.Windows.Application.Current.Windows[0];

            // Create a new regular expression.
            passRegex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9]{0,20}$");

            userPass.username = username;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 0 to 20 ASCII letters or digits, so an empty box passes. For example, abc123
            // closes the dialog, while abc-123 shows the message and leaves the dialog open.
            if (passRegex.IsMatch(PasswordTextBox.Password))
            {
                this.userPass.password = PasswordTextBox.Password;
                this.Close();
            }
            else
            {
                System.Windows.MessageBox.Show("You have entered an invalid password.");
            }
        }


        public UserPass ShowDialogWithResult()
        {
            this.ShowDialog();
            return this.userPass;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Cancelled = true;
            this.Close();
        }
    }
}
