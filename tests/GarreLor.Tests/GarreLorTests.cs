using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using GarreLor.Classes;
using GarreLor.Database;
using Xunit;

namespace GarreLor.Tests
{
    /// <summary>
    /// GarreLor (003): its start-up as users run it, and the login and job list through DataManager as
    /// its forms call it, on a copy of the empty database with one installer and his jobs.
    /// </summary>
    public class GarreLorTests
    {
        static readonly object DatabaseLock = new object();
        static bool databaseReady;

        /// <summary>
        /// The working database (Common.Folders.DatabaseFullName, next to the GarreLor.exe the tests load):
        /// installer 1 mrossi/segreta with jobs 101, 102 (open), 103 (completed, no customer) and 104 (open,
        /// TMDnano 24 V PR-NANO24); installer 2's job 201.
        /// </summary>
        static void PrepareDatabase()
        {
            lock (DatabaseLock)
            {
                if (databaseReady)
                    return;
                Directory.CreateDirectory(Common.Folders.Database);
                File.Copy(Path.Combine(TestPaths.Build, "GarreLor", "GarreLorEmpty.sdf"), Common.Folders.DatabaseFullName, true);
                string pratica = "INSERT INTO tblPratiche (ID, NumeroPratica, DataIns, DataMod, IDInstallatore, DescCliente, IDTipologiaPratica, Targa, IDStatoPratica, DataStato, IDCategoria, IDMarca, IDModello, IDMotorizzazione, IDCodiceVeicolo, IDLinea, IDPeriodo, DataAutorizzazionePratica, DataScadenzaPratica, IDVersioneSW) VALUES ({0}, '{1}', '2026-01-01', '2026-01-01', {2}, {3}, 1, 'T{0}', {4}, '2026-01-01', 1, 1, 1, 1, 1, 1, 1, '2026-01-01', '{5:yyyy-MM-dd}', 1)";
                string[] rows =
                {
                    "INSERT INTO tblInstallatori (ID, UserName, Password, Descrizione, Stato) VALUES (1, 'mrossi', 'segreta', 'Mario Rossi', 1), (2, 'lverdi', 'altra', 'Luigi Verdi', 1)",
                    "INSERT INTO tblTipologiePratica (ID, Descrizione, IDTraduzione) VALUES (1, 'Installazione', 'T1')",
                    "INSERT INTO tblStatiPratica (ID, Descrizione, IDTraduzione) VALUES (3, 'Aperta', 'S3'), (4, 'Completata', 'S4')",
                    "INSERT INTO tblLCID (LCID, DataIns, DataMod) VALUES (1040, '2026-01-01', '2026-01-01'), (1031, '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblTraduzioni (ID, DataIns, DataMod) VALUES ('S3', '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblTraduzioni_LCID (ID, IDTraduzione, LCID, Descrizione, DataIns, DataMod) VALUES (1, 'S3', 1040, 'Aperta', '2026-01-01', '2026-01-01'), (2, 'S3', 1031, 'Offen', '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblCategorieVeicoli (ID, Descrizione) VALUES (1, 'Auto')",
                    "INSERT INTO tblVersioniSW (ID, Descrizione) VALUES (1, 'Standard')",
                    "INSERT INTO tblFamiglieArticoli (ID, Descrizione) VALUES (3, 'LORRATIX2 nano 24V')",
                    "INSERT INTO tblArticoli (ID, Descrizione, IDFamigliaArticoli) VALUES (3, 'Nano 24V', 3)",
                    string.Format(pratica, 101, "PR-0101", 1, "'Trasporti Bianchi'", 3, DateTime.Today.AddDays(10)),
                    string.Format(pratica, 102, "PR-0102", 1, "'Logistica Verdi'", 3, DateTime.Today.AddDays(30)),
                    string.Format(pratica, 103, "PR-0103", 1, "''", 4, DateTime.Today.AddDays(-5)),
                    string.Format(pratica, 104, "PR-0104", 1, "'Trasporti Bianchi'", 3, DateTime.Today.AddDays(20)),
                    string.Format(pratica, 201, "PR-0201", 2, "'Altro cliente'", 3, DateTime.Today.AddDays(10)),
                    "INSERT INTO tblArticoliPratiche (ID, IDPratica, IDArticolo, Quantita, NSerie) VALUES (1, 104, 3, 1, 'PR-NANO24')",
                };
                using (var connection = new SqlCeConnection("Data Source=" + Common.Folders.DatabaseFullName))
                {
                    connection.Open();
                    foreach (string row in rows)
                    {
                        SqlCeCommand command = connection.CreateCommand();
                        command.CommandText = row;
                        command.ExecuteNonQuery();
                    }
                }
                // as the WindowsManager does before the login form: the data access objects, synchronously
                DataManager.Initialize(false);
                Assert.True(DataManager.IsDaoFactoryAvailable());
                databaseReady = true;
            }
        }

        static DataManager.LoginResultEnum Login(string user, string password)
        {
            tblInstallatori installatore;
            string error;
            return DataManager.Users.TryLogin(user, password, false, out installatore, out error);
        }

