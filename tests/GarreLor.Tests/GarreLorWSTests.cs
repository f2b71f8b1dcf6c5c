/*
 * Runs the data library's web-service clients against a real server process. For every test, xUnit
 * builds a new instance, so the constructor copies the server's data set, starts the server on a
 * free port, waits until it is listening and prepares a local database. Dispose stops the server.
 * Logins go through AuthenticationDao, which adds the installer to the local database and makes it
 * the factory's current installer. Each synchronization uses a new SynchronizeDao. After a call,
 * the tests check both sides: the local database and folders, and the files the server wrote into
 * its copied data folder.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Serialization;
using GarreLor.Database;
using GarreLor.GarreLorWebService;
using GarreLor.WebServices;
using Xunit;

namespace GarreLor.Tests
{
    /// <summary>
    /// The web-service client of the data library against the server stand-in (stubs/GarreLorWS),
    /// started on a free port with a copy of its data set. DaoFactory, AuthenticationDao and
    /// SynchronizeDao are built and joined as GarreLor's DataManager does, on a copy of the empty
    /// database, with GarreLor's folders under a temporary application folder.
    /// </summary>
    public class GarreLorWSTests : IDisposable
    {
        /// <summary>
        /// This is the application version the clients report. The out-of-date test shows that the
        /// server's version is also 1.1.4.
        /// </summary>
        const string Versione = "1.1.4";
        readonly string dir = TestPaths.NewTempDir();
        readonly string dati, indirizzo;
        readonly Process server;
        readonly DaoFactory dao;

        public GarreLorWSTests()
        {
            string origine = Path.Combine(TestPaths.Root, "stubs", "GarreLorWS", "data");
            dati = Path.Combine(dir, "server");
            foreach (string file in Directory.GetFiles(origine, "*", SearchOption.AllDirectories))
            {
                // Keeps each file's path relative to the data folder, for example
                // data/sistemi/DIAG/1.0/MOTORE.sys becomes dir/server/sistemi/DIAG/1.0/MOTORE.sys.
                // The server writes into this copy, so the source set stays unchanged.
                string copia = dati + file.Substring(origine.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copia));
                File.Copy(file, copia);
            }
            // Binding to port 0 lets the system choose a free port; the port is read and released
            // before the server is started on it.
            var libera = new TcpListener(IPAddress.Loopback, 0);
            libera.Start();
            int porta = ((IPEndPoint)libera.LocalEndpoint).Port;
            libera.Stop();
            indirizzo = "http://127.0.0.1:" + porta + "/GarreLorWS/GarreLorWS.asmx";
            // The server gets the port and the data folder as arguments; its output is redirected
            // so its first line can be read.
            server = Process.Start(new ProcessStartInfo("mono",
                "\"" + Path.Combine(TestPaths.Build, "GarreLorWS", "GarreLorWS.exe") + "\" " + porta + " \"" + dati + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its listening line, so no test calls it before it is
            // ready.
            Assert.StartsWith("GarreLorWS in ascolto", server.StandardOutput.ReadLine());

            string db = Path.Combine(dir, "GarreLor.sdf");
            File.Copy(TestPaths.EmptyDb, db);
            dao = new DaoFactory(db, "DATABASE_PASSWORD_PLACEHOLDER", new CultureInfo("it-IT"));

            // Mono's System.Data.Entity, on its first model load in a process that has System.Web
            // loaded (the test host does; GarreLor only once its first web-service client exists,
            // after it has opened its database), hands the configuration to System.Web's
            // HttpConfigurationSystem, which does not read this assembly's config: the WCF client then
            // finds no endpoint. The model is loaded once per process; give the configuration back.
            string versione = "";
            // Reading the database version is what loads the model, so it must come before the
            // configuration is put back below.
            Assert.True(tblInfo.GetDBVersion(ref versione, dao));
            // Calls ConfigurationManager's non-public ChangeConfigurationSystem with a new
            // ClientConfigurationSystem, created through its non-public constructor.
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null,
                new[] { Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true) });
        }

        public void Dispose()
        {
            // The server-down test has already killed the process.
            if (!server.HasExited)
                server.Kill();
        }

        /// <summary>Login of an installer not yet on this PC, as DataManager.Users.TryLogin does.</summary>
        tblInstallatori Accedi(string utente = "mrossi", string password = "Rossi.2024")
        {
            tblInstallatori installatore;
            string errore;
            // A true result means the call worked. A rejected password still gives true, with a
            // null installer, so the error text is only the assertion's message.
            Assert.True(new AuthenticationDao(dao, indirizzo, Versione).CheckInstaller(utente, password, out installatore, out errore), errore);
            // Setting the current installer makes the factory's later queries use that installer.
            if (installatore != null)
                dao.Installatore = installatore;
            return installatore;
        }

        /// <summary>As DataManager.Syncronization.Syncronize: GarreLor's folders under dir/GarreLor.</summary>
        SynchronizeDao Sincronizzazione(tblInstallatori installatore)
        {
            var param = new SynchronizeDaoParams();
            param.dao_factory = dao;
            param.WS_address = indirizzo;
            param.lcid = 1040;
            param.installatore = installatore;
            param.local_sw_version = Versione;
            param.cartella_repository_sistemi = Path.Combine(dir, "GarreLor", "resources", "diagnosis");
            // The document repository is the application folder itself. The test below finds the
            // generic documents under dir/GarreLor/resources/..., that is, their paths without the
            // leading GarreLor\.
            param.cartella_repository_documenti = Path.Combine(dir, "GarreLor");
            param.cartella_repository_documenti_installazione = Path.Combine(dir, "GarreLor", "resources", "vehicleinstallationguides");
            param.cartella_repository_verbali_collaudo = Path.Combine(dir, "GarreLor", "resources", "installationreports", "archive");
            return new SynchronizeDao(param);
        }

        static UpdateServerUpdatesParams DocumentiGenerici()
        {
            var upd_param = new UpdateServerUpdatesParams();
            // The format slot is filled with an empty string, so the names are
            // template_passengerscar.pdf and lorratix2_manual.pdf. The paths use Windows
            // separators.
            upd_param.documenti_generici.Add(new DocumentiGenerici(@"GarreLor\resources\installationreports\templates\" + String.Format("template_passengerscar{0}.pdf", ""), @"GarreLor\"));
            upd_param.documenti_generici.Add(new DocumentiGenerici(@"GarreLor\resources\genericinstallationguides\" + String.Format("lorratix2_manual{0}.pdf", ""), @"GarreLor\"));
            return upd_param;
        }

        [Fact]
        public void CheckInstaller_AcceptsAServerInstallerAndAddsItLocally()
        {
            tblInstallatori mario = Accedi();
            Assert.Equal(10, mario.ID);
            tblInstallatori locale = dao.Installatori_GetByUserName("mrossi");
            // The local row takes the server's description, password and e-mail.
            Assert.Equal(new[] { "Mario Rossi", "Rossi.2024", "mario.rossi@installatori.test" }, new[] { locale.Descrizione, locale.Password, locale.EMail });
        }

        [Fact]
        public void CheckInstaller_WithAWrongPassword_FindsNoInstallerAndAddsNone()
        {
            // A wrong password gives no installer, and no local row is added.
            Assert.Null(Accedi("mrossi", "sbagliata"));
            Assert.Empty(dao.Installatori_GetAll());
        }

        [Fact]
        public void CheckConnection_ReturnsTheServerTime_AndTellsAnOlderApplicationToUpdate()
        {
            // Version 1.1.3 is older than the server's, so NotifyApplicationOutOfDate fires with
            // the local and the server version.
            var auth = new AuthenticationDao(dao, indirizzo, "1.1.3");
            string[] fuori_data = null;
            auth.NotifyApplicationOutOfDate += (locale, server, url) => fuori_data = new[] { locale, server };
            string errore;
            DateTime? ora_server;
            Assert.True(auth.CheckConnection(out errore, out ora_server), errore);
            // The server time is checked against the local clock within one minute each way.
            Assert.InRange(ora_server.Value, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            Assert.Equal(new[] { "1.1.3", "1.1.4" }, fuori_data);
        }

        [Fact]
        public void ChangePassword_ChangesItOnTheServerAndLocally()
        {
            tblInstallatori mario = Accedi();
            string errore;
            Assert.True(new AuthenticationDao(dao, indirizzo, Versione).ChangePassword(mario, "Nuova.2025", out errore), errore);
            Assert.Equal("Nuova.2025", dao.Installatori_GetByUserName("mrossi").Password);
            // After the change, the server rejects the old password and accepts the new one.
            Assert.Null(Accedi("mrossi", "Rossi.2024"));
            Assert.Equal(10, Accedi("mrossi", "Nuova.2025").ID);
        }

        [Fact]
        public void UpdateServerUpdates_BringsTablesJobsSystemsAndDocuments_ThenUploadsACompletedJobAndLogs()
        {
            tblInstallatori mario = Accedi();
            string app = Path.Combine(dir, "GarreLor");

            UpdateServerUpdatesResult r = Sincronizzazione(mario).UpdateServerUpdates(DocumentiGenerici());
            Assert.All(r.operations_result, o => Assert.True(o.result, o.error_description));
            // The server's data set gives jobs 1001 and 1002.
            Assert.Equal(new[] { 1001, 1002 }, r.new_pratiche_added.OrderBy(i => i));
            tblPratiche pratica = dao.Pratiche_GetByID(1001);
            Assert.Equal("Aperta", pratica.tblStatiPratica.GetTranslated(dao));
            // Job 1001 has one article with a serial number and one with an empty one; descending
            // order puts the empty one last.
            Assert.Equal(new[] { "LX2A00123", "" }, dao.Pratiche_GetArticoliPratiche(pratica).Select(a => a.NSerie).OrderByDescending(s => s));
            Assert.Equal(new[] { "FRENI.sys", "MOTORE.sys" }, r.sistemi_updated.Select(s => s.Sistema).OrderBy(s => s));
            Assert.Equal(new[] { "1", "1" }, dao.Pratiche_GetSistemi(dao.Pratiche_GetByID(1002)).Select(s => s.CP5));
            // The downloaded system file is byte for byte the server's file.
            Assert.Equal(File.ReadAllBytes(Path.Combine(dati, "sistemi", "DIAG", "1.0", "MOTORE.sys")),
                File.ReadAllBytes(Path.Combine(app, "resources", "diagnosis", "DIAG", "1.0", "MOTORE.sys")));
            Assert.Equal(2, r.documentiinstallazione_updated.Count);
            Assert.True(File.Exists(Path.Combine(app, "resources", "vehicleinstallationguides", "Camion", "Iveco", "iveco_stralis.pdf")));
            Assert.Equal(2, r.documentigenerici_updated.Count);
            Assert.True(File.Exists(Path.Combine(app, "resources", "installationreports", "templates", "template_passengerscar.pdf")));

            // The installer completes job 1001 with its report, as GarreLor's last step does, and a log row is written.
            pratica.PDFCollaudo = "verbale_1001.pdf";
            Assert.True(dao.Pratiche_Save(pratica));
            Directory.CreateDirectory(Path.Combine(app, "resources", "installationreports", "archive"));
            // The report is written to the archive folder named in
            // cartella_repository_verbali_collaudo, under the name stored in PDFCollaudo.
            File.WriteAllText(Path.Combine(app, "resources", "installationreports", "archive", "verbale_1001.pdf"), "%PDF-1.4 verbale");
            Assert.True(dao.Pratiche_ChangeState(dao.Pratiche_GetByID(1001), IDStatiPraticaEnum.Completata, null));
            Assert.True(dao.LOG_Add("collaudo pratica 1001 completato", 0, mario));

            // The second sync uploads the completed job and the log row. The server then sets the
            // job to Chiusa and the local log table is emptied. Nothing new is downloaded, and the
            // systems and generic documents already on disk count as up to date.
            r = Sincronizzazione(mario).UpdateServerUpdates(DocumentiGenerici());
            Assert.All(r.operations_result, o => Assert.True(o.result, o.error_description));
            Assert.Equal(new[] { 1001 }, r.pratiche_updated);
            Assert.Equal((byte)IDStatiPraticaEnum.Chiusa, dao.Pratiche_GetByID(1001).tblStatiPratica.ID);
            Assert.Empty(dao.LOG_ALL());
            Assert.Empty(r.new_pratiche_added.Concat(r.pratiche_aperte_annullate).Concat(r.pratiche_aperte_completate));
            Assert.Empty(r.sistemi_updated);
            Assert.Equal(2, r.sistemi_up_to_date.Count);
            Assert.Empty(r.documentiinstallazione_updated);
            Assert.Empty(r.documentigenerici_updated);
            Assert.Equal(2, r.documentigenerici_up_to_date.Count);

            // The server stores the upload as an XML-serialized PraticaCompletata; its PDF_Content
            // bytes are the text written above.
            using (var file = File.OpenRead(Path.Combine(dati, "pratiche_completate", "1001.xml")))
                Assert.Equal("%PDF-1.4 verbale", System.Text.Encoding.ASCII.GetString(((PraticaCompletata)new XmlSerializer(typeof(PraticaCompletata)).Deserialize(file)).PDF_Content));
            Assert.Contains("collaudo pratica 1001 completato", File.ReadAllText(Path.Combine(dati, "GarreLorWS.xml")));
        }

        [Fact]
        public void SendLocalFile_StoresTheFileOnTheServer()
        {
            tblInstallatori mario = Accedi();
            string file = Path.Combine(dir, "GarreLor.log");
            File.WriteAllText(file, "registro di GarreLor");
            // The server stores the file under file_ricevuti, in a folder named after the
            // installer's ID (10).
            SendLocalFileResult r = Sincronizzazione(mario).SendLocalFile(new SendLocalFileParams { LocalFileName = file });
            Assert.True(r.operation_result, r.error_description);
            Assert.Equal("registro di GarreLor", File.ReadAllText(Path.Combine(dati, "file_ricevuti", "10", "GarreLor.log")));
        }

        [Fact]
        public void WithTheServerDown_LoginConnectionCheckAndSyncFailAndChangeNothing()
        {
            // The login comes before the kill, so there is an installer for the sync. WaitForExit
            // makes sure the server is gone before the calls.
            tblInstallatori mario = Accedi();
            server.Kill();
            server.WaitForExit();

            tblInstallatori luigi;
            string errore;
            DateTime? ora_server;
            var auth = new AuthenticationDao(dao, indirizzo, Versione);
            // Here CheckInstaller itself returns false, unlike with a wrong password.
            Assert.False(auth.CheckInstaller("lbianchi", "Bianchi.2024", out luigi, out errore));
            Assert.NotEmpty(errore);
            Assert.False(auth.CheckConnection(out errore, out ora_server));
            Assert.Null(ora_server);

            UpdateServerUpdatesResult r = Sincronizzazione(mario).UpdateServerUpdates(DocumentiGenerici());
            // The failed sync gives a single failed operation and adds no jobs.
            Assert.False(r.operations_result.Single().result);
            Assert.Empty(dao.Pratiche_GetAll());
        }
    }
}
