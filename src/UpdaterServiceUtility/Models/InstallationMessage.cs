namespace UpdaterServiceUtility.Models
{
  /// <summary>
  /// The updater service's reply once installation has started, carrying the updater's exit code.
  /// </summary>
  public class InstallationMessage : NamedPipeMessage
  {
    public uint ExitCode { get; set; }
  }
}
