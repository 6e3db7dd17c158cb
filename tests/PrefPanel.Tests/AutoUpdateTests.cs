/*
 * Checks the update helpers in two ways: checking for updates with no service listening returns
 * the failure value, and an admin update starts the updater copied into a temp folder.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using PrefPanel;
using Xunit;

namespace PrefPanel.Tests
{
    public class AutoUpdateTests
    {
        [Fact]
        public void CheckForUpdatesWithNoServiceListeningReturnsTheFailureValue()
        {
            IAutoUpdateHelper helper = new AutoUpdateHelper();

            Assert.Equal(2147483647u, helper.CheckForUpdates());
        }

        [Fact]
        public void AdminUpdateStartsTheUpdaterCopiedToATempFolder()
        {
            INativeUpdaterHelperStub native = new NativeUpdaterHelperStub();
            var tempLocPath = new StringBuilder(1024);

            Assert.Equal(0, native.CopyAUBinariesToTempLoc(tempLocPath));
            string folder = tempLocPath.ToString();
            try
            {
                Assert.StartsWith(Path.GetTempPath().TrimEnd('/'), folder);
                Assert.True(File.Exists(Path.Combine(folder, "ObrotroReceiverUpdater.exe")));

                new AutoUpdateHelper().AdminCheckForUpdates(folder);

                string record = Path.Combine(folder, "updater-args.txt");
                // The test does not assume the updater has finished when AdminCheckForUpdates
                // returns. It polls up to 100 times at 100 ms, about ten seconds, until the record
                // file holds the argument.
                for (int i = 0; i < 100 && !(File.Exists(record) && File.ReadAllText(record).Contains("fromsystray")); i++)
                    Thread.Sleep(100);
                Assert.Equal("fromsystray", File.ReadAllText(record).Trim());
            }
            finally
            {
                // Removes the temp folder and the copied updater even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
