using System;
using System.IO;

namespace LORVEVIK.Helper
{
    /// <summary>
    /// Appends time-stamped lines to log.txt in the working directory. Textures load on worker
    /// threads too, so writes are serialized.
    /// </summary>
    public static class LogHelper
    {
        private const string logFilename = "log.txt";
        private static readonly object writeLock = new object();

        public static void Write(string message)
        {
            lock (writeLock)
            {
                File.AppendAllText(logFilename, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
    }
}
