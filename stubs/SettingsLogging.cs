// Stand-in for the settings component's logging contract (outside code, not available here):
// only the interface that TracerLogger implements and the log levels it is given.
using System;

namespace Citrix.Settings.Common.Logging
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    public interface ILogger
    {
        void Log(LogLevel level, string message);
        void Debug(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);
        void Error(string message, Exception exception);
        void LogAot(string message);
    }
}