        [Fact]
        public void StartsUpToTheLoginForm()
        {
            // a copy of the build, as a fresh installation: no working database yet, the shipped settings
            string dir = TestPaths.NewTempDir();
            Process.Start("cp", "-r \"" + Path.Combine(TestPaths.Build, "GarreLor") + "/.\" \"" + dir + "\"").WaitForExit();
            if (Directory.Exists(Path.Combine(dir, "database")))
                Directory.Delete(Path.Combine(dir, "database"), true);
            string log = Path.Combine(dir, "GarreLor.log");
            File.Delete(log);

            var psi = new ProcessStartInfo("mono", "GarreLor.exe") { WorkingDirectory = dir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            string text = "";
            using (Process process = Process.Start(psi))
            {
                try
                {
                    for (int i = 0; i < 120 && !text.Contains("login form shown") && !process.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        try { text = File.ReadAllText(log); } catch (IOException) { }
                    }
                    Assert.False(process.HasExited, text);
                }
                finally
                {
                    if (!process.HasExited)
                        process.Kill();
                }
            }

            Assert.Contains("login form shown", text);
            Assert.True(File.Exists(Path.Combine(dir, "database", "GarreLor.sdf")), "the empty database was not copied: " + text);
        }

        [Fact]
        public void LoginChecksTheInstallersPasswordInTheLocalDatabase()
        {
            PrepareDatabase();

            Assert.Equal(DataManager.LoginResultEnum.WrongPassword, Login("mrossi", "sbagliata"));
            // an installer the local database lacks needs the server
            Assert.Equal(DataManager.LoginResultEnum.ConnectionNotAvailable, Login("ignoto", "segreta"));
            Assert.Equal(DataManager.LoginResultEnum.Success, Login("mrossi", "segreta"));
        }

        [Fact]
        public void JobListFiltersAsTheJobSelectionCallsThem()
        {
            PrepareDatabase();
            Assert.Equal(DataManager.LoginResultEnum.Success, Login("mrossi", "segreta"));

            // state buttons: all (no state), open
            Assert.Equal(new[] { 101, 102, 103, 104 }, DataManager.Pratiche.GetByState(null).Select(p => p.ID).OrderBy(id => id));
            Assert.Equal(new[] { 101, 102, 104 }, DataManager.Pratiche.GetByState(IDStatiPraticaEnum.Aperta).Select(p => p.ID).OrderBy(id => id));
            // one text filter with the state
            Assert.Equal(new[] { 101, 104 }, DataManager.Pratiche.GetByDescCliente("Bianchi", IDStatiPraticaEnum.Aperta).Select(p => p.ID).OrderBy(id => id));
            // the TMDnano serial is looked for among the 12 V units first, then the 24 V ones
            Assert.Equal(new[] { 104 }, DataManager.Pratiche.GetBySNTMDNano("PR-NANO24", null).Select(p => p.ID));

            // customer combo: a job with no customer is listed first, as "not specified"
            var customers = DataManager.Pratiche.GetCustomers(null);
            Assert.Equal(DataManager.CUSTOMER_NOT_SPECIFIED, customers[0]);
            Assert.Contains("Logistica Verdi", customers);

            // the grid: days left only for open jobs
            DataTable grid = DataManager.Pratiche.DTGetAll(DataManager.Pratiche.GetByState(null));
            DataRow open = grid.Select("ID = 101")[0], completed = grid.Select("ID = 103")[0];
            Assert.Equal(10, (int)open["GiorniResidui"]);
            Assert.Equal(int.MinValue, (int)completed["GiorniResidui"]);
        }

        [Fact]
        public void SettingsChangesTheLanguageOfTheTextsAndTranslations()
        {
            PrepareDatabase();
            Func<string> openState = () => (string)DataManager.Pratiche.DTGetAll(DataManager.Pratiche.GetByState(null)).Select("ID = 101")[0]["DescStatoPratica"];
            Assert.Equal("Aperta", openState());

            // as the language list of Settings applies a choice
            Forms.Settings.ChangeLanguage(GlobalizationManager.SupportedLanguages.Single(l => l.Name == "de-DE"));
            try
            {
                // kept in the user settings that the exit saves and the next start reads
                Assert.Equal("de-DE", SettingsManager.UserSettings.Culture);
                Assert.Equal(1031, GlobalizationManager.ApplicationCultureInfo.LCID);
                Assert.Equal("Offen", openState());
            }
            finally
            {
                Forms.Settings.ChangeLanguage(GlobalizationManager.SupportedLanguages.Single(l => l.Name == "it-IT"));
            }
        }

        [Fact]
        public void SettingsChangesAreWrittenBackToTheSettingsFileOnExit()
        {
            // the shipped settings file next to the GarreLor.exe the tests load
            string file = Path.Combine(Common.Folders.ApplicationData, Properties.Settings.Default.APPSETTINGS_XML);
            string shipped = File.ReadAllText(file);
            LogManager.LogLevelEnum level = LogManager.Level;
            try
            {
                Assert.True(SettingsManager.ReadSettings());
                // a first exit completes the file with the elements it lacks; nothing is changed after it
                Assert.True(SettingsManager.SaveSettings());
                Assert.False(SettingsManager.ApplicationSettings.SettingsChanged);
                // as Settings applies the user's choices, then as the exit saves them
                Forms.Settings.ChangeLogLevel(LogManager.LogLevelEnum.Debug);
                Forms.Settings.ChangeSerialPort(SettingsManager.PortTypeEnum.Manual, "/dev/ttyUSB3");
                Forms.Settings.ChangeConfirmation(Common.MessageBox.MessageBoxIDEnum.Exit01, false);
                Assert.True(SettingsManager.SaveSettings());

                var xml = new XmlDocument();
                xml.Load(file);
                Assert.Equal("4", xml.SelectSingleNode("/settings/log/level").InnerText);
                Assert.Equal("manual", xml.SelectSingleNode("/settings/serialport/type").InnerText);
                Assert.Equal("/dev/ttyUSB3", xml.SelectSingleNode("/settings/serialport/name").InnerText);
                Assert.Equal("1", xml.SelectSingleNode("/settings/mboxconfirmations/mbox[@id='1']/@value").Value);
            }
            finally
            {
                File.WriteAllText(file, shipped);
                LogManager.Level = level;
            }
        }
    }
}
