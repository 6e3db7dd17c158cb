namespace UpdaterServiceUtility.Models
{
  /// <summary>
  /// Kinds of message exchanged with the updater service over its named pipe.
  /// </summary>
  public enum MessageType
  {
    TriggerUpdateInstallation,
    InstallationStart,
    Error,
    Disconnect
  }
}
