using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.CodeDom.Compiler;

namespace PrefPanel.Properties
{
    [CompilerGenerated]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default
        {
            get => defaultInstance;
        }
        public Settings() { }

        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
    }

}
