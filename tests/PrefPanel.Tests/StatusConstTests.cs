/*
 * Checks that the plugin status codes in the 0x20 to 0x31 band are distinct.
 */
using System.Linq;
using System.Reflection;
using nsPrefPanel;
using Xunit;

namespace PrefPanel.Tests
{
    public class StatusConstTests
    {
        [Fact]
        public void EachPluginStateHasItsOwnCode()
        {
            // Reflection reads each public static AR_STATUS_PLUGIN_ field, so new plugin codes are
            // covered without editing the test.
            var pluginBand = typeof(Status_const).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(field => field.Name.StartsWith("AR_STATUS_PLUGIN_"))
                .Select(field => (uint)field.GetValue(null))
                .Where(code => code >= 0x20 && code <= 0x31)
                .ToList();

            Assert.Equal(pluginBand.Count, pluginBand.Distinct().Count());
        }
    }
}
