/*
 * Tests the local database layer through DaoFactory. Each test gets a new factory on its own copy
 * of the empty database, fills it with the same _Add calls the synchronization uses, and then
 * checks queries, filters, saves, state changes, reference-table updates and log rows. Any error
 * the factory reports through NotifyError is thrown as an exception, so a reported error fails the
 * test even when the call's return value looks right. A call that only returns false, such as
 * adding a translation for an unknown language, is checked with Assert.False.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GarreLor.Database;
using GarreLor.GarreLorWebService;
using Xunit;

namespace GarreLor.Tests
{
    /// <summary>
    /// The local database through DaoFactory, constructed as GarreLor's DataManager does, on a copy
    /// of the empty 1.1.4 database; reference rows and jobs come in as the synchronization adds them.
    /// </summary>
    public class DaoFactoryTests
    {
        /// <summary>
        /// Fixed timestamps. Rows are added with Ieri; Oggi is used only for edits and for the job
        /// dates, so a maximum modification date equal to Oggi proves that the edit was stored.
        /// </summary>
        static readonly DateTime Ieri = new DateTime(2024, 5, 6, 7, 8, 9), Oggi = new DateTime(2024, 5, 7, 10, 11, 12);

        static DaoFactory NuovoDatabase()
        {
            // A new folder and a copy of the empty file for each call keep the tests from sharing
            // rows.
            string db = Path.Combine(TestPaths.NewTempDir(), "GarreLor.sdf");
            File.Copy(TestPaths.EmptyDb, db);
            var dao = new DaoFactory(db, "DATABASE_PASSWORD_PLACEHOLDER", new CultureInfo("it-IT"));
            // Turns reported errors into exceptions, so the test fails at the call that failed
            // rather than at a later assertion.
            dao.NotifyError += e => throw new Exception(e);
            return dao;
        }

        /// <summary>Reference rows, two installers and three jobs: 1 (Rossi) and 2 (Bianchi) of installer 10, 3 (Rossi) of 20.</summary>
        static DaoFactory DatabaseConPratiche()
        {
            DaoFactory dao = NuovoDatabase();
            // Adds one state row for every IDStatiPraticaEnum value, with the value's byte as ID,
            // its name as description and "T_" plus the name as translation key. The later state
            // changes and state queries depend on these rows.
            foreach (IDStatiPraticaEnum s in Enum.GetValues(typeof(IDStatiPraticaEnum)))
                Assert.True(dao.StatiPratica_Add((byte)s, s.ToString(), "T_" + s, Ieri, Ieri));
            Assert.True(dao.TipologiePratica_Add(1, "Installazione", "T_INST", Ieri, Ieri));
            Assert.True(dao.CategorieVeicoli_Add(1, "Auto", "T_AUTO", Ieri, Ieri));
            Assert.True(dao.FamiglieArticoli_Add((byte)IDFamiglieArticoliEnum.LORRATIX2, "LORRATIX2", "T_L2", Ieri, Ieri));
            Assert.True(dao.Articoli_Add(7, "Box", "ART7", "T_ART7", Ieri, Ieri, "1.0", (byte)IDFamiglieArticoliEnum.LORRATIX2));
            Assert.NotNull(dao.Installatori_Add(10, "Mario", "mario", "pw1", "m@x", "1"));
            Assert.NotNull(dao.Installatori_Add(20, "Luigi", "luigi", "pw2", "l@x", "2"));
            // Installer 10 has jobs 1 and 2 and installer 20 has job 3. Jobs 1 and 3 share a
            // customer, so the customer search can only tell them apart by the installer filter.
            AggiungiPratica(dao, 1, 10, "Rossi", "SN-100");
            AggiungiPratica(dao, 2, 10, "Bianchi", "SN-200");
            AggiungiPratica(dao, 3, 20, "Rossi", "SN-300");
            return dao;
        }

        static void AggiungiPratica(DaoFactory dao, int id, int installatore, string cliente, string sn)
        {
            // Each job gets one planned article, product 7, with the given serial number; the
            // article row's ID is the job's ID.
            var articolo = new ArticoliPratiche { ID = id, IDArticolo = 7, Quantita = 1, NSerie = sn };
            // The job is added with state Autorizzata, and the query test then lists it under
            // IDStatiPraticaEnum.Aperta. Oggi.AddDays(id) gives each job a different date.
            Assert.True(dao.Pratiche_Add(id, "P-" + id, "C" + id, "ORD-" + id, "PK", Ieri, Oggi.AddDays(id), installatore, cliente,
                "AB" + id + "CD", "TEL" + id, "Rosso", 1, (byte)Enumerators.SatiPratica.Autorizzata, 1, "Auto", 1, "Fiat", 2, "Punto", 3, "1.2",
                4, "V", 5, "L", 6, "2010", null, null, null, 0, 0, 0, 0, 0, new[] { articolo }, new SistemiPratiche[0]));
        }

        static int[] Ids(System.Collections.Generic.IEnumerable<tblPratiche> pratiche)
        {
            // Sorting the IDs keeps the assertions independent of the order the queries return
            // rows in.
            return pratiche.Select(p => p.ID).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void JobQueriesFilterByInstallerStateNumberAndCustomer()
        {
            DaoFactory dao = DatabaseConPratiche();
            // With no current installer set, every job is listed. After Installatore is set, only
            // that installer's jobs are.
            Assert.Equal(new[] { 1, 2, 3 }, Ids(dao.Pratiche_GetAll()));
            // Job 2 is moved to Completata before the filters are tested, so the state argument
            // can separate it from job 1.
            Assert.True(dao.Pratiche_ChangeState(dao.Pratiche_GetByID(2), IDStatiPraticaEnum.Completata, null));

            dao.Installatore = dao.Installatori_GetByUserName("mario");
            Assert.Equal(new[] { 1, 2 }, Ids(dao.Pratiche_GetAll()));
            Assert.Equal(new[] { 1 }, Ids(dao.Pratiche_GetByState(IDStatiPraticaEnum.Aperta)));
            // "P-" is only part of the numbers "P-1" and "P-2", so it matches both; the state
            // filter leaves job 2.
            Assert.Equal(new[] { 2 }, Ids(dao.Pratiche_GetByNumeroPratica("P-", IDStatiPraticaEnum.Completata)));
            // The customer matches jobs 1 and 3; job 3 belongs to installer 20 and is left out.
            Assert.Equal(new[] { 1 }, Ids(dao.Pratiche_GetByDescCliente("Rossi", null)));
            // The spaces around the order number do not stop the match.
            Assert.Equal(new[] { 2 }, Ids(dao.Pratiche_GetByNumeroOrdine(" ORD-2 ", null)));
            Assert.Equal(new[] { 1 }, Ids(dao.Pratiche_GetByTarga("AB1", IDStatiPraticaEnum.Aperta)));
            // "SN-2" is only part of "SN-200" and still matches. The same search under the Cavi
            // family finds nothing, because product 7 is in LORRATIX2.
            Assert.Equal(new[] { 2 }, Ids(dao.Pratiche_GetByDeviceSN("SN-2", IDFamiglieArticoliEnum.LORRATIX2, null)));
            Assert.Empty(dao.Pratiche_GetByDeviceSN("SN-2", IDFamiglieArticoliEnum.Cavi, null));
            // Bianchi comes first although job 1 was added before job 2, so the customer list
            // comes back in alphabetical order.
            Assert.Equal(new[] { "Bianchi", "Rossi" }, dao.Pratiche_GetCustomers(null));
            Assert.Equal(new[] { "Rossi" }, dao.Pratiche_GetCustomers(IDStatiPraticaEnum.Aperta));
        }

        [Fact]
        public void SavingAJobWithInstalledArticlesAndTestsThenChangingItsState()
        {
            DaoFactory dao = DatabaseConPratiche();
            tblPratiche pratica = dao.Pratiche_GetByID(1);
            pratica.NoteCollaudo = "ok";
            Assert.True(dao.Pratiche_Save(pratica));

            var installato = new tblArticoliInstallati { NSerie = "SN-100", VersioneFW = "2.1", id_pratica = 1, id_articolo = 7 };
            // The parameter is passed by ref, so Add can fill in installato.ID, and the test row
            // below uses that ID.
            Assert.True(dao.ArticoliInstallati_Add(ref installato));
            var collaudo = new tblCollaudi { Ordine = 1, Esito = 1, Durata = 500, id_articolo_installato = installato.ID };
            Assert.True(dao.Collaudi_Add(ref collaudo));
            // Reading the job's installed articles also loads their product (tblArticoli) and
            // their test rows (tblCollaudi).
            tblArticoliInstallati letto = dao.Pratiche_GetArticoliInstallati(pratica).Single();
            Assert.Equal(7, letto.tblArticoli.ID);
            Assert.Equal(500, letto.tblCollaudi.Single().Durata);

            Assert.True(dao.Pratiche_RemoveAllArticoliInstallati(pratica));
            Assert.Empty(dao.Pratiche_GetArticoliInstallati(pratica));

            Assert.True(dao.Pratiche_ChangeState(pratica, IDStatiPraticaEnum.Completata, ""));
            tblPratiche completata = dao.Pratiche_GetByState(IDStatiPraticaEnum.Completata).Single();
            Assert.Equal("ok", completata.NoteCollaudo);
            // The planned articles are kept after the installed ones are removed and the state
            // changes.
            Assert.Equal("SN-100", dao.Pratiche_GetArticoliPratiche(completata).Single().NSerie);
        }

        [Fact]
        public void ReferenceTableAddModAndMaxDateRoundTrip()
        {
            DaoFactory dao = DatabaseConPratiche();
            // On an empty translation table the maximum modification date is null.
            Assert.Null(dao.Traduzioni_LCID_GetMaxDateMod());
            Assert.True(dao.LCID_Add(1040, "it", "Italiano", "it-IT", Ieri, Ieri));
            Assert.True(dao.Traduzioni_Add("T_Aperta", "Aperta", Ieri, Ieri));
            Assert.True(dao.Traduzioni_LCID_Add(1, "Aperta", Ieri, Ieri, 1040, "T_Aperta"));
            // Language 1033 was never added, so the add returns false.
            Assert.False(dao.Traduzioni_LCID_Add(2, "Open", Ieri, Ieri, 1033, "T_Aperta"));
            Assert.True(dao.Traduzioni_LCID_Mod(1, "Da installare", Ieri, Oggi, 1040, "T_Aperta"));
            // No row has ID 9, so the edit returns false.
            Assert.False(dao.Traduzioni_LCID_Mod(9, "x", Ieri, Oggi, 1040, "T_Aperta"));

            Assert.Equal(Oggi, dao.Traduzioni_LCID_GetMaxDateMod());
            // Job 1's state uses the key T_Aperta. The factory's culture is it-IT (LCID 1040), so
            // the state reads as the edited Italian text.
            Assert.Equal("Da installare", dao.Pratiche_GetByID(1).tblStatiPratica.GetTranslated(dao));

            // a product moved to another family and a minimum version changed, as the synchronization applies them
            Assert.True(dao.FamiglieArticoli_Add((byte)IDFamiglieArticoliEnum.Cavi, "Cavi", "T_CAVI", Ieri, Ieri));
            // Once product 7 is in the Cavi family, the device search by Cavi finds job 1, which
            // uses that product.
            Assert.True(dao.Articoli_Mod(7, "Box", "ART7", "T_ART7", Ieri, Oggi, "1.0", (byte)IDFamiglieArticoliEnum.Cavi));
            Assert.Equal(new[] { 1 }, Ids(dao.Pratiche_GetByDeviceSN("SN-100", IDFamiglieArticoliEnum.Cavi, null)));
            Assert.True(dao.VersioniSW_Add(1, "Standard", Ieri, Ieri));
            Assert.True(dao.VersioniMinimeSWArticoli_Add(1, 7, 1, "2.0", Ieri, Ieri));
            Assert.True(dao.VersioniMinimeSWArticoli_Mod(1, 7, 1, "2.1", Ieri, Oggi));
            // The value from the edit replaces the one from the add.
            Assert.Equal("2.1", dao.VersioniMinimeSWArticoli_GetVersioneMinimaSW_ByArticoloVersioneSW(7, 1));
        }

        [Fact]
        public void InstallerByUserNameAndByIdAcrossStates()
        {
            DaoFactory dao = DatabaseConPratiche();
            // An unknown user name gives null, not an error.
            Assert.Null(dao.Installatori_GetByUserName("nessuno"));
            tblInstallatori mario = dao.Installatori_GetByUserName("mario");
            Assert.Equal(10, mario.ID);
            mario.Password = "nuova";
            Assert.True(dao.Installatori_Mod(mario));
            Assert.Equal("nuova", dao.Installatori_GetByUserName("mario").Password);

            Assert.True(dao.Installatori_ChangeState(10, IDStatiInstallatoreEnum.Deleted));
            // A Deleted installer is hidden unless the second argument asks for all states.
            Assert.Null(dao.Installatori_GetByID(10, false));
            Assert.Equal((int)IDStatiInstallatoreEnum.Deleted, dao.Installatori_GetByID(10, true).Stato);
        }

        [Fact]
        public void LogAddListAndRemove()
        {
            DaoFactory dao = NuovoDatabase();
            tblInstallatori mario = dao.Installatori_Add(10, "Mario", "mario", "pw", "m@x", "1");
            Assert.True(dao.LOG_Add("primo", 1, mario));
            // A log row with no installer is accepted.
            Assert.True(dao.LOG_Add("secondo", 2, null));
            // LOG_ALL lists the rows in the order they were added.
            Assert.Equal(new[] { "primo", "secondo" }, dao.LOG_ALL().Select(l => l.Descrizione));
            Assert.Equal("primo", dao.LOG_GetByInstallatore(mario).Single().Descrizione);

            int id = dao.LOG_ALL()[0].ID;
            Assert.True(dao.LOG_Remove(id));
            // Removing the same ID a second time returns false.
            Assert.False(dao.LOG_Remove(id));
            Assert.Equal("secondo", dao.LOG_ALL().Single().Descrizione);
        }

        [Fact]
        public void TryConnectionOnAMissingFileFails()
        {
            // The path is in a new, empty folder and nothing is copied there. The connection test
            // must report the missing file with false and a message rather than succeed.
            var dao = new DaoFactory(Path.Combine(TestPaths.NewTempDir(), "GarreLor.sdf"), "DATABASE_PASSWORD_PLACEHOLDER", new CultureInfo("it-IT"));
            string error;
            Assert.False(dao.TryConnection(out error));
            Assert.NotEmpty(error);
        }
    }
}
