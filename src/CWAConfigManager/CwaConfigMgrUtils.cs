/*
 * Finds and loads the native ConfigManagerInterface.dll, plus the SSL, cpprest and settings
 * libraries it is loaded alongside, through kernel32 LoadLibrary, and returns its module handle.
 * GetConfigMgrLibHandle tries three sources in turn: a caller-supplied folder, the application's
 * base directory, then per-module paths read from the registry. Registry reads try HKLM first and
 * fall back to HKCU only when the HKLM key is absent. GetModulePathName supplies the value name
 * (ARM64, X64 or X86) used to pick the per-module path. In each attempt the companion libraries
 * are loaded before the interface library.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;

namespace CWAConfigManager
{
    public static class CwaConfigMgrUtils
    {
        /// <summary>
        /// These file names are joined to a folder with Path.Combine. The registry paths below
        /// instead name keys whose architecture-named values hold complete paths, which are passed
        /// to LoadLibrary unchanged.
        /// </summary>
        public const string ConfigManagerCppRestLibName = "cpprest143_2_10.dll";
        public const string ConfigManagerSslSdkLibName = "cck.dll";
        public const string ConfigManagerSettingsLibName = "SettingsInterface.dll";
        public const string ConfigManagerLibName = "ConfigManagerInterface.dll";

        public const string ConfigManagerInterfacePath = @"Software\Obrotro\Receiver\Modules\ConfigManagerInterface.dll";
        public const string SettingsInterfacePath = @"Software\Obrotro\Receiver\Modules\SettingsInterface.dll";
        public const string CppRestSdkPath = @"Software\Obrotro\Receiver\Modules\cpprest143_2_10.dll";
        public const string SslSdkPath = @"Software\Obrotro\Receiver\Modules\cck.dll";
        /// <summary>
        /// GetInstallPath picks this key when the operating system is 64-bit, and the X86 key below
        /// when it is not.
        /// </summary>
        public const string CWARegistryLocationX64 = @"Software\Wow6432Node\Obrotro\Install\ICA Client";
        public const string CWARegistryLocationX86 = @"Software\Obrotro\Install\ICA Client";
        public const string CWALaunchLocation = "InstallFolder";

        /// <summary>
        /// The path is marshalled as an ANSI string. A zero return means the load failed.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        /// <summary>
        /// Get processor archtecture
        /// </summary>
        /// <param name="platformSpecificPathName">Processor archtecture corresponding to process</param>
        public static void GetModulePathName(out string platformSpecificPathName)
        {
            // ARM64 is matched as a case-insensitive substring, so "arm64" also counts. Otherwise
            // the bitness of the current process, not of the OS, decides, so a 32-bit process on
            // 64-bit Windows gets X86.
            string procArch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            
            if (!string.IsNullOrEmpty(procArch) && procArch.IndexOf("ARM64", StringComparison.OrdinalIgnoreCase) >= 0)
            {
               platformSpecificPathName = "ARM64";
            }
            else if (Environment.Is64BitProcess)
            {
                platformSpecificPathName = "X64";
            }
            else
            {
                platformSpecificPathName = "X86";
            }
        }

        /// <summary>
        /// Get the corresponding registry path of a library
        /// </summary>
        /// <param name="modulePath">registry path of input library</param>
        /// <param name="moduelName">folder path(X86, X64 or ARM64) needs to be joined to registry path</param>
        /// <returns> registry path string </returns>
        public static string GetModulePath(string modulePath, string moduelName)
        {
            // Starting empty means every failure path returns "" rather than null.
            string returnPath = String.Empty;
            try
            {
                // OpenSubKey returns null for a missing key, which is what routes the lookup to
                // HKCU. If the key exists but lacks the value, GetValue returns null and ToString
                // throws; the catch below then returns "".
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(modulePath))
                {
                    if (registryKey != null)
                    {
                        returnPath = registryKey.GetValue(moduelName).ToString();
                    }
                    else
                    {
                        using (RegistryKey userKey = Registry.CurrentUser.OpenSubKey(modulePath))
                        {
                            if (userKey != null)
                                returnPath = userKey.GetValue(moduelName).ToString();
                        }
                    }
                }
                // A missing path is only traced; callers get "" and must handle it themselves.
                if (string.IsNullOrEmpty(returnPath))
                {
                    Trace.WriteLine("ERROR: Couldn't read " + modulePath + " dll registry path");
                }
                return returnPath;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception occured: " + ex.Message);
                return returnPath;
            }
        }

        /// <summary>
        /// Returns the receiver install path:
        /// </summary>
        private static string GetInstallPath()
        {
            string returnPath = String.Empty;

            try
            {
                // The key is chosen by OS bitness, unlike GetModulePathName, which looks at the
                // process.
                string RegistryLocation = (Environment.Is64BitOperatingSystem) ? CWARegistryLocationX64 : CWARegistryLocationX86;
                using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(RegistryLocation))
                {
                    if (registryKey != null)
                        returnPath = registryKey.GetValue(CWALaunchLocation).ToString();
                    else
                    {
                        using (RegistryKey userKey = Registry.CurrentUser.OpenSubKey(RegistryLocation))
                        {
                            if (userKey != null)
                                returnPath = userKey.GetValue(CWALaunchLocation).ToString();
                        }
                    }
                }
                return returnPath;
            }
            catch (Exception e)
            {
                // Failures here go to the console rather than to Trace, and the method returns "".
                Console.WriteLine("Exception caught: {0}", e);
                return returnPath;
            }
        }

        /// <summary>
        /// Load a handle of the library. Return zero if the library handle load fails
        /// </summary>
        /// <param name="handle">Already passed handle</param>
        /// <param name="path">Desired path to load the handle onto</param>
        public static IntPtr GetConfigMgrLibHandle(IntPtr handle, string path)
        {
            // A nonzero handle passed in is returned unchanged and nothing is loaded.
            IntPtr sdkHandle = handle;
            // if handle load has already failed, try loading the library using the input path variable (and its respective dependencies)
            if (sdkHandle == IntPtr.Zero && !string.IsNullOrEmpty(path))
            {
                // If the SSL library is not in the given folder, it is retried from the install
                // folder. When the install path is "", Path.Combine("", "cck.dll") yields
                // "cck.dll", so LoadLibrary falls back to its normal search order.
                IntPtr sslHandle = LoadLibrary(Path.Combine(path, ConfigManagerSslSdkLibName));
                if (sslHandle == IntPtr.Zero)
                    LoadLibrary(Path.Combine(GetInstallPath(), ConfigManagerSslSdkLibName));
                // The handles from the cpprest and settings loads are discarded. Only the
                // interface library's handle decides whether this attempt succeeded.
                LoadLibrary(Path.Combine(path, ConfigManagerCppRestLibName));
                LoadLibrary(Path.Combine(path, ConfigManagerSettingsLibName));
                sdkHandle = LoadLibrary(Path.Combine(path, ConfigManagerLibName));
                if (sdkHandle == IntPtr.Zero)
                {
                    Trace.WriteLine("ERROR: Input path is not empty but couldn't load ConfigManagerInterface.dll");
                }
            }

            // if handle load has already failed, try loading the library using the application's base directory path (and its respective dependencies)
            if (sdkHandle == IntPtr.Zero)
            {
                // This attempt runs whenever the previous one produced no handle, including when
                // the path argument was empty.
                string baseDirPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!string.IsNullOrEmpty(baseDirPath))
                {
                    IntPtr sslHandle = LoadLibrary(Path.Combine(baseDirPath, ConfigManagerSslSdkLibName));
                    if (sslHandle == IntPtr.Zero)
                        LoadLibrary(Path.Combine(GetInstallPath(), ConfigManagerSslSdkLibName));
                    LoadLibrary(Path.Combine(baseDirPath, ConfigManagerCppRestLibName));
                    LoadLibrary(Path.Combine(baseDirPath, ConfigManagerSettingsLibName));
                    sdkHandle = LoadLibrary(Path.Combine(baseDirPath, ConfigManagerLibName));
                }
            }

            // if handle load has already failed, try loading the library using the CWA registry path
  		    if (sdkHandle == IntPtr.Zero)
            {
                // The architecture name is the value read under each module's key, for example
                // "X64" on a 64-bit process.
                string procArchitecture = String.Empty;
                GetModulePathName(out procArchitecture);
                // Each library's path comes from its own registry key. A failed read yields "" and
                // is traced inside GetModulePath.
                string sslPath = GetModulePath(SslSdkPath, procArchitecture);
                LoadLibrary(sslPath);
                string cppPath = GetModulePath(CppRestSdkPath, procArchitecture);
                LoadLibrary(cppPath);
                string settingsPath = GetModulePath(SettingsInterfacePath, procArchitecture);
                LoadLibrary(settingsPath);
                string configPath = GetModulePath(ConfigManagerInterfacePath, procArchitecture);
                sdkHandle = LoadLibrary(configPath);
                if(sdkHandle == IntPtr.Zero)
                {
                    Trace.WriteLine("ERROR: Couldn't load ConfigManagerInterface.dll from registry path");
                }               
            }
            // IntPtr.Zero here means all three sources failed.
            return sdkHandle;
        }
    }
}
