/*
 * Contract for an update started through the service or launched directly, implemented by
 * AutoUpdateHelper.
 */
namespace PrefPanel
{
  public interface IAutoUpdateHelper
  {
    uint CheckForUpdates();
    void AdminCheckForUpdates(string tempLocPath);
  }
}
