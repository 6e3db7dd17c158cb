/*
 * Runs each of the library's jobs once, in order, and prints the results to the console: tracing,
 * progress, native updater queries, an update check and config manager loading. The folder written
 * into the copy buffer is passed to the admin check, and the architecture from GetModulePathName
 * is passed to GetModulePath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using CWAConfigManager;
using PrefPanel;

namespace Example
{
    /// <summary>
    /// Runs the library's jobs: Example [line to trace] [config manager folder]
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Both arguments are optional. Without them the traced line is fixed, and the config
            // manager folder is configmgr beside the executable.
            string line = args.Length > 0 ? args[0] : "Preferences opened";
            string configFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configmgr");

            // Tracing and progress
            Trace.Listeners.Add(new ConsoleTraceListener());
            // The console listener added just above must be registered first for this line to
            // reach the console.
            new TracerLogger().Info(line);
            IProgress<int> progress = new SynchronousProgress<int>(percent => Console.WriteLine($"Progress: {percent}%"));
            progress.Report(50);
            progress.Report(100);

            // Update jobs
            INativeUpdaterHelperStub native = new NativeUpdaterHelperStub();
            Console.WriteLine($"Auto-update policy owner: {native.GetAutoUpdatePolicyOwner()}");
            Console.WriteLine($"Previous admin install: {native.IsPreviousAdminInstall()}");
            var tempLocPath = new StringBuilder(1024);
            int copyResult = native.CopyAUBinariesToTempLoc(tempLocPath);
            Console.WriteLine($"Copied AU binaries: {copyResult}, to {tempLocPath}");
            IAutoUpdateHelper autoUpdate = new AutoUpdateHelper();
            // The admin check is started only when the copy returned 0, which is the result the
            // tests treat as success.
            if (copyResult == 0)
            {
                autoUpdate.AdminCheckForUpdates(tempLocPath.ToString());
            }
            Console.WriteLine($"CheckForUpdates: {autoUpdate.CheckForUpdates()}");

            // Config manager loading
            IntPtr handle = CwaConfigMgrUtils.GetConfigMgrLibHandle(IntPtr.Zero, configFolder);
            Console.WriteLine($"Config manager handle from {configFolder}: 0x{handle.ToInt64():X}");
            CwaConfigMgrUtils.GetModulePathName(out string architecture);
            string modulePath = CwaConfigMgrUtils.GetModulePath(CwaConfigMgrUtils.ConfigManagerInterfacePath, architecture);
            Console.WriteLine($"Module path for {architecture}: \"{modulePath}\"");
        }
    }
}
