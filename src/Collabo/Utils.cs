/*
 * Appends timestamped UTF-8 log lines to a per-application file in the user's local application
 * data folder, and offers a console helper. The static constructor looks up that folder once; if
 * the lookup throws, the path stays null and Log only echoes to the console. GetSettingsPath
 * builds the file path from the folder, the client name and the addendum from SetFileNameAddendum.
 * Log opens the file on its first successful call and keeps it open, so the addendum must be set
 * before that call to have any effect. All writes are serialized by one lock.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Collabo
{
    /// <summary>
    /// Contains all utility functions.
    /// </summary>
    static class Utils
    {
        public static readonly string m_appLocalPath = null;

        private static readonly object m_WriteLock = new object();

        private static string m_fileNameAddendum = "";

        private static FileStream m_fileStream = null;

        static Utils()
        {
            try
            {
                // On Windows Vista/7/10 this will equal C:\Users\<user>\AppData\Local
                m_appLocalPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            catch (Exception) { }
        }

        public static string GetSettingsPath(string filename)
        {
            char separator = Path.DirectorySeparatorChar;
            string directoryLocation = m_appLocalPath + separator + Constants.ClientName + separator;
            // With filename "app" and addendum "2" this gives "app_2.log"; an empty addendum gives
            // "app_.log".
            string filenameAndExt = filename + "_" + m_fileNameAddendum + ".log";

            try
            {
                // Errors are swallowed here, so a folder that cannot be created shows up later as
                // a failed open in Log.
                Directory.CreateDirectory(directoryLocation);
            }
            catch (Exception) { }

            return directoryLocation + filenameAndExt;
        }

        public static void SetFileNameAddendum(string addendum)
        {
            m_fileNameAddendum = addendum;
        }

        public static void Log(string text, bool writeInConsole = false)
        {
            lock (m_WriteLock)
            {
                if (writeInConsole)
                {
                    Console.WriteLine(text);
                }

                // Without a base folder there is no file path, so logging stays console-only.
                if (String.IsNullOrEmpty(m_appLocalPath))
                {
                    return;
                }

                string appname = Assembly.GetEntryAssembly().GetName().Name;
                DateTime timeStamp = DateTime.Now;

                byte[] logText = Encoding.UTF8.GetBytes(
                    String.Format("{0} - {1:yyyy-MM-dd HH:mm:ss.fff}: {2}\n",
                        appname,
                        timeStamp,
                        text
                        )
                    );

                if (m_fileStream == null)
                {
                    // On failure the stream stays null, so the next Log call tries to open the
                    // file again.
                    try
                    {
                        // New text is appended after what earlier runs wrote.
                        m_fileStream = File.Open(Utils.GetSettingsPath(appname), FileMode.Append, FileAccess.Write);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                try
                {
                    m_fileStream.Write(logText, 0, logText.Length);
                    // Flushing each line puts it on disk even if the process ends abruptly.
                    m_fileStream.Flush();
                }
                catch (IOException)
                {
                    // Only IOException is caught; any other exception from Write or Flush reaches
                    // the caller.
                    return;
                }
            }
        }

        /// <summary>
        /// Blanks the line the cursor is on by writing a full window width of spaces, then returns
        /// the cursor to column 0 of that line.
        /// </summary>
        public static void ClearCurrentConsoleLine()
        {
            int currentLineCursor = Console.CursorTop;
            Console.SetCursorPosition(0, Console.CursorTop);
            Console.Write(new string(' ', Console.WindowWidth));
            Console.SetCursorPosition(0, currentLineCursor);
        }
    }
}
