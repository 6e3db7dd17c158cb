namespace PrefPanel
{
    /// <summary>
    /// A plugin entry of the preferences window, as listed by IMainModel.UpdatePluginList.
    /// </summary>
    public class PluginType
    {
    }
}
