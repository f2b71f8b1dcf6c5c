/*
 * Exercises the application as users and its forms drive it: one test starts a copy of the build
 * under Mono and watches its log until the login form appears, and the others call DataManager,
 * SettingsManager, PdfManager and the Settings form's static methods in this process. The tests
 * that need data share one working database, copied from the empty one and filled once by
 * PrepareDatabase. Rows a test saves, such as job 202 completed by the report save, stay for the
 * tests that follow in the same process. Tests that change the shipped settings files, the log
 * level, the language or the registry put them back in finally blocks.
 */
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
using Microsoft.Win32;
using Xunit;

namespace GarreLor.Tests
{
    /// <summary>
    /// GarreLor: its start-up as users run it, and the login and job list through DataManager as
    /// its forms call it, on a copy of the empty database with one installer and his jobs.
    /// </summary>
    public class GarreLorTests
    {
        /// <summary>
        /// Serializes PrepareDatabase, so the copy and the inserts run once even when tests that
        /// need the database overlap.
        /// </summary>
        static readonly object DatabaseLock = new object();
        /// <summary>
        /// Set only after the inserts and the DataManager initialization succeed: if any step
        /// throws, the next caller starts again by copying the empty database.
        /// </summary>
        static bool databaseReady;

        /// <summary>
        /// The working database (Common.Folders.DatabaseFullName, next to the GarreLor.exe the tests load):
        /// installer 1 mrossi/segreta with jobs 101, 102 (open), 103 (completed, no customer) and 104 (open,
        /// TMDnano 24 V PR-NANO24); installer 2's jobs 201 and 202 (open, LORRATIX2 and TRFID kit, one diagnosis
        /// system with a state and a parameter).
        /// </summary>
        static void PrepareDatabase()
        {
            lock (DatabaseLock)
            {
                // Once prepared, later calls leave the file untouched, so changes a test saves
                // stay visible to the tests after it.
                if (databaseReady)
                    return;
                Directory.CreateDirectory(Common.Folders.Database);
                // Overwriting replaces a database left by an earlier run, so the fixed IDs in the
                // inserts below do not collide with rows already there.
                File.Copy(TestPaths.EmptyDb, Common.Folders.DatabaseFullName, true);
                // {0} is the job ID and also makes the plate, 'T' followed by the ID; {1} is the
                // job number, {2} the installer, {3} the customer as a ready-quoted SQL literal
                // (so the empty customer is ''), {4} the state and {5} the expiry date. For
                // example, job 101 expires today plus 10, which the job list test reads back as 10
                // days left.
                string pratica = "INSERT INTO tblPratiche (ID, NumeroPratica, DataIns, DataMod, IDInstallatore, DescCliente, IDTipologiaPratica, Targa, IDStatoPratica, DataStato, IDCategoria, IDMarca, IDModello, IDMotorizzazione, IDCodiceVeicolo, IDLinea, IDPeriodo, DataAutorizzazionePratica, DataScadenzaPratica, IDVersioneSW) VALUES ({0}, '{1}', '2026-01-01', '2026-01-01', {2}, {3}, 1, 'T{0}', {4}, '2026-01-01', 1, 1, 1, 1, 1, 1, 1, '2026-01-01', '{5:yyyy-MM-dd}', 1)";
                // Rows that others refer to come first: installers, job types, states, languages
                // and translations, then the jobs, then their articles, systems and states. Only
                // state 3 gets translations, one for LCID 1040 and one for 2057, which is what the
                // language test reads.
                string[] rows =
                {
                    "INSERT INTO tblInstallatori (ID, UserName, Password, Descrizione, Stato) VALUES (1, 'mrossi', 'segreta', 'Mario Rossi', 1), (2, 'lverdi', 'altra', 'Luigi Verdi', 1)",
                    "INSERT INTO tblTipologiePratica (ID, Descrizione, IDTraduzione) VALUES (1, 'Installazione', 'T1')",
                    "INSERT INTO tblStatiPratica (ID, Descrizione, IDTraduzione) VALUES (3, 'Aperta', 'S3'), (4, 'Completata', 'S4')",
                    "INSERT INTO tblLCID (LCID, DataIns, DataMod) VALUES (1040, '2026-01-01', '2026-01-01'), (2057, '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblTraduzioni (ID, DataIns, DataMod) VALUES ('S3', '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblTraduzioni_LCID (ID, IDTraduzione, LCID, Descrizione, DataIns, DataMod) VALUES (1, 'S3', 1040, 'Aperta', '2026-01-01', '2026-01-01'), (2, 'S3', 2057, 'Open', '2026-01-01', '2026-01-01')",
                    "INSERT INTO tblCategorieVeicoli (ID, Descrizione) VALUES (1, 'Auto')",
                    "INSERT INTO tblVersioniSW (ID, Descrizione) VALUES (1, 'Standard')",
                    "INSERT INTO tblFamiglieArticoli (ID, Descrizione) VALUES (1, 'LORRATIX2'), (3, 'LORRATIX2 nano 24V'), (4, 'Kit TRFID')",
                    "INSERT INTO tblArticoli (ID, Descrizione, IDFamigliaArticoli) VALUES (1, 'LORRATIX2', 1), (3, 'Nano 24V', 3), (4, 'Lettore TRFID', 4)",
                    string.Format(pratica, 101, "PR-0101", 1, "'Trasporti Bianchi'", 3, DateTime.Today.AddDays(10)),
                    string.Format(pratica, 102, "PR-0102", 1, "'Logistica Verdi'", 3, DateTime.Today.AddDays(30)),
                    string.Format(pratica, 103, "PR-0103", 1, "''", 4, DateTime.Today.AddDays(-5)),
                    string.Format(pratica, 104, "PR-0104", 1, "'Trasporti Bianchi'", 3, DateTime.Today.AddDays(20)),
                    string.Format(pratica, 201, "PR-0201", 2, "'Altro cliente'", 3, DateTime.Today.AddDays(10)),
                    string.Format(pratica, 202, "PR-0202", 2, "'Altro cliente'", 3, DateTime.Today.AddDays(10)),
                    "INSERT INTO tblArticoliPratiche (ID, IDPratica, IDArticolo, Quantita, NSerie) VALUES (1, 104, 3, 1, 'PR-NANO24'), (2, 202, 1, 1, 'TB8BT000244'), (3, 202, 4, 1, 'TR0001')",
                    "INSERT INTO tblSistemi (ID, Sistema, IDPratica, VersioneDiagnosi) VALUES (11, 'motore/EDC16.dia', 202, 'v1')",
                    "INSERT INTO tblStatiParametri (ID, IDSistema, IDVoce, Tipo) VALUES (21, 11, 5, 2), (22, 11, 7, 1)",
                };
                // Opening through SqlCeConnection passes the string through ToSQLite, so a missing
                // copy fails to open instead of creating an empty file; the using block closes it
                // before DataManager opens the same file.
                using (var connection = new SqlCeConnection("Data Source=" + Common.Folders.DatabaseFullName))
                {
                    connection.Open();
                    foreach (string row in rows)
                    {
                        // Each string runs as one statement; the multi-row VALUES lists insert
                        // several rows at once.
                        SqlCeCommand command = connection.CreateCommand();
                        command.CommandText = row;
                        command.ExecuteNonQuery();
                    }
                }
                // as the WindowsManager does before the login form: the data access objects, synchronously
                DataManager.Initialize(false);
                // A failed assertion throws before databaseReady is set, so preparation is retried
                // by the next test.
                Assert.True(DataManager.IsDaoFactoryAvailable());
                databaseReady = true;
            }
        }

