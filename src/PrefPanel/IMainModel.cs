using System.Collections.Generic;


namespace PrefPanel
{
    /// <summary>
    /// Contract the presenter uses to read plugin, update, system information and VPN data, and to
    /// apply password and gateway settings.
    /// </summary>
    public interface IMainModel
    {
        /// <summary>
        /// Update the plugin list
        /// </summary>
        /// <param name="list">List to record the PluginList</param>
        void UpdatePluginList(out List<PluginType> list);

        /// <summary>
        /// Method to generate the menu items or list of plugins.
        /// Generates html code
        /// </summary>
        /// <param name="PluginStore">PluginStore information</param>
        /// <param name="guid">Guid of the plugin in focus</param>
        /// <returns>HTML string</returns>
        string generateMenuList(string PluginStore, string guid);
        /// <summary>
        /// Check if the StartCommand is present in the registry.
        /// </summary>
        /// <param name="PluginStore">PluginStore containing Start Command</param>
        /// <param name="guid">Guid of the plugin</param>
        /// <returns>Return true if Startcommand is found</returns>
        bool checkForStartCommand(string PluginStore, string guid);

        /// <summary>
        /// Generate the last update information
        /// </summary>
        /// <returns>string to be display</returns>
        string generateLastUpdateInfo(out List<LogError> errorList);

        /// <summary>
        /// Has no documentation; callers get only the returned string, with no error list or
        /// success flag.
        /// </summary>
        string getVersion();

        /// <summary>
        /// Check if the new Update is avilabe or not
        /// </summary>
        void checkForUpdate();

        /// <summary>
        /// Get the list of VPN templates if available and allow user to select a value
        /// </summary>
        /// <param name="vpnTemplate">The list of the vpn templates</param>
        /// <param name="selectedIndex">the selected vpn index</param>
        /// <returns>True if the VPN options is available, false if otherwise.</returns>
        bool getVPNList(out string[] vpnTemplate, out uint selectedIndex);

        /// <summary>
        /// Delete Password if Saved Passwords are disabled.
        /// </summary>
        void deletePassword();

        /// <summary>
        /// Call plugins to save the their changes
        /// </summary>
        void saveAGChanges();
        /// <summary>
        /// Takes the gateway server as a string; unlike saveAGChanges, it is given the value to
        /// store rather than reading it.
        /// </summary>
        void saveAgChangesLocally(string agServer);

        /// <summary>
        /// Retry to update the system info.
        /// </summary>
        string updateSysInfo(string lastUpdate, IList<LogError> lastUpdateErrors);
    }
}
