using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace GarreLor.Tests
{
    /// <summary>Where the build put the programs, and how a test starts one of them under Mono.</summary>
    static class TestPaths
    {
        public static readonly string Root = FindRoot();
        public static readonly string Build = Path.Combine(Root, "build");
        public static readonly string EmptyDb = Path.Combine(Build, "GarreLor", "GarreLorEmpty.sdf");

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

        /// <summary>An exe under Mono, started in its own folder.</summary>
        public static ProcessStartInfo MonoStartInfo(string exe, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return psi;
        }

        /// <summary>Runs an exe under Mono and returns its exit code.</summary>
        public static int RunMono(string exe, string args, Action<ProcessStartInfo> setup = null, int timeoutMs = 60000)
        {
            var psi = MonoStartInfo(exe, args);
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

        /// <summary>The device stand-in (stubs/device) on a new pty at the given path, with its serial number if given.</summary>
        public static Process StartDevice(string pty, string serialNumber = "")
        {
            Process device = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(Root, "stubs", "device", "lorratix2_sim.py") + "\" \"" + pty + "\" " + serialNumber) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(pty); i++)
                Thread.Sleep(50);
            return device;
        }
    }
}
