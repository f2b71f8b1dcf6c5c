/*
 * Keeps a single application log file in the application data folder and appends timestamped,
 * level-tagged rows to it. A static level threshold decides which calls are written, and the same
 * lock guards each append and read. After each write, the row can be forwarded to an optional
 * LogEvent subscriber. Helpers let callers read, open, email or delete the file, and trim it once
 * it grows past a size limit.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace GarreLor.Classes
{
    public static class LogManager
    {
        /// <summary>
        /// Threshold values for Level. A message is written only when its LogTypeEnum number is at
        /// or below this, so None (0) blocks every type and the highest value passes all of them.
        /// </summary>
        public enum LogLevelEnum
        {
            None = 0,
            Critical = 1,
            Warning = 2,
            Information = 3,
            Debug = 4,
            DebugJALVEFEN = 5
        }

        public enum LogTypeEnum
        {
            Critical = 1,
            Warning = 2,
            Information = 3,
            Debug = 4
        }

        public delegate void LogEventHandler(string log);

        public static LogEventHandler LogEvent = null;
        /// <summary>
        /// Shared by Log and GetLog, so an append never overlaps a read or another append.
        /// </summary>
        private static object lockObj = new object();
        private static string logFullName = null;
        /// <summary>
        /// Defaults to Critical, so only Critical messages are written until Level is raised.
        /// </summary>
        private static LogLevelEnum logLevel = LogLevelEnum.Critical;
        private static bool disableGUIUpdates = false;

        static LogManager()
        {
            logFullName = Path.Combine
                          (
                              Common.Folders.ApplicationData,
                              "GarreLor.log"
                          );
        }

        public static void Log
            (
                string module,
                string message
            )
        {
            Log(module, message, LogTypeEnum.Information);
        }

        public static void Log
            (
                string module,
                string message,
                LogTypeEnum logType
            )
        {
            // The cast relies on LogTypeEnum and LogLevelEnum sharing numbers. With Level =
            // Warning (2), an Information call (3) returns here and a Critical call (1) is
            // written.
            if ((LogLevelEnum)logType > logLevel)
                return;

            string row = null;

            string msgType = string.Empty;

            switch (logType)
            {
                case LogTypeEnum.Debug:
                    msgType = "DBG";
                    break;
                case LogTypeEnum.Critical:
                    msgType = "ERR";
                    break;
                case LogTypeEnum.Warning:
                    msgType = "WRN";
                    break;
                case LogTypeEnum.Information:
                    msgType = "INF";
                    break;
            }

            // Produces rows such as "day-month-year time.ffff: WRN: module: message".
            row = string.Format
            (
                "{0}: {1}: {2}: {3}",
                DateTime.Now.ToString("dd-MM-yy HH:mm:ss.ffff"),
                msgType,
                module,
                message
            );

            lock (lockObj)
            {
                try
                {
                    StreamWriter sw = File.AppendText(logFullName);
                    sw.WriteLine(row);
                    sw.Close();
                    sw.Dispose();
                }
                catch
                {
                }
            }

            // Runs after the lock is released, so the handler receives the row even when the file
            // write failed.
            if (LogEvent != null)
            {
                if (!disableGUIUpdates)
                {
                    LogEvent(row);
                }
            }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read, since the catch leaves res
        /// unset.
        /// </summary>
        public static string GetLog()
        {
            string res = null;

            lock (lockObj)
            {
                try
                {
                    StreamReader sr = new StreamReader(logFullName, System.Text.Encoding.ASCII);
                    res = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                }
                catch
                {
                }
            }

            return res;
        }

        public static void ShowLog()
        {
            Common.ExecuteProcess(logFullName);
        }

        /// <summary>
        /// Opens a mail URI whose body is a localized string, then puts the log text on the
        /// clipboard for the user to paste.
        /// </summary>
        public static void SendLogByEmail()
        {
            Common.ExecuteProcess
            (
                string.Format
                (
                    "mailto:loghelp@support.example?subject=GarreLor log dump&body={0}",
                    GlobalizationManager.GetString("IDS_RES09")
                )
            );
            string log = GetLog();
            if (!string.IsNullOrEmpty(log))
                System.Windows.Forms.Clipboard.SetText(log, System.Windows.Forms.TextDataFormat.Text);
        }
        
        /// <summary>
        /// Above about 5,000,000 bytes, the file is deleted and a new one is started with a
        /// Critical note. That note is written only when Level is Critical or higher.
        /// </summary>
        public static void CheckSize()
        {
            FileInfo fi = new FileInfo(logFullName);

            if (fi.Exists && fi.Length > 5000000)
            {
                Delete();

                LogManager.Log
                (
                    GetCurrentMethodName(),
                    "previous log file deleted due to max file size exceeded",
                    LogTypeEnum.Critical
                );
            }
        }

        public static void Delete()
        {
            if (File.Exists(logFullName))
            {
                try
                {
                    File.Delete(logFullName);
                }
                catch (Exception ex)
                {
                    // Written to the same file that could not be deleted.
                    LogManager.Log(GetCurrentMethodName(), "unable to delete log file: " + ex.Message, LogTypeEnum.Critical);
                }
            }
        }

        public static string GetCurrentMethodName()
        {
            // Frame 1 is the method that called this one, not GetCurrentMethodName itself.
            MethodBase m = new StackFrame(1).GetMethod();
            // Strips the namespace from the type name. For example, a call from CheckSize gives
            // "<module file>.LogManager.CheckSize()".
            return m.Module.Name + "." + m.DeclaringType.FullName.Replace(m.DeclaringType.Namespace + ".", "") + "." + m.Name + "()";
        }

        public static LogLevelEnum Level
        {
            set { logLevel = value; }
            get { return logLevel; }
        }

        /// <summary>
        /// When true, rows are still written to the file but LogEvent is not raised.
        /// </summary>
        public static bool DisableGUIUpdates
        {
            set { disableGUIUpdates = value; }
            get { return disableGUIUpdates; }
        }

        public static string FileName
        {
            get { return logFullName; }
        }
    }
}
