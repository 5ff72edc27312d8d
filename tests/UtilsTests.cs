/*
 * Tests that, after an addendum is set, Utils.GetSettingsPath names a ".log" file in the client's
 * folder under local app data, and that each Utils.Log call writes one line there, prefixed with
 * the entry assembly's name and a timestamp.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Collabo;
using Xunit;

namespace Tests
{
    public class UtilsTests
    {
        [Fact]
        public void LogWritesTimestampedLinesIntoTheAppsLogFile()
        {
            string app = Assembly.GetEntryAssembly().GetName().Name;
            // A fresh GUID gives a file name that no earlier run used, so exactly two lines are
            // expected.
            string addendum = Guid.NewGuid().ToString("N");
            Utils.SetFileNameAddendum(addendum);

            string path = Utils.GetSettingsPath(app);
            string expected = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Constants.ClientName, app + "_" + addendum + ".log");
            Assert.Equal(expected, path);

            try
            {
                Utils.Log("first");
                Utils.Log("second");

                string[] lines = File.ReadAllLines(path);
                Assert.Equal(2, lines.Length);
                // The timestamp runs to milliseconds.
                string stamp = @" - \d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}: ";
                Assert.Matches("^" + Regex.Escape(app) + stamp + "first$", lines[0]);
                Assert.Matches("^" + Regex.Escape(app) + stamp + "second$", lines[1]);
            }
            finally
            {
                // Runs even when an assertion fails.
                File.Delete(path);
            }
        }
    }
}
