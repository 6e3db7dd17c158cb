namespace UpdaterServiceUtility.Models
{
  /// <summary>
  /// Asks the updater service to trigger update installation.
  /// </summary>
  public class UpdateMessage : NamedPipeMessage
  {
  }
}
