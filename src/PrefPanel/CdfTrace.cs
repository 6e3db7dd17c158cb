using System;
using System.Diagnostics;

namespace PrefPanel
{
    /// <summary>
    /// Writes trace messages for one provider through System.Diagnostics.Trace, with the module
    /// name as the category.
    /// </summary>
    public class CdfTrace
    {
        private readonly string moduleName;

        /// <summary>
        /// The provider GUID names the trace session on Windows; System.Diagnostics.Trace has no
        /// use for it, so only the module name is kept.
        /// </summary>
        public CdfTrace(Guid providerGuid, string moduleName)
        {
            this.moduleName = moduleName;
        }

        public void TraceMsg(string format, params object[] args)
        {
            TraceMsg(string.Format(format, args));
        }

        public void TraceMsg(string message)
        {
            Trace.WriteLine(message, moduleName);
        }
    }
}