        /// <summary>
        /// Keeps only the login result; the installer and error text from TryLogin are dropped.
        /// </summary>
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
            // The "/." suffix makes cp copy the folder's contents, hidden files included, into the
            // temporary folder rather than the folder itself; this relies on cp being on the PATH.
            Process.Start("cp", "-r \"" + Path.Combine(TestPaths.Build, "GarreLor") + "/.\" \"" + dir + "\"").WaitForExit();
            // Without a database folder the start has to create it and copy in the empty database,
            // which the last assertion checks.
            if (Directory.Exists(Path.Combine(dir, "database")))
                Directory.Delete(Path.Combine(dir, "database"), true);
            string log = Path.Combine(dir, "GarreLor.log");
            // Deleting any old log means the polled text comes only from this run.
            File.Delete(log);

            var psi = TestPaths.MonoStartInfo(Path.Combine(dir, "GarreLor.exe"), "");
            string text = "";
            using (Process process = Process.Start(psi))
            {
                try
                {
                    // Polls every 500 ms for at most 120 rounds, about a minute, stopping early at
                    // the marker or when the process ends.
                    for (int i = 0; i < 120 && !text.Contains("login form shown") && !process.HasExited; i++)
                    {
                        Thread.Sleep(500);
                        // The log may not exist yet or may be held by the writing process; the
                        // read is simply retried on the next round.
                        try { text = File.ReadAllText(log); } catch (IOException) { }
                    }
                    // The log text is the failure message, so an early exit shows how far start-up
                    // got.
                    Assert.False(process.HasExited, text);
                }
                finally
                {
                    // Still running at the login form is the expected case, so the process is
                    // killed rather than closed.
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

            // A known user with the wrong password is refused locally, whereas the unknown user
            // falls through to the server check.
            Assert.Equal(DataManager.LoginResultEnum.WrongPassword, Login("mrossi", "sbagliata"));
            // an installer the local database lacks needs the server
            Assert.Equal(DataManager.LoginResultEnum.ConnectionNotAvailable, Login("ignoto", "segreta"));
            Assert.Equal(DataManager.LoginResultEnum.Success, Login("mrossi", "segreta"));

            // as the login form keeps the installer for the next start: his password is not stored readable
            SettingsManager.UserSettings.ReadSettings();
            // Kept so the finally block can restore the machine's own saved password.
            string kept = SettingsManager.UserSettings.LastLoggedUser.Password;
            try
            {
                SettingsManager.UserSettings.LastLoggedUser.Password = "segreta";
                Assert.True(SettingsManager.UserSettings.SaveSettings());
                // The value is compared as an object, so whatever type the registry returns must
                // differ from the plain password string.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Jalvefen S.p.A.\GarreLor"))
                    Assert.NotEqual((object)"segreta", key.GetValue("LastLoggedPassword"));
                // Cleared first, so the value checked afterwards can only come from what
                // ReadSettings decodes from the registry.
                SettingsManager.UserSettings.LastLoggedUser.Password = null;
                Assert.True(SettingsManager.UserSettings.ReadSettings());
                Assert.Equal("segreta", SettingsManager.UserSettings.LastLoggedUser.Password);
            }
            finally
            {
                // this machine's user keeps his own settings
                SettingsManager.UserSettings.LastLoggedUser.Password = kept;
                SettingsManager.UserSettings.SaveSettings();
            }
        }

        [Fact]
        public void JobListFiltersAsTheJobSelectionCallsThem()
        {
            PrepareDatabase();
            Assert.Equal(DataManager.LoginResultEnum.Success, Login("mrossi", "segreta"));

            // state buttons: all (no state), open
            Assert.Equal(new[] { 101, 102, 103, 104 }, DataManager.Pratiche.GetByState(null).Select(p => p.ID).OrderBy(id => id));
            // Job 103 drops out because its state is 4, not the open state 3.
            Assert.Equal(new[] { 101, 102, 104 }, DataManager.Pratiche.GetByState(IDStatiPraticaEnum.Aperta).Select(p => p.ID).OrderBy(id => id));
            // one text filter with the state
            Assert.Equal(new[] { 101, 104 }, DataManager.Pratiche.GetByDescCliente("Bianchi", IDStatiPraticaEnum.Aperta).Select(p => p.ID).OrderBy(id => id));
            // part of a job number, a plate
            Assert.Equal(new[] { 102 }, DataManager.Pratiche.GetByNumeroPratica("0102", IDStatiPraticaEnum.Aperta).Select(p => p.ID));
            // The plate is 'T' followed by the job ID, as the insert template builds it.
            Assert.Equal(new[] { 101 }, DataManager.Pratiche.GetByTargaVeicolo("T101", IDStatiPraticaEnum.Aperta).Select(p => p.ID));
            // the TMDnano serial is looked for among the 12 V units first, then the 24 V ones
            Assert.Equal(new[] { 104 }, DataManager.Pratiche.GetBySNTMDNano("PR-NANO24", null).Select(p => p.ID));

            // customer combo: a job with no customer is listed first, as "not specified"
            var customers = DataManager.Pratiche.GetCustomers(null);
            // Job 103's customer is the empty string, which the list shows as the constant placed
            // at index 0.
            Assert.Equal(DataManager.CUSTOMER_NOT_SPECIFIED, customers[0]);
            Assert.Contains("Logistica Verdi", customers);

            // the grid: days left only for open jobs
            DataTable grid = DataManager.Pratiche.DTGetAll(DataManager.Pratiche.GetByState(null));
            DataRow open = grid.Select("ID = 101")[0], completed = grid.Select("ID = 103")[0];
            // Job 101 expires today plus 10, so 10 days are left; job 103 is completed and gets
            // int.MinValue even though its expiry passed five days ago.
            Assert.Equal(10, (int)open["GiorniResidui"]);
            Assert.Equal(int.MinValue, (int)completed["GiorniResidui"]);
        }

        [Fact]
        public void ReportSaveStoresTheProcedureResultsAndCompletesTheJob()
        {
            PrepareDatabase();
            // Job 202 belongs to the second installer and has article 1 with serial TB8BT000244,
            // article 4 with TR0001 and system 11 with state 21 and parameter 22.
            tblPratiche pratica = DataManager.Pratiche.GetByID(202);
            var articoli = DataManager.ArticoliPratiche.GetArticoli(pratica);

            // as Step06 leaves them after a successful procedure, and Step08 the installer's data
            var result = new ProcedureResultHelper();
            result.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            result.LORRATIX2Module.DetectedSerialNumber = "TB8BT000244";
            result.LORRATIX2Module.DetectedFWVersion = "2.1.0";
            result.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            result.GPSAntenna.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            result.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            result.ExternalKits.TRFID.DetectedSerialNumber = "TR0001";
            result.ExternalKits.TRFID.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            result.CustomData.Targa = "ZZ999ZZ";
            result.CustomData.NoteCollaudo = "nessuna";
            result.GPSAntennaLocation.Location = new System.Drawing.Point(40, 60);
            // State 21 is marked mapped and parameter 22 is not, so only part of system 11 is
            // mapped; the asserts below expect the partial MAP error for the job and the system,
            // and Mapped values of 1 and 0.
            var diag = new DiagManager.DiagConfigurationHelper { HasDiagnosisEnabled = true };
            var sistema = new DiagManager.SistemaHelper { DBid = 11 };
            sistema.Stati.Add(new DiagManager.StatoHelper(21, 5) { Mapped = true });
            sistema.Parametri.Add(new DiagManager.ParametroHelper(22, 7, null, null));
            diag.Sistemi.Add(sistema);

            string error;
            // The error text from Save becomes the assertion message when the save fails.
            Assert.True(DataManager.Pratiche.Save(pratica, articoli, result, diag, out error), error);

            var salvata = DataManager.Pratiche.GetByID(202);
            Assert.Equal((byte)IDStatiPraticaEnum.Completata, salvata.tblStatiPratica.ID);
            Assert.Equal("ZZ999ZZ", salvata.Targa);
            Assert.Equal("nessuna", salvata.NoteCollaudo);
            // The Y of the antenna location point, 60, is stored as a short.
            Assert.Equal((short)60, salvata.PosInstGPSY);
            // no odometer entered: none stored
            Assert.Null(salvata.Odometro);
            // IDEsito is a flag set: the successful procedure, the GPS antenna ended with errors
            // and the diagnosis ended with errors each add their own flag.
            var esito = (ProcedureResultHelper.DBProcedureResultEnum)salvata.IDEsito;
            Assert.True(esito.HasFlag(ProcedureResultHelper.DBProcedureResultEnum.CompletedSuccessfully));
            Assert.True(esito.HasFlag(ProcedureResultHelper.DBProcedureResultEnum.TestGPSAntennaError));
            Assert.True(esito.HasFlag(ProcedureResultHelper.DBProcedureResultEnum.DiagnosisError));
            Assert.True(esito.HasFlag(ProcedureResultHelper.DBProcedureResultEnum.DiagSystemPartialMAPError));

            // the installed articles with the detected serial numbers, and their tests (five for the LORRATIX2)
            var installati = DataManager.ArticoliInstallati.GetArticoli(salvata).OrderBy(a => a.id_articolo).ToList();
            // Ordering by article ID puts the LORRATIX2 (article 1) before the TRFID reader
            // (article 4).
            Assert.Equal(new[] { "TB8BT000244", "TR0001" }, installati.Select(a => a.NSerie));
            Assert.Equal("2.1.0", installati[0].VersioneFW);
            Assert.Equal(new[] { 5, 1 }, installati.Select(a => a.tblCollaudi.Count));
            Assert.Equal(new byte?[] { 1, 0 }, new[] { 21, 22 }.Select(id => DataManager.daoFactory.StatiParametri_GetByID(id).Mapped));
            Assert.Equal((byte)ProcedureResultHelper.DBDiagSystemResultEnum.DiagSystemPartialMAPError, DataManager.daoFactory.Sistemi_GetByID(11).IDEsito);
        }

        [Fact]
        public void ReportTemplateIsFilledWithTheJobsText()
        {
            // A new temporary folder per run keeps the output from clashing with earlier files.
            string file = Path.Combine(TestPaths.NewTempDir(), "rapporto.pdf");

            Assert.True(PdfManager.LoadDocument(PdfManager.TemplateTypeEnum.Truck));
            PdfManager.SetFieldText(PdfManager.FieldEnum.Veicolo_Targa, "AB123CD");
            // the notes go into three rows of 42 characters, the description into rows of 90
            string ok = string.Concat(Enumerable.Repeat("ok ", 14)), si = string.Concat(Enumerable.Repeat("si ", 14)), cavi = string.Concat(Enumerable.Repeat("cavi ", 18));
            PdfManager.SetFieldTextNote(PdfManager.FieldEnum.Collaudo_Note, ok + si + "fine note");
            PdfManager.SetFieldTextDescrizione(PdfManager.FieldEnum.Installazione_Descrizione, cavi + "sotto il cruscotto");
            PdfManager.SetFieldLocation(PdfManager.FieldEnum.Ubicazione_LORRATIX2_GPS, "T", System.Drawing.Color.Red, new System.Drawing.Point(50, 127), new System.Drawing.Size(100, 254));
            Assert.True(PdfManager.SaveDocument(file));

            // pdftotext with "-" as the output writes the page text to standard output; -layout
            // keeps each field on its own line.
            var text = new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            string page;
            using (Process process = Process.Start(text))
                page = process.StandardOutput.ReadToEnd();
            // Trimming each line drops the padding of the layout and the trailing space of the
            // repeated words, so whole lines can be compared.
            string[] lines = page.Split('\n').Select(l => l.Trim()).ToArray();
            Assert.Contains("Autocarri", lines);
            Assert.Contains(lines, l => l.StartsWith("Targa") && l.Contains("AB123CD"));
            Assert.Contains(lines, l => l.EndsWith(ok.Trim()));
            Assert.Contains(lines, l => l.EndsWith(si.Trim()));
            Assert.Contains(lines, l => l.EndsWith("fine note"));
            Assert.Contains(cavi.Trim(), lines);
            Assert.Contains("sotto il cruscotto", lines);
            // The location marker's text appears as a line of its own.
            Assert.Contains("T", lines);
        }

        [Fact]
        public void SettingsChangesTheLanguageOfTheTextsAndTranslations()
        {
            PrepareDatabase();
            // Rebuilds the grid on each call, so the state description of job 101 reflects the
            // language current at that moment.
            Func<string> openState = () => (string)DataManager.Pratiche.DTGetAll(DataManager.Pratiche.GetByState(null)).Select("ID = 101")[0]["DescStatoPratica"];
            Assert.Equal("Aperta", openState());

            // as the language list of Settings applies a choice
            Forms.Settings.ChangeLanguage(GlobalizationManager.SupportedLanguages.Single(l => l.Name == "en-GB"));
            try
            {
                // kept in the user settings that the exit saves and the next start reads
                Assert.Equal("en-GB", SettingsManager.UserSettings.Culture);
                // 2057 is the LCID whose translation of state 3 is the row the grid then shows.
                Assert.Equal(2057, GlobalizationManager.ApplicationCultureInfo.LCID);
                // the job list's state column: its header from the satellite resources, its values from the database
                Assert.Equal("Status", GlobalizationManager.GetString("STP02_GRD_COLDESCSTATOPRATICA"));
                Assert.Equal("Open", openState());
            }
            finally
            {
                // Putting back it-IT keeps the Italian texts and translations for the tests that
                // follow.
                Forms.Settings.ChangeLanguage(GlobalizationManager.SupportedLanguages.Single(l => l.Name == "it-IT"));
            }
        }

        [Fact]
        public void FilesOfAnOlderVersionAreReadWithTheBuiltInValuesForWhatTheyLack()
        {
            // the shipped files next to the GarreLor.exe the tests load, as the start reads them
            string settingsFile = Path.Combine(Common.Folders.ApplicationData, Properties.Settings.Default.APPSETTINGS_XML);
            string brandFile = Path.Combine(Common.Folders.ApplicationData, Properties.Settings.Default.APPBRAND_XML);
            // Both shipped texts are read before any change so the finally block can write them
            // back unchanged.
            string shippedSettings = File.ReadAllText(settingsFile), shippedBrand = File.ReadAllText(brandFile);
            try
            {
                // settings without resources and confirmations, with a proxy user; a brand without the side and bottom panels
                var xml = new XmlDocument();
                xml.LoadXml(shippedSettings);
                foreach (string section in new[] { "/settings/resources", "/settings/mboxconfirmations" })
                    xml.DocumentElement.RemoveChild(xml.SelectSingleNode(section));
                xml.SelectSingleNode("/settings/network/proxy/user").InnerText = "proxyuser";
                xml.Save(settingsFile);
                xml.LoadXml(shippedBrand);
                foreach (string panel in new[] { "leftcontainer", "bottomcontainer" })
                    xml.SelectSingleNode("/brand/layout/mdicontainer").RemoveChild(xml.SelectSingleNode("/brand/layout/mdicontainer/" + panel));
                xml.Save(brandFile);

                Assert.True(SettingsManager.ReadSettings());
                Assert.Equal("proxyuser", SettingsManager.ApplicationSettings.NetworkSettings.Proxy.Username);
                // The resources section was removed, so these pattern names can only be the
                // built-in values.
                Assert.Equal("template_passengerscar{0}.pdf", SettingsManager.ApplicationSettings.Resources.ReportTemplates.PassengersCar.PatternName);
                Assert.Equal("lorratix2_manual{0}.pdf", SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.PatternName);
                Assert.True(BrandManager.ReadSettings());
            }
            finally
            {
                File.WriteAllText(settingsFile, shippedSettings);
                File.WriteAllText(brandFile, shippedBrand);
            }
        }

        [Fact]
        public void SettingsChangesAreWrittenBackToTheSettingsFileOnExit()
        {
            // the shipped settings file next to the GarreLor.exe the tests load
            string file = Path.Combine(Common.Folders.ApplicationData, Properties.Settings.Default.APPSETTINGS_XML);
            string shipped = File.ReadAllText(file);
            // ChangeLogLevel changes the level in this process, so the level is kept to be put
            // back afterwards.
            LogManager.LogLevelEnum level = LogManager.Level;
            try
            {
                Assert.True(SettingsManager.ReadSettings());
                // a first exit completes the file with the elements it lacks; nothing is changed after it
                Assert.True(SettingsManager.SaveSettings());
                // A second save would write nothing new, so the changes that follow are the only
                // ones left to save.
                Assert.False(SettingsManager.ApplicationSettings.SettingsChanged);
                // as Settings applies the user's choices, then as the exit saves them
                Forms.Settings.ChangeLogLevel(LogManager.LogLevelEnum.Debug);
                Forms.Settings.ChangeSerialPort(SettingsManager.PortTypeEnum.Manual, "/dev/ttyUSB3");
                Forms.Settings.ChangeConfirmation(Common.MessageBox.MessageBoxIDEnum.Exit01, false);
                Assert.True(SettingsManager.SaveSettings());

                var xml = new XmlDocument();
                xml.Load(file);
                // The file holds these choices as text: the Debug level, the manual port type with
                // its name, and the value of the Exit01 confirmation.
                Assert.Equal("4", xml.SelectSingleNode("/settings/log/level").InnerText);
                Assert.Equal("manual", xml.SelectSingleNode("/settings/serialport/type").InnerText);
                Assert.Equal("/dev/ttyUSB3", xml.SelectSingleNode("/settings/serialport/name").InnerText);
                Assert.Equal("1", xml.SelectSingleNode("/settings/mboxconfirmations/mbox[@id='1']/@value").Value);
            }
            finally
            {
                // Restores the shipped file and the in-process log level for the tests that
                // follow.
                File.WriteAllText(file, shipped);
                LogManager.Level = level;
            }
        }
    }
}
