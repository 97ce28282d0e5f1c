/*
 * A WPF user control with no code-behind logic beyond loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace M4ConfigNamespace
{
    public partial class AnnotationBox : UserControl
    {
        public AnnotationBox()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
