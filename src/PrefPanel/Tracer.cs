/*
 * Sends trace text to one CdfTrace instance built in the static constructor, and adapts the
 * settings library's ILogger onto it by tagging each message with its level.
 */
using System;

namespace PrefPanel
{
    public static class Tracer
    {
        private static CdfTrace cdf;
        private static readonly Guid PrefPanelGuid = new Guid("24AB1A90-AB3F-46d1-B0B8-699F3961CB5E");

        /// <summary>
        /// Runs once before first use, so both WriteLine overloads share one CdfTrace instance.
        /// </summary>
        static Tracer()
        {
            cdf = new CdfTrace(PrefPanelGuid, "Receiver_About");
        }

        public static void WriteLine(string format, params object[] args)
        {
            cdf.TraceMsg(format, args);
        }

        public static void WriteLine(string message)
        {
            cdf.TraceMsg(message);
        }
    }
    public class TracerLogger: Citrix.Settings.Common.Logging.ILogger
    {
        public void Log(Citrix.Settings.Common.Logging.LogLevel level, string message) => Tracer.WriteLine("[{0}] {1}", level, message);
        /// <summary>
        /// The message goes in as a format argument, so braces in it are never read as
        /// placeholders.
        /// </summary>
        public void Debug(string message) => Tracer.WriteLine("[Debug] {0}", message);
        public void Info(string message) => Tracer.WriteLine("[Info] {0}", message);
        public void Warning(string message) => Tracer.WriteLine("[Warning] {0}", message);
        public void Error(string message) => Tracer.WriteLine("[Error] {0}", message);
        /// <summary>
        /// Composite formatting renders the exception through its ToString, so its type, message
        /// and stack trace follow the colon.
        /// </summary>
        public void Error(string message, Exception exception) => Tracer.WriteLine("[Error] {0}: {1}", message, exception);
        public void LogAot(string message) => Tracer.WriteLine("[AOT] {0}", message);
    }
}
