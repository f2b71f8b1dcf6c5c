using System;
using System.Diagnostics;
using System.IO;

namespace GarreLor.Tests
{
    /// <summary>Where the build put the programs, and how a test starts one of them under Mono.</summary>
    static class TestPaths
    {
        public static readonly string Root = FindRoot();
        public static readonly string Build = Path.Combine(Root, "build");

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "GarreLor.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "garrelor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs an exe under Mono and returns its exit code.</summary>
        public static int RunMono(string exe, string args, Action<ProcessStartInfo> setup = null, int timeoutMs = 60000)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            setup?.Invoke(psi);
            using (var p = Process.Start(psi))
            {
                if (!p.WaitForExit(timeoutMs))
                {
                    p.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                return p.ExitCode;
            }
        }
    }
}
