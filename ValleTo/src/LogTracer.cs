#region

using System;
using System.IO;

#endregion

/// <summary>
/// Trace log of ValleTo: timestamped lines appended to the log file, only when logging is on (a
/// file was given with -log). The using directives of the program name it as LogTracer (global),
/// LogTracer.Tracer (the kind of each line) and the namespaces LogTracerPack and logtracer.
/// </summary>
public class LogTracer
{
    /// <summary>
    /// Kind of a trace line, written after its timestamp.
    /// </summary>
    public enum Tracer
    {
        START,
        ERROR,
        INFO,
        STOP
    }

    private readonly string log_trace_file;
    private bool log_trace_run;

    /// <summary>
    /// log_trace_run turns logging on; the connection string and the last three values are taken
    /// as ValleTo passes them and not used: this tracer writes to the file only.
    /// </summary>
    public LogTracer(string log_trace_file, bool log_trace_run, bool log_trace_run_debugmode, string log_trace_connection_string,
        bool opzione, int valore1, int valore2)
    {
        this.log_trace_file = log_trace_file;
        this.log_trace_run = log_trace_run && log_trace_file != String.Empty;
    }

    public void Trace_Start(string text_to_log)
    {
        Trace(Tracer.START, text_to_log);
    }

    public void Trace_Error(string text_to_log)
    {
        Trace(Tracer.ERROR, text_to_log);
    }

    public void Trace_Information(string text_to_log)
    {
        Trace(Tracer.INFO, text_to_log);
    }

    public void Trace_Stop(string text_to_log)
    {
        Trace(Tracer.STOP, text_to_log);
    }

    /// <summary>
    /// Ends the log: lines traced after it are dropped, so a second stop writes nothing.
    /// </summary>
    public void StopLog()
    {
        log_trace_run = false;
    }

    private void Trace(Tracer tipo, string text_to_log)
    {
        if (!log_trace_run) return;
        // Each line opens, appends and closes the file, so the lines written survive a crash; a
        // write error never stops the upgrade.
        try
        {
            File.AppendAllText(log_trace_file,
                string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] {1} {2}{3}", DateTime.Now, tipo, text_to_log, Environment.NewLine));
        }
        catch
        {
        }
    }
}

namespace LogTracerPack
{
}

namespace logtracer
{
}
