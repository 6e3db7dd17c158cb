namespace UpdaterServiceUtility.Models
{
  /// <summary>
  /// A message sent to or received from the updater service, one JSON line each.
  /// </summary>
  public class NamedPipeMessage
  {
    public MessageType MessageType { get; set; }
  }
}
