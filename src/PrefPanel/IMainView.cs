using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace PrefPanel
{
    /// <summary>
    /// Contract for the preferences window; the presenter subscribes to these events and pushes
    /// text and lists back through the properties.
    /// </summary>
    public interface IMainView
    {
        /// <summary>
        /// Event when the show details in update is clicked.
        /// </summary>
        event EventHandler UpdateButtonClicked;

        /// <summary>
        /// Event when the update again button is clicked in system info tag.
        /// </summary>
        event EventHandler SystemInfoButtonClicked;

        /// <summary>
        /// Event when the OK button is clicked.
        /// </summary>
        event EventHandler OkButtonClicked;

        /// <summary>
        /// Event when the user clicks on the copyright link.
        /// </summary>
        event EventHandler copyRightLinkClicked;

        /// <summary>
        /// Version string to be displayed in the update tag.
        /// </summary>
        string versionString { get; set; }

        /// <summary>
        /// Update string to be displayed in the update tag.
        /// </summary>
        string updateString { get; set; }

        /// <summary>
        /// Content list to be displayed in the system info tab.
        /// </summary>
        List<LogError> updateInfo { get; set; }

        /// <summary>
        /// Event triggered when user clikcs advance link on the system information tab.
        /// </summary>
        event AdvanceLinkClicked advanceLinkClicked;

        /// <summary>
        /// Event when the main form is closed
        /// </summary>
        event EventHandler formClosed;

        /// <summary>
        /// Event when plugin label is clicked
        /// </summary>
        event PluginLabelClicked PluginLabelClicked;
        /// <summary>
        /// Raised when the gateway selection changes; its handler signature comes from the
        /// AgSelectionChanged delegate.
        /// </summary>
        event AgSelectionChanged AgSelectionChanged;
        /// <summary>
        /// Disable update button when no updated is avialble.
        /// </summary>
        /// <param name="enable"></param>
        void enableUpdateButton(bool enable);

        /// <summary>
        /// Conditionally remove update tab.
        /// </summary>
        /// <param name="remove">true to remove, false otherwise</param>
        void removeUpdateCheck(bool remove);

    }
    /// <summary>
    /// A value type, so copies taken from updateInfo are independent; changing one does not change
    /// the list entry.
    /// </summary>
    public struct LogError
    {
        public uint Id;
        public uint Code;
        /// <summary>
        /// String fields default to null in a default-constructed struct, so readers should not
        /// assume text is present.
        /// </summary>
        public string Text;
        public string TimeStamp;
        public string Message;
        public string Parameter;
        public uint Flags;
    }
}
