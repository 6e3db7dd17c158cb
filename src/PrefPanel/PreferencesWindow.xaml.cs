/*
 * Declares three callback signatures: an agServer selection, an advanced-link request filling out
 * parameters, and a plugin-label click.
 */
using System.Collections.Generic;
using System.Windows;

namespace PrefPanel
{
    public delegate void AgSelectionChanged(string agServer);
    public delegate List<PluginType> AdvanceLinkClicked(out string[] vpnTemplate, out uint index);
    public delegate void PluginLabelClicked(string PluginStore, string guid);
}
