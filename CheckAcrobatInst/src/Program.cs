/*
 * Checks for an Acrobat Reader COM control and, when none is found, launches the application named
 * in a configuration file and waits for it to finish. Main takes the configuration file name from
 * a "param=" argument and resolves it against the executable's directory. It then probes through
 * TestAcrobat and reads the "app" and "param" keys through AppParams. Each outcome is reported
 * through LogTrace, which appends timestamped lines to a log in the all-users application data
 * folder.
 */
using System;
using System.Text;
using System.IO;

namespace CheckAcrobatInst
{
    class Program
    {
        static void Main(string[] args)
        {
            string param = "";
            string configurationFile = "CheckAcrobatInst.txt";
            string traceFile = "CheckAcrobatInst.log";
            LogTrace log = new LogTrace(traceFile);

            // read params
            for (int i = 0; i < args.Length; i++)
            {
                // With several "param=" arguments the last one wins; the prefix match ignores
                // case.
                param = "param=";
                if (args[i].StartsWith(param, StringComparison.CurrentCultureIgnoreCase))
                    configurationFile = args[i].Substring(param.Length);
            }

            string dirExe = AppDomain.CurrentDomain.BaseDirectory;
            string configurationFileFull = Path.Combine(dirExe, configurationFile);
            // A missing configuration file ends the run before any Acrobat probe.
            if ((configurationFile != string.Empty) && (!File.Exists(configurationFileFull)))
            {
                log.Trace("configuration file error.");
                return;
            }

            TestAcrobat testAcrobat = new TestAcrobat(log);

            string version = "";
            if (testAcrobat.TestAcroInstalled(ref version))
            {
                log.Trace(string.Format("Acrobat reader found version:{0}.", version));
                return;
            }
           
            string appToStart = "";
            string appArguments = "";
            try
            {
                AppParams appParams = new AppParams(configurationFileFull);
                appToStart = appParams.GetConfigurationVariable("app");
                appArguments = appParams.GetConfigurationVariable("param");

                // An empty app value means the key is absent or the file could not be read, so
                // nothing is started.
                if (appToStart == string.Empty)
                {
                    log.Trace("Acrobat reader not found; no application started");
                    return;         
                }

                // Path.Combine returns appToStart unchanged when it is an absolute path; a
                // relative one is taken from the executable's directory.
                string appToStartPath = Path.Combine(dirExe, appToStart);
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(appToStartPath, appArguments);

                log.Trace(string.Format("Acrobat reader not found; started application:{0} params:{1}.", appToStartPath, appArguments));

                // wait test process
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                // Start or wait failures land here; appToStart holds whatever was read before the
                // failure.
                log.Trace(string.Format("errors executing application:{0} error:{1}", appToStart, ex.Message));
            }
        }
    }

    class LogTrace
    {
        string traceFileNameComplete = "";

        /// <summary>
        /// The log path is built once, from the common application data folder returned by the
        /// shell call plus the given file name.
        /// </summary>
        public LogTrace(string traceFileName)
        {
            // find commond directory
            StringBuilder path = new StringBuilder(260); //MAX_PATH = 260
            Win32.SHGetSpecialFolderPath(IntPtr.Zero, path, Win32.CSIDL_COMMON_APPDATA, false);
            traceFileNameComplete = Path.Combine(path.ToString(), traceFileName);
        }

        private string GetDataOra()
        {
            // Produces text like "date time:7"; milliseconds are not zero-padded, and the clock is
            // read three times.
            return string.Format("{0} {1}:{2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString(), DateTime.Now.Millisecond.ToString());
        }

        private string FormatMessageLog(string message)
        {
            return string.Format("[{0}] {1}", GetDataOra(), message);
        }

        public void Trace(string message)
        {
            if (traceFileNameComplete != string.Empty)
            {
                try
                {
                    // Each message opens the file in append mode and closes it again, so earlier
                    // lines stay on disk; any write error is swallowed and that message is lost.
                    StreamWriter sw = new StreamWriter(traceFileNameComplete, true, Encoding.UTF8);
                    sw.WriteLine(FormatMessageLog(message));
                    sw.Flush();
                    sw.Close();
                }
                catch
                {
                }
            }
        }
    }

}
