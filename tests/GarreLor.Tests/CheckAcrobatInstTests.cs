/*
 * Runs the built CheckAcrobatInst.exe under Mono with a settings file in a new temporary folder,
 * then checks three things: its exit code, the log it writes into that folder, and, when an
 * application is configured, what that application received. The helper Run points XDG_DATA_DIRS
 * at the test folder, so each test gets its own log file. In both cases the exit code is 0, so
 * only the log and the output file tell success from failure.
 */
using System.IO;
using Xunit;

namespace GarreLor.Tests
{
    public class CheckAcrobatInstTests
    {
        static readonly string Exe = Path.Combine(TestPaths.Build, "CheckAcrobatInst", "CheckAcrobatInst.exe");

        // The log goes to the common application-data folder, which the shell32 stand-in reads from XDG_DATA_DIRS.
        static int Run(string dataDir, string args)
        {
            // The callback changes only the child's environment, so the test process keeps its own
            // XDG_DATA_DIRS.
            return TestPaths.RunMono(Exe, args, psi => psi.EnvironmentVariables["XDG_DATA_DIRS"] = dataDir);
        }

        [Fact]
        public void WithoutAcrobat_StartsTheConfiguredApplicationWithItsParameters()
        {
            string dir = TestPaths.NewTempDir();
            string output = Path.Combine(dir, "out.txt");
            string script = Path.Combine(dir, "app.sh");
            // The configured "application" is a shell script that writes its arguments to out.txt,
            // so the test can see exactly what the exe passed to it.
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + output + "'\n");
            // The settings file gives the program to start (app=) and its parameters (param=), one
            // per line; the exe gets the file's own path through its param= argument.
            File.WriteAllText(Path.Combine(dir, "settings.txt"), "app=" + script + "\nparam=one two\n");
            // Without the execute bit the exe could not start the script; WaitForExit makes sure
            // chmod has finished before the run.
            System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();

            Assert.Equal(0, Run(dir, "param=" + Path.Combine(dir, "settings.txt")));

            // "one two" arrives as the script's arguments, joined back by "$@"; Trim drops the
            // newline that echo adds.
            Assert.Equal("one two", File.ReadAllText(output).Trim());
            Assert.Contains("Acrobat reader not found; started application:" + script + " params:one two.",
                File.ReadAllText(Path.Combine(dir, "CheckAcrobatInst.log")));
        }

        [Fact]
        public void MissingSettingsFile_LogsTheErrorAndStartsNothing()
        {
            string dir = TestPaths.NewTempDir();

            // A missing settings file still gives exit code 0, so the failure shows only in the
            // log.
            Assert.Equal(0, Run(dir, "param=" + Path.Combine(dir, "missing.txt")));

            string log = File.ReadAllText(Path.Combine(dir, "CheckAcrobatInst.log"));
            Assert.Contains("configuration file error.", log);
            Assert.DoesNotContain("started application", log);
        }
    }
}
