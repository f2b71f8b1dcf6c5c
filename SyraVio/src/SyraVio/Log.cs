using System;
using System.IO;

namespace SyraVio
{
    /// <summary>
    /// Text log of the serial library: each call adds one line, with date and time, to the file it
    /// names. An empty path writes nothing, and a file that can't be written is passed over.
    /// </summary>
    public class Log
    {
        private static object lockFile = new object();

        public void WriteLOG(string path, string message)
        {
            if (string.IsNullOrEmpty(path))
                return;
            try
            {
                lock (lockFile)
                {
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}

// Named by "using General.Logs" in LORRATIXLoaderSerialParser.cs; its log is the Log above.
namespace General.Logs
{
}
