/*
 * Lists the four update-mode values a setting can hold.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PrefPanel
{
    public enum AUTOUPADTE_STATE
    {
        /// <summary>
        /// Value zero, so default and unset fields read as this.
        /// </summary>
        AUTO_ENABLED,
        MANUAL_ENABLED,
        DISABLED,
        NOT_CONFIGURED
    }
}
