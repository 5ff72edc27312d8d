using System.Windows;

namespace Router.Dialogs
{
    /// <summary>
    /// Shows a message with an OK button that closes it.
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        public CustomMessageBox(string text)
        {
            InitializeComponent();
            m_messageText.Text = text;
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
