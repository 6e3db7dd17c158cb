/*
 * Declares the auto-update enums and the P/Invoke entry points into a native updater helper
 * library, plus SetEvent from kernel32. Enum values cross the native boundary as plain integers,
 * so their order and explicit values must stay aligned with the native side.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PrefPanel
{
  #region Enum

  /// <summary>
  /// AutoUpadte policy owners
  /// </summary>
  public enum AUTOUPADTE_POLICY_OWNER
  {
    /// <summary>
    /// GPO
    /// </summary>
    GPO,

    /// <summary>
    /// Shared store config
    /// </summary>
    SHARED_CONFIG,

    /// <summary>
    /// Command Line
    /// </summary>
    COMMAND_LINE,

    /// <summary>
    /// User
    /// </summary>
    USER,

    /// <summary>
    /// Store Front
    /// </summary>
    STOREFRONT,

    /// <summary>
    /// Default
    /// </summary>
    DEFAULT
  };

  /// <summary>
  /// Returned by GetAutoUpdateState; its numeric values are what the native helper returns.
  /// </summary>
  public enum AUTOUPDATE_STATE
  {
    /// <summary>
    /// The members that follow take 1, 2 and 3 in declaration order.
    /// </summary>
    AUTO_ENABLED = 0,
    /// <summary>
    /// Manual
    /// </summary>
    MANUAL_ENABLED,

    /// <summary>
    /// Disabled
    /// </summary>
    DISABLED,
    /// <summary>
    /// Default
    /// </summary>
    NOT_CONFIGURED
  };
  #endregion
  /// <summary>
  /// Indicate autoupdate helper funtion
  /// </summary>
  static public class NativeUpdaterHelper
  {
    /// <summary>
    /// policyInfo is passed through as a raw pointer, so the caller owns whatever memory it points
    /// to.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern AUTOUPDATE_STATE GetAutoUpdateState(IntPtr policyInfo);

    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern AUTOUPADTE_POLICY_OWNER GetAutoUpdatePolicyOwner();

    /// <summary>
    /// The caller allocates both StringBuilders and passes their sizes so the native code knows how
    /// much it may write; the int is a status result.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern int GetPrimaryStorefrontInfo(
      [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder szStoreURL,
      int dwStoreURLBuffSize,
      [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder szRegPath,
      int dwRegPathBuff);


    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern bool IsPreviousAdminInstall();


    /// <summary>
    /// No buffer size is passed, so the StringBuilder's capacity must already be large enough for
    /// the temporary path the native code writes.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern int CopyAUBinariesToTempLoc(
      [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder tempLocPath);

    /// <summary>
    /// AutoUpdateHelper sends each of its log lines through this call.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern void WriteUILog([In][MarshalAs(UnmanagedType.LPWStr)] string log);


    /// <summary>
    /// Without CharSet or CallingConvention this uses the P/Invoke defaults; it passes only a
    /// window handle and returns a status.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll")]
    public static extern uint BootstrapUpdaterValidation(IntPtr handleToWindow);

    /// <summary>
    /// Fills two caller-allocated buffers, each limited by the size passed after it.
    /// </summary>
    [DllImport("ObrotroReceiverUpdaterHelper.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    public static extern int CompareSelectedChannelVersion(
      [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder CWACDNVersion,
      int CWACDNVersionBuffSize,
      [Out][MarshalAs(UnmanagedType.LPWStr)] StringBuilder CWAInstalledVersion,
      int CWAInstalledVersionBuffSize);

    [DllImport("ObrotroReceiverUpdaterHelper.dll")]
    public static extern void SetUpdaterCheckStatus(uint dwStatus);

    /// <summary>
    /// Signals a Win32 event handle, returning false if the call fails.
    /// </summary>
    [DllImport("kernel32.dll")]
    public static extern bool SetEvent(IntPtr hEvent);
  }
}
