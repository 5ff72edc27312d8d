using System;
using System.IO;
using System.Net.Sockets;
using System.Windows;
using Collabo;

namespace Router
{
    /// <summary>
    /// The start window: the collaboration server's address and port, and the connection to it.
    /// </summary>
    public partial class MainWindow : Window
    {
        private TcpClient m_client = null;

        /// <summary>
        /// Holds the address on its first line and the port on its second.
        /// </summary>
        private static string SettingsPath
        {
            get { return Utils.GetSettingsPath("Settings"); }
        }

        /// <summary>
        /// startWindow names the view to open on; "-start", the start view, is the only one.
        /// </summary>
        public MainWindow(string startWindow)
        {
            InitializeComponent();

            string settingsPath = SettingsPath;
            string[] settings = File.Exists(settingsPath) ? File.ReadAllLines(settingsPath) : new string[0];
            m_addressBox.Text = settings.Length > 1 ? settings[0] : Constants.DefaultIP;
            m_portBox.Text = settings.Length > 1 ? settings[1] : Constants.DefaultPort.ToString();
        }

        /// <summary>
        /// Saves the address and port shown now if saveOld is set, then shows the given ones.
        /// </summary>
        public void SaveOldSettingsAndLoadNew(bool saveOld, string ip, string port)
        {
            if (saveOld)
            {
                File.WriteAllLines(SettingsPath, new[] { m_addressBox.Text, m_portBox.Text });
            }

            m_addressBox.Text = ip;
            m_portBox.Text = port;
        }

        /// <summary>
        /// Connects to the address and port shown, replacing any earlier connection.
        /// </summary>
        public async void StartCollabo()
        {
            string ip = m_addressBox.Text;
            string port = m_portBox.Text;
            int portNumber;

            if (m_client != null)
            {
                m_client.Close();
            }

            TcpClient client = new TcpClient();
            m_client = client;

            string status;
            try
            {
                if (!int.TryParse(port, out portNumber))
                {
                    throw new FormatException("the port is not a number");
                }

                // Awaiting keeps the UI thread free while connecting.
                await client.ConnectAsync(ip, portNumber);
                status = "connected to " + ip + ":" + port;
            }
            catch (Exception ex)
            {
                client.Close();
                status = "could not connect to " + ip + ":" + port + ": " + ex.Message;
            }

            // A connection that a later start replaced reports nothing.
            if (client == m_client)
            {
                m_statusText.Text = status;
                Utils.Log(status);
            }
        }

        private void OnStartClick(object sender, RoutedEventArgs e)
        {
            StartCollabo();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (m_client != null)
            {
                m_client.Close();
            }

            base.OnClosed(e);
        }
    }
}
