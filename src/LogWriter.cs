/*
 * Appends timestamped lines, with millisecond precision, to a log file beside the program, one
 * line per call.
 */
using System;
using System.IO;

namespace EmuPSS
{
    // Program log file (EmuPSS.log beside the program)
    public static class LogWriter
    {
        private static readonly object sync = new object();

        public static string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmuPSS.log");

        public static void LogWrite(string message)
        {
            // The lock keeps lines from concurrent calls in this process whole and one after
            // another.
            lock (sync)
            {
                // I/O and access failures are swallowed, so they never reach the caller and that
                // line is lost.
                try
                {
                    File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, message, Environment.NewLine));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
