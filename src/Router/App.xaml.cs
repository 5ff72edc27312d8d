/*
 * Starts the Router WPF application. It exits early if another process with the same name is
 * running. It then reads an address and port from the command line and shows the main window. When
 * both values are present, it connects after a delay, running the window calls on the UI thread.
 */
using System.Windows;
using System.Threading.Tasks;
using System.Diagnostics;
using Router.Dialogs;

namespace Router
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The current process is included in this list, so a length above one means another
            // instance exists.
            Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            if (processes.Length > 1)
            {
                new CustomMessageBox("Router is already running.\nCheck Task Manager for any lost instances of Router").ShowDialog();
                Shutdown();
                return;
            }

            // Command-Line Parsing //
            string ip = string.Empty;
            string port = string.Empty;
            string startWindow = "-start";

            if (e.Args.Length > 0)
            {
                for (int i = 0; i != e.Args.Length; ++i)
                {
                    if (e.Args[i] == "-c" && i + 2 < e.Args.Length)
                    {
                        // Both values after "-c" are read, and parsing stops there, so options
                        // after the port are ignored. A "-c" without both values is skipped.
                        ip = e.Args[++i];
                        port = e.Args[++i];
                        break;
                    }

                    if (e.Args[i] == "-start")
                    {
                        startWindow = e.Args[i];
                    }
                }
            }

            MainWindow window = new MainWindow(startWindow);

            window.Show();

            if (!string.IsNullOrEmpty(ip) &&
                !string.IsNullOrEmpty(port))
            {
                // The wait runs on a worker thread so the UI is not blocked; Dispatcher.Invoke
                // moves the window calls back onto the UI thread.
                Task.Run(async () =>
                {
                    await Task.Delay(2000); // A little delay, UI needs to be initialised first.
                    window.Dispatcher.Invoke(() =>
                    {
                        window.SaveOldSettingsAndLoadNew(true, ip, port);
                        window.StartCollabo();
                    });
                });
            }
        }
    }
}
