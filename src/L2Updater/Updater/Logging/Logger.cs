using System;
using System.IO;

namespace L2Updater.Updater.Logging
{
    /// <summary>
    /// Appends time, level and text to the log file in the launcher's folder; safe from several
    /// threads.
    /// </summary>
    public static class Logger
    {
        public enum Level
        {
            Info,
            Error
        }

        private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "L2Updater.log");

        private static readonly object _lock = new object();

        public static void Log(string text)
        {
            Log(Level.Info, text);
        }

        public static void Log(Level level, string text)
        {
            lock (_lock)
            {
                File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {text}{Environment.NewLine}");
            }
        }
    }
}
