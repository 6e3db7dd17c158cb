/*
 * Tests how the config manager library is found: a handle passed in is kept, a folder holding the
 * library loads it, and otherwise a path read from an HKCU value named after the current
 * architecture is used. The helpers set a registry value or create an empty folder only for the
 * length of one action, then remove it, so each test leaves no key or folder behind.
 */
using System;
using System.IO;
using CWAConfigManager;
using Microsoft.Win32;
using Xunit;

namespace PrefPanel.Tests
{
    /// <summary>
    /// Writes HKCU keys and PROCESSOR_ARCHITECTURE, so these tests share one class and run in turn.
    /// </summary>
    public class ConfigManagerTests
    {
        // The blank stand-in for the config manager, built into a folder of its own.
        private static readonly string PlaceholderFolder =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configmgr");

        private static string ThisArchitecture()
        {
            CwaConfigMgrUtils.GetModulePathName(out string name);
            return name;
        }

        private static void WithConfigManagerKey(string valueName, string value, Action action)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(CwaConfigMgrUtils.ConfigManagerInterfacePath))
                key.SetValue(valueName, value);
            try
            {
                action();
            }
            finally
            {
                // Passing false keeps cleanup from throwing when the key is already gone.
                Registry.CurrentUser.DeleteSubKeyTree(CwaConfigMgrUtils.ConfigManagerInterfacePath, false);
            }
        }

        private static void WithEmptyFolder(Action<string> action)
        {
            // A fresh GUID-named folder cannot already hold the library, so loading from it fails
            // unless another source supplies the library.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                action(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LoadsFromAFolderThatHoldsTheLibraryAndKeepsAGivenHandle()
        {
            Assert.NotEqual(IntPtr.Zero, CwaConfigMgrUtils.GetConfigMgrLibHandle(IntPtr.Zero, PlaceholderFolder));
            // A nonzero handle comes back unchanged even for a folder that does not exist.
            Assert.Equal(new IntPtr(1234), CwaConfigMgrUtils.GetConfigMgrLibHandle(new IntPtr(1234), "/nonexistent"));
        }

        [Fact]
        public void RegistryStageLoadsTheLibraryWhereTheFoldersLackIt()
        {
            string library = Path.Combine(PlaceholderFolder, CwaConfigMgrUtils.ConfigManagerLibName);
            WithEmptyFolder(folder =>
            {
                // Checking for zero first proves that the later nonzero handle comes from the
                // registry value, not from the folder.
                Assert.Equal(IntPtr.Zero, CwaConfigMgrUtils.GetConfigMgrLibHandle(IntPtr.Zero, folder));
                WithConfigManagerKey(ThisArchitecture(), library, () =>
                    Assert.NotEqual(IntPtr.Zero, CwaConfigMgrUtils.GetConfigMgrLibHandle(IntPtr.Zero, folder)));
            });
        }

        [Fact]
        public void ModulePathIsTheUserValueForThisArchitecture()
        {
            string architecture = ThisArchitecture();
            WithConfigManagerKey(architecture, "/opt/module.so", () =>
                Assert.Equal("/opt/module.so",
                    CwaConfigMgrUtils.GetModulePath(CwaConfigMgrUtils.ConfigManagerInterfacePath, architecture)));
            // A value written under the other architecture's name is not read, so the lookup
            // yields an empty string.
            WithConfigManagerKey(architecture == "X86" ? "X64" : "X86", "/opt/module.so", () =>
                Assert.Equal("",
                    CwaConfigMgrUtils.GetModulePath(CwaConfigMgrUtils.ConfigManagerInterfacePath, architecture)));
        }

        [Fact]
        public void ArmProcessorArchitectureNamesARM64()
        {
            // The variable is process-wide, so its old value is restored in finally. Restoring
            // null removes the variable if it was unset.
            string saved = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "ARM64");
            try
            {
                Assert.Equal("ARM64", ThisArchitecture());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", saved);
            }
        }
    }
}
