using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace GarreLor.Tests
{
    public class ValleToTests
    {
        static readonly string Exe = Path.Combine(TestPaths.Build, "GarreLor", "Utility", "ValleTo.exe");

        // Runs ValleTo as GarreLor starts it at start-up.
        static int Run(string oldDb, string newDb, string log, string workingDirectory = null)
        {
            return TestPaths.RunMono(Exe, "-dbold:\"" + oldDb + "\" -db:\"" + newDb + "\" -log:\"" + log + "\"",
                psi => psi.WorkingDirectory = workingDirectory ?? psi.WorkingDirectory);
        }

        // Runs SQL on a database file with Debian's sqlite3 (the .sdf files are SQLite here) and returns what it prints.
        static string Sqlite(string db, string sql)
        {
            var psi = new ProcessStartInfo("sqlite3", "-bail \"" + db + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
                return output.Trim();
            }
        }

        // A database of an older version: the 1.1.4 schema with one row in every table, the version
        // in tblInfo, and without the tblPratiche columns that version did not have yet.
        static string MakeDb(string path, string version, params string[] missingColumns)
        {
            string sql = File.ReadAllText(Path.Combine(TestPaths.Root, "GarreLor.Data", "src", "Database", "GarreLor_1_1_4.sql"))
                + File.ReadAllText(Path.Combine(TestPaths.Root, "tests", "GarreLor.Tests", "Data", "ValleToRows.sql"))
                + "UPDATE tblInfo SET Valore = '" + version + "';\n"
                + string.Concat(missingColumns.Select(c => "ALTER TABLE tblPratiche DROP COLUMN " + c + ";\n"));
            Sqlite(path, sql);
            return path;
        }

        [Fact]
        public void Upgrade_From113_KeepsTheRowsAndTheOldFileAsBackup()
        {
            string dir = TestPaths.NewTempDir();
            string db = MakeDb(Path.Combine(dir, "GarreLor.sdf"), "1.1.3", "RichiestaOdometro");
            string log = Path.Combine(dir, "GarreLorDBUpgrade.log");

            // The old database by a path relative to the current folder, as the README's command gives it.
            Assert.Equal(0, Run(Path.Combine(Path.GetFileName(dir), "GarreLor.sdf"), TestPaths.EmptyDb, log, Path.GetDirectoryName(dir)));

            Assert.Equal("1.1.4", Sqlite(db, "SELECT Valore FROM tblInfo WHERE ID = 'DB_VERSION';"));
            string[] tables = Sqlite(db, "SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'tblInfo';").Split('\n');
            Assert.Equal(20, tables.Length);
            Assert.Equal("20", Sqlite(db, "SELECT " + string.Join(" + ", tables.Select(t => "(SELECT count(*) FROM " + t + ")")) + ";"));
            // The 1.1.3 flags are kept as they were; RichiestaOdometro, new in 1.1.4, is 1 for a job with a software version.
            Assert.Equal("0|0|0|1|AB123CD", Sqlite(db, "SELECT SNSbloccati, TargaBloccata, DatiConsumiInseribili, RichiestaOdometro, Targa FROM tblPratiche;"));

            string backup = Assert.Single(Directory.GetFiles(dir, "*.sdf"), f => f != db);
            Assert.Matches(@"GarreLor_\d{14}\.sdf$", backup);
            Assert.Equal("1.1.3", Sqlite(backup, "SELECT Valore FROM tblInfo WHERE ID = 'DB_VERSION';"));

            string text = File.ReadAllText(log);
            Assert.Contains("Application start", text);
            Assert.Contains("righe_inserite_totali:20", text);
            Assert.Contains("righe_errate_inserite_totali:0", text);
            Assert.Contains("Done.", text);
        }

        // Each older reader selects its own columns of tblPratiche: what it lacks takes the 1.1.4 writer's default.
        [Theory]
        [InlineData("1.1.0", "|1")]
        [InlineData("1.1.1", "|1")]
        [InlineData("1.1.2", "5.5|1")]
        public void Upgrade_FromOlderVersions_FillsTheColumnsTheyLack(string version, string consumoMistoAndSNSbloccati)
        {
            string dir = TestPaths.NewTempDir();
            string[] missing = version == "1.1.2"
                ? new[] { "SNSbloccati", "TargaBloccata", "DatiConsumiInseribili", "RichiestaOdometro" }
                : new[] { "ConsumoUrbano", "ConsumoExtraurbano", "ConsumoMisto", "IDTipoCarburante", "SNSbloccati", "TargaBloccata", "DatiConsumiInseribili", "RichiestaOdometro" };
            string db = MakeDb(Path.Combine(dir, "GarreLor.sdf"), version, missing);

            Assert.Equal(0, Run(db, TestPaths.EmptyDb, Path.Combine(dir, "upgrade.log")));

            Assert.Equal(consumoMistoAndSNSbloccati, Sqlite(db, "SELECT ConsumoMisto, SNSbloccati FROM tblPratiche;"));
        }

        [Fact]
        public void Upgrade_RefusesMissingParametersFilesAndVersionsItCannotMigrate()
        {
            string dir = TestPaths.NewTempDir();
            string log = Path.Combine(dir, "upgrade.log");
            string current = MakeDb(Path.Combine(dir, "current.sdf"), "1.1.4");
            string notNew = MakeDb(Path.Combine(dir, "notnew.sdf"), "1.1.3");

            Assert.Equal(2, TestPaths.RunMono(Exe, "-db:\"" + TestPaths.EmptyDb + "\""));
            Assert.Equal(8, Run(Path.Combine(dir, "missing.sdf"), TestPaths.EmptyDb, log));
            Assert.Equal(64, Run(current, TestPaths.EmptyDb, log));
            Assert.Equal(16, Run(current, notNew, log));

            // Nothing was moved or copied: the old database is left as it was.
            Assert.Equal(new[] { current, notNew, log }.OrderBy(f => f), Directory.GetFiles(dir).OrderBy(f => f));
            Assert.Equal("1", Sqlite(current, "SELECT count(*) FROM tblPratiche;"));
        }
    }
}
