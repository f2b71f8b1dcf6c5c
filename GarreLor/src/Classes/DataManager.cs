/*
 * Acts as a static data-access layer over two shared objects: daoFactory for the local database
 * and daoAuthentication for the remote authentication service. Initialize must run first, because
 * almost every nested class calls straight into daoFactory. Initialize creates the factory, then
 * the authentication object, and sets a ManualResetEvent after each attempt so other threads can
 * wait for it. Pratiche.Save writes a finished test procedure back to the database through
 * ArticoliInstallati and Collaudi. ConnectionCheck polls the server on a background thread and
 * raises state events. Syncronization pauses that polling while it runs a server update and
 * reports progress through events and the sync box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;

using GarreLor;
using GarreLor.Database;
using GarreLor.Forms;
using GarreLor.WebServices;
using GarreLor.DiagManager;

using System.Data;
using GarreLor.Classes;

namespace GarreLor.Classes
{
    /// <summary>
    /// Nested classes reach the database through the static daoFactory field, which stays null
    /// until DaoFactory_Initialize connects. A call such as Pratiche.GetAll made before that, or
    /// after Deinitialize, dereferences null and throws NullReferenceException.
    /// </summary>
    static class DataManager
    {
        #region INNER CLASSES
        #region PRATICHE
        /// <summary>
        /// Works with dossier records (tblPratiche). Most members pass straight through to
        /// daoFactory. The Has* checks either scan an in-memory article list through
        /// ArticoliPratiche.GetArticleByCategory or read one nullable byte flag on a single record.
        /// </summary>
        public static class Pratiche
        {
            #region proprietà
            /// <summary>
            /// Returns true when the factory returns at least one dossier. The whole list is loaded
            /// just to read its Count.
            /// </summary>
            public static bool HasItems()
            {
                List<tblPratiche> list = null;

                list = DataManager.daoFactory.Pratiche_GetAll();
                return list.Count > 0;
            }

            /// <summary>
            /// Looks for an article of either nano family, trying the 12v family first and the 24v
            /// family only when the first lookup finds nothing. An empty list gives false.
            /// </summary>
            public static bool HasDiagnosisEnabled(List<tblArticoliPratiche> articoliPratica)
            {
                tblArticoliPratiche articoloPratica = null;

                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano12v, articoliPratica);
                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.LORRATIX2nano24v, articoliPratica);

                return articoloPratica != null;
            }
            /// <summary>
            /// Single-family form of the checks around it: true when GetArticleByCategory finds the
            /// first record (recordIndex 1) of familyType in the list.
            /// </summary>
            public static bool HasArticlesFamilyType(List<tblArticoliPratiche> articoliPratica, IDFamiglieArticoliEnum familyType)
            {
                tblArticoliPratiche articoloPratica = null;

                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(familyType, articoliPratica);

                return articoloPratica != null;
            }
            /// <summary>
            /// Tries the four external-kit families in a fixed order (TRFID, TTK, temperature
            /// sensor, engine block) and stops at the first match. The result is true if any one of
            /// them is present, and an empty list gives false.
            /// </summary>
            public static bool HasExternalKits(List<tblArticoliPratiche> articoliPratica)
            {
                tblArticoliPratiche articoloPratica = null;

                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_TRFID, articoliPratica);
                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.TTK, articoliPratica);
                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_SensoreTemperatura, articoliPratica);
                if (articoloPratica == null)
                    articoloPratica = ArticoliPratiche.GetArticleByCategory(IDFamiglieArticoliEnum.Kit_BloccoMotore, articoliPratica);

                return articoloPratica != null;
            }

            /// <summary>
            /// The nullable SNSbloccati flag counts only when it has a value equal to
            /// SNSbloccatiEnum.Bloccati. A null flag or any other value returns false.
            /// </summary>
            public static bool HasSerialNumbersLocked(tblPratiche pratica)
            {
                bool returnValue = false;

                if (pratica.SNSbloccati.HasValue)
                {
                    if (pratica.SNSbloccati.GetValueOrDefault() == (byte)SNSbloccatiEnum.Bloccati && pratica.SNSbloccati.HasValue)
                        returnValue = true; 
                }

                return returnValue;
            }
            /// <summary>
            /// Same pattern as HasSerialNumbersLocked, applied to TargaBloccata: the plate is
            /// locked only when the flag is set and equals TargaBloccataEnum.Bloccata.
            /// </summary>
            public static bool HasLicencePlateLocked(tblPratiche pratica)
            {
                bool returnValue = false;

                if (pratica.TargaBloccata.HasValue)
                {
                    if (pratica.TargaBloccata.GetValueOrDefault() == (byte)TargaBloccataEnum.Bloccata && pratica.TargaBloccata.HasValue)
                        returnValue = true;
                }

                return returnValue;
            }
            /// <summary>
            /// Uses &gt;= rather than ==, so every stored value from
            /// DatiConsumiInseribiliEnum.Inseribili upward enables fuel-consumption entry.
            /// HasFuelConsumptionRequired reads the same column with a stricter test, so a record
            /// can be both enabled and required. A null column returns false.
            /// </summary>
            public static bool HasFuelConsumptionEnabled(tblPratiche pratica)
            {
                bool returnValue = false;

                if (pratica.DatiConsumiInseribili.HasValue)
                {
                    if (pratica.DatiConsumiInseribili.GetValueOrDefault() >= (byte)DatiConsumiInseribiliEnum.Inseribili && pratica.DatiConsumiInseribili.HasValue)
                        returnValue = true;
                }

                return returnValue;
            }
            /// <summary>
            /// Reads the same DatiConsumiInseribili column as HasFuelConsumptionEnabled but
            /// compares it with the literal 2, not an enum member. Null or any other value returns
            /// false.
            /// </summary>
            public static bool HasFuelConsumptionRequired(tblPratiche pratica)
            {
                bool returnValue = false;

                if (pratica.DatiConsumiInseribili.HasValue)
                {
                    if (pratica.DatiConsumiInseribili.GetValueOrDefault() == 2 && pratica.DatiConsumiInseribili.HasValue)
                        returnValue = true;
                }

                return returnValue;
            }
            /// <summary>
            /// The odometer is required only when RichiestaOdometro has a value equal to
            /// RichiestaOdometroEnum.Obbligatori. A null value means not required.
            /// </summary>
            public static bool HasOdometroRequired(tblPratiche pratica)
            {
                bool returnValue = false;

                if (pratica.RichiestaOdometro.HasValue)
                {
                    if (pratica.RichiestaOdometro.GetValueOrDefault() == (byte)RichiestaOdometroEnum.Obbligatori && pratica.RichiestaOdometro.HasValue)
                        returnValue = true;
                }

                return returnValue;
            }
            #endregion

            #region metodi
            public static List<tblPratiche> GetAll()
            {
                return DataManager.daoFactory.Pratiche_GetAll();
            }            
            /// <summary>
            /// A null state means no filter, and the call falls back to GetAll. Otherwise the
            /// factory's state-specific query is used.
            /// </summary>
            public static List<tblPratiche> GetByState(IDStatiPraticaEnum? state)
            {                
                if (!state.HasValue)
                    return GetAll();

                return DataManager.daoFactory.Pratiche_GetByState(state.Value);
            }            
            /// <summary>
            /// In-memory lookup that scans the given list linearly and returns the first dossier
            /// whose ID matches. It returns null when nothing matches or the list is empty. A null
            /// list throws when the foreach starts.
            /// </summary>
            public static tblPratiche GetByID(long ID, List<tblPratiche> pratiche)
            {
                foreach (tblPratiche pratica in pratiche)
                    if (pratica.ID == ID)
                        return pratica;
               
                return null;
            }
            /// <summary>
            /// Database lookup by ID, handled entirely by the factory. Compare the overload above,
            /// which searches a list already loaded.
            /// </summary>
            public static tblPratiche GetByID(long ID)
            {                                                
                return DataManager.daoFactory.Pratiche_GetByID(ID);
            }

            /// <summary>
            /// Loads every dossier through GetAll and converts the list with ConvertToDT, so the
            /// table has the same columns as the list-based overload.
            /// </summary>
            public static DataTable DTGetAll()
            {
                return ConvertToDT(DataManager.Pratiche.GetAll());
            }
            public static DataTable DTGetAll(List<tblPratiche> pratiche)
            {
                return ConvertToDT(pratiche);
            }
            #endregion

            #region retreive methods
            /// <summary>
            /// Like the other search methods in this region, passes the search text and the
            /// optional state filter to the factory unchanged. Matching rules, such as exact or
            /// partial matches and case handling, are decided by the factory.
            /// </summary>
            public static List<tblPratiche> GetByNumeroPratica(string NumeroPratica, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByNumeroPratica(NumeroPratica, dossierState);
            }
            public static List<tblPratiche> GetByNumeroOrdine(string NumeroOrdine, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByNumeroOrdine(NumeroOrdine, dossierState);
            }
            public static List<tblPratiche> GetByDescCliente(string DescCliente, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByDescCliente(DescCliente, dossierState);
            }
            /// <summary>
            /// Searches device serial numbers only among articles of the LORRATIX2 family. Nano
            /// devices are searched by GetBySNTMDNano.
            /// </summary>
            public static List<tblPratiche> GetBySNTMD2(string DeviceSN, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByDeviceSN(DeviceSN, IDFamiglieArticoliEnum.LORRATIX2, dossierState);
            }
            /// <summary>
            /// The nano device exists in two families, so the search runs once per family. The 24v
            /// family is queried only when the 12v query returns null or an empty list, so a serial
            /// found under 12v never includes 24v matches.
            /// </summary>
            public static List<tblPratiche> GetBySNTMDNano(string DeviceSN, IDStatiPraticaEnum? dossierState)
            {
                List<tblPratiche> pratiche = null;

                pratiche = DataManager.daoFactory.Pratiche_GetByDeviceSN(DeviceSN, IDFamiglieArticoliEnum.LORRATIX2nano12v, dossierState);
                if (pratiche == null || (pratiche != null && pratiche.Count == 0))
                    pratiche = DataManager.daoFactory.Pratiche_GetByDeviceSN(DeviceSN, IDFamiglieArticoliEnum.LORRATIX2nano24v, dossierState);

                return pratiche;
            }
            public static List<tblPratiche> GetByTargaVeicolo(string TargaVeicolo, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByTarga(TargaVeicolo, dossierState);
            }
            public static List<tblPratiche> GetByTelaioVeicolo(string TelaioVeicolo, IDStatiPraticaEnum? dossierState)
            {
                return DataManager.daoFactory.Pratiche_GetByTelaio(TelaioVeicolo, dossierState);
            }
            /// <summary>
            /// Replaces each null or empty customer name with the localized CUSTOMER_NOT_SPECIFIED
            /// text and moves it to the front. Other names keep their order. Example: factory
            /// result ["A", "", "B"] becomes [placeholder, "A", "B"]. Two blank entries produce two
            /// placeholders at the start.
            /// </summary>
            public static List<string> GetCustomers(IDStatiPraticaEnum? dossierState)
            {
                List<string> customers = new List<string>();
                List<string> customersClean = new List<string>();

                // The empty list created above is replaced by the factory's result. That result is
                // iterated directly, so it must not be null.
                customers = DataManager.daoFactory.Pratiche_GetCustomers(dossierState);
                foreach (string customer in customers)
                {
                    if (customer == null || customer == string.Empty)
                        customersClean.Insert(0, CUSTOMER_NOT_SPECIFIED);
                    else
                        customersClean.Add(customer);
                }

                return customersClean;
            }
            /// <summary>
            /// Counts the list after cleaning, so a blank customer name still counts as a customer
            /// through its placeholder.
            /// </summary>
            public static bool HasCustomers(IDStatiPraticaEnum? dossierState)
            {
                return DataManager.Pratiche.GetCustomers(dossierState).Count > 0;
            }
            #endregion

            #region funzioni private
            /// <summary>
            /// Builds a DataTable with a fixed schema of fourteen named columns, then adds one row
            /// per dossier in list order. Nullable text and dates go through Common.Null2DBNull.
            /// GiorniResidui holds days to expiry for open dossiers and int.MinValue for all
            /// others.
            /// </summary>
            private static DataTable ConvertToDT(List<tblPratiche> pratiche)
            {
                DataTable objDT = new DataTable();
                DataRow objRow = null;
                int DaysLeft = 0;

                objDT.Columns.Add("ID", typeof(int));
                objDT.Columns.Add("NumeroPratica", typeof(string));
                objDT.Columns.Add("NumeroOrdine", typeof(string));
                objDT.Columns.Add("DescCliente", typeof(string));
                objDT.Columns.Add("TargaVeicolo", typeof(string));
                objDT.Columns.Add("TelaioVeicolo", typeof(string));
                objDT.Columns.Add("MarcaModMotor", typeof(string));
                objDT.Columns.Add("IDTipologiaPratica", typeof(int));
                objDT.Columns.Add("DescTipologiaPratica", typeof(string));
                objDT.Columns.Add("IDStatoPratica", typeof(int));
                objDT.Columns.Add("DescStatoPratica", typeof(string));
                objDT.Columns.Add("DataScadPratica", typeof(DateTime));
                objDT.Columns.Add("GiorniResidui", typeof(int));
                objDT.Columns.Add("DataFineCollaudo", typeof(DateTime));

                foreach (tblPratiche objPratica in pratiche)
                {
                    objRow = objDT.NewRow();
                    objRow["ID"] = objPratica.ID;
                    objRow["NumeroPratica"] = Common.Null2DBNull(objPratica.NumeroPratica);
                    objRow["NumeroOrdine"] = Common.Null2DBNull(objPratica.NumeroOrdine);
                    objRow["DescCliente"] = Common.Null2DBNull(objPratica.DescCliente);
                    objRow["TargaVeicolo"] = Common.Null2DBNull(objPratica.Targa);
                    objRow["TelaioVeicolo"] = Common.Null2DBNull(objPratica.Telaio);
                    // Type and state come from the tblTipologiePratica and tblStatiPratica
                    // navigation objects, dereferenced without null checks. Every dossier passed
                    // in must have both loaded.
                    objRow["IDTipologiaPratica"] = objPratica.tblTipologiePratica.ID;
                    // Descriptions are produced by GetTranslated with the shared factory, not read
                    // from a stored column, so the text can differ by language.
                    objRow["DescTipologiaPratica"] = Common.Null2DBNull(objPratica.tblTipologiePratica.GetTranslated(DataManager.daoFactory));
                    objRow["IDStatoPratica"] = objPratica.tblStatiPratica.ID;
                    objRow["DescStatoPratica"] = Common.Null2DBNull(objPratica.tblStatiPratica.GetTranslated(DataManager.daoFactory));
                    // MarcaModMotor gets the combined "brand / model / engine" text, or the
                    // localized fallback when any of the three parts is null.
                    objRow["MarcaModMotor"] = DataManager.Pratiche.GetVehicleFullDescription(objPratica);
                    // DataScadenzaPratica is a non-nullable DateTime. It is wrapped in DateTime?
                    // only to go through the same Null2DBNull helper, so this column always gets a
                    // real date.
                    objRow["DataScadPratica"] = Common.Null2DBNull(new DateTime?(objPratica.DataScadenzaPratica));
                    objRow["DataFineCollaudo"] = Common.Null2DBNull(objPratica.DataFineCollaudo);
                    // Both dates are cut to midnight, so the time of day does not matter. Example:
                    // expiry three calendar days after today gives 3, expiry today gives 0, and
                    // expiry yesterday gives -1.
                    if (objPratica.tblStatiPratica.ID == (int)IDStatiPraticaEnum.Aperta)           // 3=Aperta
                        DaysLeft = (objPratica.DataScadenzaPratica.Date - DateTime.Now.Date).Days;
                    else
                        DaysLeft = int.MinValue;
                    objRow["GiorniResidui"] = DaysLeft;
                    objDT.Rows.Add(objRow);
                }

                return objDT;
            }

            /// <summary>
            /// Starts from the localized IDS_RES07 text and replaces it only when brand, model and
            /// engine are all non-null. Example: "A", "B", "C" gives "A / B / C". Empty strings
            /// pass the null test and produce empty segments.
            /// </summary>
            public static string GetVehicleFullDescription(tblPratiche pratica)
            {
                string vehicleFullDescription;

                vehicleFullDescription = GlobalizationManager.GetString("IDS_RES07");
                if (pratica.DescMarca != null && pratica.DescModello != null && pratica.DescMotorizzazione != null)
                    vehicleFullDescription = pratica.DescMarca + " / " + pratica.DescModello + " / " + pratica.DescMotorizzazione;

                return vehicleFullDescription;
            }
            /// <summary>
            /// Resolves the local file for the dossier's vehicle installation guide. It returns
            /// null when no guide is recorded. Otherwise it prefers the version for the current
            /// application language, falls back to the base file, and returns null when neither
            /// file exists on disk.
            /// </summary>
            public static string GetVehicleInstallationGuide(tblPratiche pratica)
            {
                string guideFullName;
                string guideLocalName;

                if (pratica.DocumentazioneInstallazione == null || pratica.DocumentazioneInstallazione == string.Empty)
                    return null;

                // DocumentazioneInstallazione holds the server's Windows path (category\brand\file).
                guideLocalName = Path.Combine(Common.Folders.VehicleInstallationGuides, Path.Combine(pratica.DocumentazioneInstallazione.Split('\\')));
                // GetDocumentoInLingua derives a language-specific file name from the base path
                // and the culture's LCID. Whether that file exists is checked only afterwards.
                guideFullName = DocumentiInstallazione.GetDocumentoInLingua(guideLocalName, GlobalizationManager.ApplicationCultureInfo.LCID);
                if (!System.IO.File.Exists(guideFullName))
                {
                    guideFullName = guideLocalName;
                    if (!System.IO.File.Exists(guideFullName))
                        guideFullName = null;
                }

                return guideFullName;
            }
            #endregion

            #region transazioni
            /// <summary>
            /// Stores a finished test procedure. It copies the measured data onto the dossier,
            /// saves it, replaces its installed articles and their test rows, updates the
            /// diagnostic system and parameter/state rows, and finally marks the dossier
            /// Completata. Only a failed dossier save returns early. Later failures are logged and
            /// processing continues, and the returned value is the result of the final state
            /// change. Any exception stops the remaining steps, returns false and fills
            /// errorDescription.
            /// </summary>
            public static bool Save(tblPratiche selectedPratica, List<tblArticoliPratiche> articoliPratica, ProcedureResultHelper procedureResult, DiagConfigurationHelper diagConfiguration, out string errorDescription)
            {
                bool retValue = false;
                int newID = 0;
                string strPlugin;
                ProcedureResultHelper.ExternalKitSensoreTemperaturaHelper externalKitSensoreTemperaturaItem;
                tblSistemi systemItem;
                tblStatiParametri statoItem = null;

                errorDescription = null;
                
                try
                {
                    //
                    // pratica
                    //
                    selectedPratica.Targa = procedureResult.CustomData.Targa;
                    selectedPratica.Telaio = procedureResult.CustomData.Telaio;
                    // int.MinValue is the "no odometer entered" marker in CustomData and is stored
                    // as a database null.
                    selectedPratica.Odometro = procedureResult.CustomData.Odometro == int.MinValue ? (int?)null : procedureResult.CustomData.Odometro;
                    // Installation coordinates and accelerometer values are narrowed by explicit
                    // casts to the short, decimal and byte types of the dossier columns.
                    selectedPratica.PosInstX = (short)procedureResult.LORRATIX2Location.Location.X;
                    selectedPratica.PosInstY = (short)procedureResult.LORRATIX2Location.Location.Y;
                    selectedPratica.PosInstGPSX = (short)procedureResult.GPSAntennaLocation.Location.X;
                    selectedPratica.PosInstGPSY = (short)procedureResult.GPSAntennaLocation.Location.Y;
                    selectedPratica.AccGX = (decimal)procedureResult.LORRATIX2Location.Orientation.Gx;
                    selectedPratica.AccGY = (decimal)procedureResult.LORRATIX2Location.Orientation.Gy;
                    selectedPratica.AccGZ = (decimal)procedureResult.LORRATIX2Location.Orientation.Gz;
                    selectedPratica.AccAsseInvalido = (short)procedureResult.LORRATIX2Location.Orientation.InvalidAxis;
                    selectedPratica.IDAngoloInstallazione = (byte)procedureResult.LORRATIX2Location.Orientation.SelectedAngle;
                    selectedPratica.NoteCollaudo = procedureResult.CustomData.NoteCollaudo;
                    selectedPratica.DescrizioneInstallazione = procedureResult.CustomData.DescInstallazione;
                    selectedPratica.CapacitaSerbatoio = procedureResult.CustomData.Serbatoio;
                    selectedPratica.IDTipoCarburante = (byte)procedureResult.CustomData.Carburante;
                    selectedPratica.ConsumoUrbano = procedureResult.CustomData.ConsumoUrbano;
                    selectedPratica.ConsumoExtraurbano = procedureResult.CustomData.ConsumoExtraurbano;
                    selectedPratica.ConsumoMisto = procedureResult.CustomData.ConsumoMisto;
                    selectedPratica.TemplateConfigurazioneCompleto = procedureResult.LORRATIX2Module.TemplateConfCompleto;
                    selectedPratica.TemplateConfigurazioneTBUSOutput = procedureResult.ExternalKits.TemplateConfTBUSOutput;
                    // The overall outcome is computed from the whole procedure result together
                    // with the diagnostic configuration, not from a single module's result.
                    selectedPratica.IDEsito = (int?)ProcedureResultHelper.ProcedureResult(procedureResult, diagConfiguration);
                    selectedPratica.DescrizioneEsito = procedureResult.Procedure.Exception;
                    selectedPratica.DataFineCollaudo = procedureResult.Procedure.CompletedAt;
                    //
                    // note collaudo
                    //
                    strPlugin = null;
                    // Builds one "Plugin name ver version" line per plugin. strPlugin starts as
                    // null, and null plus a string is that string. The Substring then drops the
                    // final newline, which assumes Environment.NewLine is two characters. Example:
                    // two plugins give "Plugin A ver 1" and "Plugin B ver 2" on two lines. With no
                    // plugins the value stays null.
                    foreach (ProcedureResultHelper.PluginInfoHelper info in procedureResult.PluginsInfo.PluginsInfo)
                        strPlugin = strPlugin + string.Format("Plugin {0} ver {1}" + Environment.NewLine, info.Name, info.Version);
                    if (strPlugin != null)
                        strPlugin = strPlugin.Substring(0, strPlugin.Length - 2);
                    try
                    {
                        string testInfo = string.Format(
                            "App ver: {0}" + Environment.NewLine +
                            "DB ver: {1}" + Environment.NewLine +
                            "{2}" + Environment.NewLine +
                            "PC name: {3}" + Environment.NewLine +
                            "OS: {4}" + Environment.NewLine +
                            "OS user: {5}" + Environment.NewLine +
                            ".NET Framework ver: {6}",
                            Common.Application.Version.ToString(),
                            DataManager.DBVersion,
                            strPlugin,
                            Environment.MachineName,
                            Environment.OSVersion.Platform.ToString() + " " + Environment.OSVersion.Version.ToString() + " " + Environment.OSVersion.ServicePack,
                            Environment.UserName,
                            Environment.Version.ToString());
                    }
                    catch { }
                                        
                    //
                    // aggiorno la pratica
                    //
                    retValue = DataManager.daoFactory.Pratiche_Save(selectedPratica);
                    // If the dossier itself cannot be saved, the method returns before touching
                    // installed articles, systems or state.
                    if (!retValue)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "error executing method daoFactory.Pratiche_Save()", LogManager.LogTypeEnum.Critical);
                        return false;
                    }
                    //
                    // cancella tutti gli articoli installati inserendo dei nuovi
                    //
                    retValue = DataManager.daoFactory.Pratiche_RemoveAllArticoliInstallati(selectedPratica);
                    // Clears the dossier's existing installed-article rows before the loop adds
                    // new ones, so saving the same dossier again replaces its articles instead of
                    // appending more. A failure here is logged, and the loop still runs.
                    if (!retValue)
                        LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.Pratiche_RemoveAllArticoliInstallati()", LogManager.LogTypeEnum.Critical);

                    //
                    // salvataggio articoli e collaudi
                    //
                    foreach (tblArticoliPratiche articolo in articoliPratica)
                    {
                        // The family ID decides where the serial number, firmware version and test
                        // results come from in procedureResult. Families with no case of their own
                        // store only the serial number typed into the dossier article and get no
                        // test rows.
                        switch ((IDFamiglieArticoliEnum)articolo.tblArticoli.tblFamiglieArticoli.ID)
                        {
                            case IDFamiglieArticoliEnum.LORRATIX2:
                                // A LORRATIX2 article yields one installed-article row and five
                                // test rows. They are ordered 1 to 5 as module, GPS antenna, GPS
                                // module, GPRS module and orientation, and all are linked to the
                                // new row through newID.
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID, articolo.tblArticoli.ID,
                                    procedureResult.LORRATIX2Module.DetectedSerialNumber,
                                    procedureResult.LORRATIX2Module.DetectedFWVersion,
                                    out newID);
                                // Durata is stored as whole milliseconds: TotalMilliseconds is
                                // truncated by the int cast, so 1.5 seconds becomes 1500.
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.LORRATIX2Module.Result, (int)procedureResult.LORRATIX2Module.Length.TotalMilliseconds, procedureResult.LORRATIX2Module.Exception);
                                retValue = DataManager.Collaudi.Save(newID, 2, procedureResult.GPSAntenna.Result, (int)procedureResult.GPSAntenna.Length.TotalMilliseconds, procedureResult.GPSAntenna.Exception);
                                retValue = DataManager.Collaudi.Save(newID, 3, procedureResult.GPSModule.Result, (int)procedureResult.GPSModule.Length.TotalMilliseconds, procedureResult.GPSModule.Exception);
                                retValue = DataManager.Collaudi.Save(newID, 4, procedureResult.GPRSModule.Result, (int)procedureResult.GPRSModule.Length.TotalMilliseconds, procedureResult.GPRSModule.Exception);
                                retValue = DataManager.Collaudi.Save(newID, 5, procedureResult.LORRATIX2Location.Orientation.Result, (int)procedureResult.LORRATIX2Location.Orientation.Length.TotalMilliseconds, procedureResult.LORRATIX2Location.Orientation.Exception);
                                break;
                            // Both nano voltage variants share this branch. The serial comes from
                            // TMDnanoModule.SerialNumber instead of a detected serial, and only
                            // one test row is written.
                            case IDFamiglieArticoliEnum.LORRATIX2nano12v:
                            case IDFamiglieArticoliEnum.LORRATIX2nano24v:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    procedureResult.TMDnanoModule.SerialNumber,
                                    procedureResult.TMDnanoModule.DetectedFWVersion,
                                    out newID);
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.TMDnanoModule.Result, (int)procedureResult.TMDnanoModule.Length.TotalMilliseconds, procedureResult.TMDnanoModule.Exception);
                                break;
                            case IDFamiglieArticoliEnum.Kit_TRFID:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    procedureResult.ExternalKits.TRFID.DetectedSerialNumber,
                                    procedureResult.ExternalKits.TRFID.DetectedFWVersion,
                                    out newID);
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.ExternalKits.TRFID.Result, (int)procedureResult.ExternalKits.TRFID.Length.TotalMilliseconds, procedureResult.ExternalKits.TRFID.Exception);
                                break;
                            case IDFamiglieArticoliEnum.TTK:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    procedureResult.ExternalKits.TastNumerico.DetectedSerialNumber,
                                    procedureResult.ExternalKits.TastNumerico.DetectedFWVersion,
                                    out newID);
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.ExternalKits.TastNumerico.Result, (int)procedureResult.ExternalKits.TastNumerico.Length.TotalMilliseconds, procedureResult.ExternalKits.TastNumerico.Exception);
                                break;
                            // For the engine-block kit, the dossier's serial number and the
                            // minimum required firmware version are what fill the serial and
                            // firmware columns.
                            case IDFamiglieArticoliEnum.Kit_BloccoMotore:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    procedureResult.ExternalKits.BloccoMotore.PraticeSerialNumber,
                                    procedureResult.ExternalKits.BloccoMotore.MinimumRequiredFWVersion,
                                    out newID);
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.ExternalKits.BloccoMotore.Result, (int)procedureResult.ExternalKits.BloccoMotore.Length.TotalMilliseconds, procedureResult.ExternalKits.BloccoMotore.Exception);
                                break;
                            // Temperature-sensor details are looked up by the dossier article's
                            // own ID, so each sensor article gets its own serial and firmware. If
                            // no item matches that ID, nothing is saved for the article. The test
                            // row uses the result shared by the whole SensoreTemperatura kit.
                            case IDFamiglieArticoliEnum.Kit_SensoreTemperatura:
                                externalKitSensoreTemperaturaItem = procedureResult.ExternalKits.SensoreTemperatura.GetItemByRowID(articolo.ID);
                                if (externalKitSensoreTemperaturaItem != null)
                                {
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                        externalKitSensoreTemperaturaItem.DetectedSerialNumber,
                                        externalKitSensoreTemperaturaItem.DetectedFWVersion,
                                    out newID);
                                retValue = DataManager.Collaudi.Save(newID, 1, procedureResult.ExternalKits.SensoreTemperatura.Result, (int)procedureResult.ExternalKits.SensoreTemperatura.Length.TotalMilliseconds, procedureResult.ExternalKits.SensoreTemperatura.Exception);
                                }
                                break;
                            // The tablet is stored like the default case: only the serial typed
                            // into the dossier article, no firmware and no test rows.
                            case IDFamiglieArticoliEnum.PMAMachineTablet:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    articolo.NSerie,
                                    out newID);
                                break;
                            default:
                                retValue = DataManager.ArticoliInstallati.Save(
                                    selectedPratica.ID,
                                    articolo.tblArticoli.ID,
                                    articolo.NSerie,
                                    out newID);
                                break;
                        }
                        // retValue holds only the last call made in the branch. The
                        // ArticoliInstallati and Collaudi Save methods log their own failures, so
                        // an earlier failed insert is still recorded in the log.
                        if (!retValue)
                            LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method ArticoliInstallati.Save()", LogManager.LogTypeEnum.Critical);
                    }
                    systemItem = null;
                    statoItem = null;

                    //
                    // parametri e stati dei sistemi diagnostici
                    //
                    foreach (SistemaHelper sistema in diagConfiguration.Sistemi)
                    {
                        // aggiorna i dati sul sistema
                        systemItem = DataManager.daoFactory.Sistemi_GetByID(sistema.DBid);
                        // Each SistemaHelper carries the DBid of its database row, which is
                        // reloaded and then updated. CFG and MAP are overwritten only when the
                        // helper has bytes for them. Encoding.ASCII turns any byte above 127 into
                        // '?'. A missing row is logged and skipped, but its parameters and states
                        // below are still processed.
                        if (systemItem != null)
                        {
                            if (sistema.CFG != null)
                                systemItem.CFG = Encoding.ASCII.GetString(sistema.CFG);
                            if (sistema.MAP != null)
                                systemItem.MAP = Encoding.ASCII.GetString(sistema.MAP);
                            // The MAP result is translated into the database's own result code
                            // before being stored as a byte.
                            systemItem.IDEsito = (byte)ProcedureResultHelper.MAPResult2DBDiagSystemResult(sistema.MAPResult);
                            systemItem.CodErrore = sistema.ErrorCode;
                            retValue = DataManager.daoFactory.Sistemi_Save(systemItem);
                            if (!retValue)
                                LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.Sistemi_Save()", LogManager.LogTypeEnum.Critical);
                        }
                        else
                            LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("null reference returned by method daoFactory.Sistemi_GetByID({0})", sistema.DBid.ToString()), LogManager.LogTypeEnum.Critical);

                        // parametri
                        foreach (ParametroHelper parametro in sistema.Parametri)
                        {
                            // Parameters are rows in the StatiParametri table. Only their Mapped
                            // flag changes, stored as 1 when the helper reports the parameter as
                            // mapped and 0 otherwise.
                            statoItem = DataManager.daoFactory.StatiParametri_GetByID(parametro.DBid);
                            if (statoItem != null)
                            {                                
                                statoItem.Mapped = (byte?)(parametro.Mapped ? 1 : 0);
                                retValue = DataManager.daoFactory.StatiParametri_Save(statoItem);
                                if (!retValue)
                                    LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.StatiParametri_Save()", LogManager.LogTypeEnum.Critical);
                            }
                            else
                                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("null reference returned by method daoFactory.StatiParametri_GetByID({0})", parametro.DBid.ToString()), LogManager.LogTypeEnum.Critical);
                        }
                        // stati
                        foreach (StatoHelper stato in sistema.Stati)
                        {
                            // States use the same table and DAO calls as parameters and store the
                            // same 1/0 Mapped flag.
                            statoItem = DataManager.daoFactory.StatiParametri_GetByID(stato.DBid);
                            if (statoItem != null)
                            {
                                statoItem.Mapped = (byte?)(stato.Mapped ? 1 : 0);  
                                retValue = DataManager.daoFactory.StatiParametri_Save(statoItem);
                                if (!retValue)
                                    LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.StatiParametri_Save()", LogManager.LogTypeEnum.Critical);
                            }
                            else
                                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("null reference returned by method daoFactory.StatiParametri_GetByID({0})", stato.DBid.ToString()), LogManager.LogTypeEnum.Critical);
                        }
                    }
                    
                    //
                    // il cambiamento di stato viene eseguito come ultima operazione
                    //
                    retValue = DataManager.daoFactory.Pratiche_ChangeState(selectedPratica, IDStatiPraticaEnum.Completata, null);
                    // The state change runs after every other write, and its result becomes the
                    // method's return value.
                    if (!retValue)
                        LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.Pratiche_ChangeState()", LogManager.LogTypeEnum.Critical);
                }
                catch (Exception ex)
                {
                    // Steps after the one that threw are skipped. The exception message goes to
                    // the caller through errorDescription and is also logged.
                    retValue = false;
                    errorDescription = ex.Message;
                    LogManager.Log(LogManager.GetCurrentMethodName(), errorDescription, LogManager.LogTypeEnum.Critical);
                }

                return retValue;
            }
            #endregion
        }        
        #endregion

        #region ARTICOLI
        /// <summary>
        /// Reads minimum software versions configured per article.
        /// </summary>
        public static class Articoli
        {
            #region metodi
            /// <summary>
            /// Uses software version ID 0 when the caller does not give one.
            /// </summary>
            public static string MinimumRequiredVersion(short IDArticolo)
            {
                return MinimumRequiredVersion(IDArticolo, 0);
            }
            /// <summary>
            /// Returns whatever string the factory finds for the article and version pair. It stays
            /// null if the factory returns null.
            /// </summary>
            public static string MinimumRequiredVersion(short IDArticolo, byte IDVersioneSW)
            {
                string retValue = null;

                retValue = DataManager.daoFactory.VersioniMinimeSWArticoli_GetVersioneMinimaSW_ByArticoloVersioneSW(IDArticolo, IDVersioneSW);

                return retValue;
            }
            #endregion
        }        
        #endregion

        #region ARTICOLI PRATICHE
        /// <summary>
        /// Works with the articles planned for a dossier (tblArticoliPratiche). The category search
        /// below backs the Pratiche.Has* checks.
        /// </summary>
        public static class ArticoliPratiche
        {
            #region metodi
            public static List<tblArticoliPratiche> GetArticoli(tblPratiche pratica)
            {
                return DataManager.daoFactory.Pratiche_GetArticoliPratiche(pratica);
            }
            /// <summary>
            /// Returns the first article of the family; recordIndex 1 means the first match.
            /// </summary>
            public static tblArticoliPratiche GetArticleByCategory(IDFamiglieArticoliEnum IDFamiglia, List<tblArticoliPratiche> articoliPratica)
            {
                return ArticoliPratiche.GetArticleByCategory(IDFamiglia, articoliPratica, 1);
            }
            /// <summary>
            /// recordIndex is 1-based and counts only records of the requested family. Example:
            /// families [A, B, A, A] with family A and index 2 return the third record. The result
            /// is null when there are fewer matches or the index is below 1, because the counter
            /// starts at 1 and only rises.
            /// </summary>
            public static tblArticoliPratiche GetArticleByCategory(IDFamiglieArticoliEnum IDFamiglia, List<tblArticoliPratiche> articoliPratica, int recordIndex)
            {
                int index = 1;
                tblArticoliPratiche found = null;

                foreach (tblArticoliPratiche record in articoliPratica)
                {
                    // Each record must have tblArticoli and its tblFamiglieArticoli loaded, since
                    // the family ID is read through both references.
                    if (record.tblArticoli.tblFamiglieArticoli.ID == (int)IDFamiglia)
                    {
                        if (recordIndex == index)
                        {
                            found = record;
                            break;
                        }
                        else
                            index++;
                    }
                }

                return found;
            }

            /// <summary>
            /// Queries the database across all dossiers in the given state, not within one
            /// dossier's list.
            /// </summary>
            public static List<tblArticoliPratiche> GetByFamigliaByState(IDFamiglieArticoliEnum IDFamiglia, IDStatiPraticaEnum IDStatoPratica)
            {
                return DataManager.daoFactory.ArticoliPratiche_GetByFamigliaByState(IDFamiglia, IDStatoPratica);
            }
            #endregion
        }
        #endregion

        #region FAMIGLIE ARTICOLI
        public static class FamiglieArticoli
        {
            #region proprietà
            /// <summary>
            /// True when the factory returns at least one article family; the full list is loaded
            /// to count it.
            /// </summary>
            public static bool HasItems()
            {
                List<tblFamiglieArticoli> list = null;

                list = DataManager.daoFactory.FamiglieArticoli_GetAll();
                return list.Count > 0;
            }
            #endregion

            #region metodi
            public static List<tblFamiglieArticoli> GetAll()
            {
                return DataManager.daoFactory.FamiglieArticoli_GetAll();
            }
            /// <summary>
            /// The enum value is cast to byte for the factory call, so family IDs must fit in 0 to
            /// 255.
            /// </summary>
            public static tblFamiglieArticoli GetByID(IDFamiglieArticoliEnum IDFamiglia)
            {
                tblFamiglieArticoli record = null;

                record = DataManager.daoFactory.FamiglieArticoli_GetByID((byte)IDFamiglia);
                
                return record;
            }
            #endregion
        }
        #endregion

        #region SISTEMI
        public static class Sistemi
        {
            #region metodi
            /// <summary>
            /// Returns the diagnostic system rows linked to one dossier, as loaded by the factory.
            /// </summary>
            public static List<tblSistemi> GetSistemi(tblPratiche pratica)
            {
                return DataManager.daoFactory.Pratiche_GetSistemi(pratica);
            }            
            #endregion
        }        
        #endregion

        #region STATI PARAMETRI
        public static class StatiParametri
        {
            #region metodi
            public static List<tblStatiParametri> GetAll(tblPratiche pratica)
            {
                return null;
            }            
            #endregion
        }        
        #endregion

        #region ARTICOLI INSTALLATI
        /// <summary>
        /// Creates and reads installed-article rows. Pratiche.Save adds one row per dossier article
        /// here before writing its test rows.
        /// </summary>
        public static class ArticoliInstallati
        {
            #region metodi
            public static List<tblArticoliInstallati> GetArticoli(tblPratiche pratica)
            {
                return DataManager.daoFactory.Pratiche_GetArticoliInstallati(pratica);
            }            
            /// <summary>
            /// Overloads that leave the serial number and firmware null.
            /// </summary>
            public static bool Save(int idPratica, short idArticolo, out int newID)
            {
                return Save(idPratica, idArticolo, null, null, out newID);
            }
            public static bool Save(int idPratica, short idArticolo, string serialNumber, out int newID)
            {
                return Save(idPratica, idArticolo, serialNumber, null, out newID);
            }
            /// <summary>
            /// Builds a new installed-article record and inserts it. The record is passed by ref so
            /// the factory can give back the stored instance with its generated ID. newID is -1
            /// when the insert fails, and the failure is logged here.
            /// </summary>
            public static bool Save(int idPratica, short idArticolo, string serialNumber, string fwVersion, out int newID)
            {
                bool retValue = false;
                tblArticoliInstallati articolo = null;

                newID = -1;

                articolo = new tblArticoliInstallati();
                articolo.NSerie = serialNumber;
                articolo.VersioneFW = fwVersion;
                articolo.id_pratica = idPratica;
                articolo.id_articolo = idArticolo;
                retValue = DataManager.daoFactory.ArticoliInstallati_Add(ref articolo);
                if (retValue)
                    newID = articolo.ID;
                else
                    LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.ArticoliInstallati_Add()", LogManager.LogTypeEnum.Critical);

                return retValue;
            }
            #endregion
        }        
        #endregion

        #region COLLAUDI
        public static class Collaudi
        {
            #region metodi
            /// <summary>
            /// Inserts one test row under an installed article. ordine is the test's position, 1 to
            /// 5 in Pratiche.Save, and is narrowed to byte. testResult is stored as its enum value
            /// narrowed to byte, and errorDescription becomes the row's description.
            /// </summary>
            public static bool Save(int idArticoloInstallato, int ordine, ProcedureResultHelper.ResultEnum testResult, int durata, string errorDescription)
            {
                bool retValue = false;
                tblCollaudi record = null;

                record = new tblCollaudi();
                record.Ordine = (byte)ordine;
                record.Descrizione = null;
                record.Durata = durata;
                record.Esito = (byte)testResult;
                record.Descrizione = errorDescription;                
                record.id_articolo_installato = idArticoloInstallato;
                // Passed by ref so the factory can update the record during the insert.
                retValue = DataManager.daoFactory.Collaudi_Add(ref record);
                if (!retValue)
                    LogManager.Log(LogManager.GetCurrentMethodName(), " error executing method daoFactory.Collaudi_Add()", LogManager.LogTypeEnum.Critical);

                return retValue;
            }
            #endregion
        }        
        #endregion

        #region ConnectionCheck
        /// <summary>
        /// Checks server reachability on a background thread. State moves through Unknown,
        /// Checking, then Available or NotAvailable. The wait between checks is RetryDelay1 seconds
        /// while the server is unreachable and RetryDelay2 seconds while it is reachable.
        /// </summary>
        public static class ConnectionCheck
        {
            /// <summary>
            /// Handlers receive the new state. They are invoked on the checking thread, not on the
            /// thread that subscribed.
            /// </summary>
            public delegate void ConnectionStateChangedEventHandler(DataManager.ConnectionCheck.ConnectionStateEnum State);

            public enum ConnectionStateEnum
            {
                Unknown = 0,
                Checking = 1,
                Available = 2,
                NotAvailable = 3
            }

            /// <summary>
            /// Backing delegate for ConnectionStateChanged. SetConnectionNewState calls it
            /// synchronously.
            /// </summary>
            private static ConnectionStateChangedEventHandler _NotifyConnectionStateChanged;                        
            private static DataManager.ConnectionCheck.ConnectionStateEnum connectionState = DataManager.ConnectionCheck.ConnectionStateEnum.Unknown;
            /// <summary>
            /// Keeps only definitive outcomes, so it stays at Available or NotAvailable while a new
            /// check is in progress.
            /// </summary>
            private static DataManager.ConnectionCheck.ConnectionStateEnum lastConnectionState = DataManager.ConnectionCheck.ConnectionStateEnum.Unknown;
            private static Thread threadInstance = null;            
            /// <summary>
            /// Signalled by Stop to ask the loop to end. The loop waits on it in place of sleeping,
            /// so a stop request interrupts the wait.
            /// </summary>
            private static ManualResetEvent eventExitThread = null;            
            /// <summary>
            /// Set by the thread as it finishes, so Stop can tell a clean exit from a timeout.
            /// </summary>
            private static ManualResetEvent eventThreadExited = null;
            /// <summary>
            /// Wait between checks in milliseconds. Example: a RetryDelay1 setting of 30 gives
            /// 30000.
            /// </summary>
            private static int checkInterval = 0;
            /// <summary>
            /// While true the loop skips the server check but keeps waking at each interval, so
            /// Stop still works and checks resume as soon as the flag clears.
            /// </summary>
            private static bool pauseThread = false;

            static ConnectionCheck()
            {
                checkInterval = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay1 * 1000;
            }

            /// <summary>
            /// The Synchronized accessors lock on the ConnectionCheck type, so subscriptions made
            /// from several threads do not overwrite one another.
            /// </summary>
            public static event DataManager.ConnectionCheck.ConnectionStateChangedEventHandler ConnectionStateChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    _NotifyConnectionStateChanged += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    _NotifyConnectionStateChanged -= value;
                }
            }
            #region METHODS            
            /// <summary>
            /// Each call creates fresh events and a new thread. IsBackground lets the process end
            /// without waiting for the thread.
            /// </summary>
            public static void Start()
            {
                eventExitThread = new ManualResetEvent(false);
                eventThreadExited = new ManualResetEvent(false);
                threadInstance = new Thread(new ThreadStart(ConnectionCheck_Callback));
                threadInstance.IsBackground = true;
                threadInstance.Start();
            }
            /// <summary>
            /// Asks the thread to exit, then waits up to 250 ms for it to confirm. The thread may
            /// be in the middle of a server call, so after the timeout it is aborted. Calling Stop
            /// before Start does nothing.
            /// </summary>
            public static void Stop()
            {
                bool terminated;

                if (threadInstance == null)
                    return;

                eventExitThread.Set();
                terminated = eventThreadExited.WaitOne(250);
                if (!terminated)
                {
                    // Any exception from Abort is ignored, and the thread reference is cleared
                    // either way.
                    try { threadInstance.Abort(); }
                    catch { }
                }

                threadInstance = null;
            }
            /// <summary>
            /// Syncronization.Syncronize calls this so the polling checks do not run during a sync.
            /// Resume turns them back on.
            /// </summary>
            public static void Pause()
            {
                pauseThread = true;
            }
            public static void Resume()
            {
                pauseThread = false;
            }
            #endregion
            #region THREAD
            /// <summary>
            /// Thread body. It sets Checking, waits up to 10 seconds for
            /// DaoAuthentication_Initialize to signal, then loops. Each pass gives Stop a short
            /// chance to end the loop, checks the server unless paused, publishes the outcome and
            /// picks the next interval, then waits for that interval or an exit request.
            /// </summary>
            private static void ConnectionCheck_Callback()
            {
                bool result;
                bool exitRequest;
                DateTime dt;
                int sleepTime;
                DateTime? serverDateTime = null;
                string errorDescription = null;

                LogManager.Log(LogManager.GetCurrentMethodName(), "connection check thread started", LogManager.LogTypeEnum.Information);

                SetConnectionNewState(DataManager.ConnectionCheck.ConnectionStateEnum.Checking);

                result = DataManager.WaitForDaoAuthenticationAvailable(10 * 1000);

                checkInterval = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay1 * 1000;
                try
                {
                    do
                    {
                        // A 250 ms wait for the exit signal lets Stop end the loop before a new
                        // server check starts.
                        exitRequest = eventExitThread.WaitOne(250);
                        if (exitRequest)
                            break;

                        if (!pauseThread)
                        {
                            SetConnectionNewState(DataManager.ConnectionCheck.ConnectionStateEnum.Checking);

                            dt = DateTime.Now;
                            result = CheckServerConnection(out serverDateTime, out errorDescription);
                            // Pads each check to at least 500 ms. Example: a 120 ms check sleeps
                            // 380 ms; a 700 ms check does not sleep at all.
                            sleepTime = 500 - (int)((DateTime.Now - dt).TotalMilliseconds);
                            if (sleepTime > 0)
                                Thread.Sleep(sleepTime);

                            // The outcome sets both the published state and the next interval:
                            // RetryDelay1 after a failure, RetryDelay2 after a success.
                            switch (result)
                            {
                                case false: // connessione non disponibile
                                    SetConnectionNewState(DataManager.ConnectionCheck.ConnectionStateEnum.NotAvailable);
                                    checkInterval = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay1 * 1000;
                                    break;
                                case true: // connessione disponibile
                                    SetConnectionNewState(DataManager.ConnectionCheck.ConnectionStateEnum.Available);
                                    checkInterval = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Authentication.RetryDelay2 * 1000;
                                    break;
                            }
                        }

                        // The loop's only pause between checks. It returns early when Stop sets
                        // the exit event.
                        exitRequest = eventExitThread.WaitOne(checkInterval);
                    } while (!exitRequest);
                }
                catch (ThreadAbortException) { }
                catch (Exception ex)
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), " exception unexpected on ConnectionCheck thread. " + ex.Message, LogManager.LogTypeEnum.Critical);
                }

                LogManager.Log(LogManager.GetCurrentMethodName(), "connection check thread exited", LogManager.LogTypeEnum.Information);

                // Tells Stop the thread has finished its loop.
                if (eventThreadExited != null)
                    eventThreadExited.Set();
            }
            /// <summary>
            /// Updates State, invokes subscribers synchronously on the calling thread, and copies
            /// only Available or NotAvailable into LastState. Example: going from Available to
            /// Checking leaves State at Checking and LastState at Available.
            /// </summary>
            private static void SetConnectionNewState(DataManager.ConnectionCheck.ConnectionStateEnum newState)
            {                
                connectionState = newState;
                if (ConnectionCheck._NotifyConnectionStateChanged != null)
                    ConnectionCheck._NotifyConnectionStateChanged(connectionState);

                if (newState == DataManager.ConnectionCheck.ConnectionStateEnum.Available || newState == DataManager.ConnectionCheck.ConnectionStateEnum.NotAvailable)
                {
                    lastConnectionState = newState;
                }
            }
            /// <summary>
            /// Convenience overload that discards the server time and error text.
            /// </summary>
            private static bool CheckServerConnection()
            {
                DateTime? serverDateTime = null;
                string errorDescription = null;

                return CheckServerConnection(out serverDateTime, out errorDescription);
            }
            /// <summary>
            /// Returns the authentication object's result. An exception becomes a false result,
            /// with its message in ErrorDescription and in the log, and the server time left null.
            /// </summary>
            private static bool CheckServerConnection(out DateTime? serverDateTime, out string ErrorDescription)
            {
                string connectionError;
                bool retValue = false;

                serverDateTime = null;
                ErrorDescription = null;
                try
                {
                    retValue = DataManager.daoAuthentication.CheckConnection(out connectionError, out serverDateTime);
                    if (connectionError != null)
                    {
                        if (connectionError.Length > 300)
                            connectionError = connectionError.Substring(0, 300);
                    }
                }
                catch (Exception ex)
                {
                    ErrorDescription = ex.Message;
                    LogManager.Log(LogManager.GetCurrentMethodName(), "daoAuthentication.CheckConnection() method exception: " + ErrorDescription, LogManager.LogTypeEnum.Critical);
                }

                return retValue;
            }
            #endregion

            #region PROPERTIES
            /// <summary>
            /// Current state, including the temporary Checking value.
            /// </summary>
            public static DataManager.ConnectionCheck.ConnectionStateEnum State
            {
                get { return connectionState; }
            }
            public static DataManager.ConnectionCheck.ConnectionStateEnum LastState
            {
                get { return lastConnectionState; }
            }
            /// <summary>
            /// Reports the current interval in whole seconds, truncated by integer division; for
            /// example 30000 ms gives 30.
            /// </summary>
            public static int Interval
            {
                get { return checkInterval / 1000; }
            }                        
            #endregion
        }        
        #endregion

        #region PASSWORD MANAGER
        public static class PasswordManager
        {
            #region METHODS
            /// <summary>
            /// Refuses with a fixed message when the authentication object is missing. Otherwise
            /// the password change and its error text come entirely from
            /// daoAuthentication.ChangePassword.
            /// </summary>
            public static bool ChangePassword(tblInstallatori installatore, string newPassword, out string errorDescription)
            {
                bool retValue = true;

                errorDescription = null;

                if (!DataManager.IsDaoAuthenticationAvailable())
                {
                    errorDescription = "daoAuthentication object not ready.";
                    retValue = false;
                }

                if (retValue)
                    retValue = DataManager.daoAuthentication.ChangePassword(installatore, newPassword, out errorDescription);

                return retValue;
            }            
            #endregion
        }        
        #endregion

        #region SYNCRONIZATION
        public static class Syncronization
        {
            /// <summary>
            /// Receives the raw step and portion numbers forwarded from the synchronization
            /// object's status events.
            /// </summary>
            public delegate void ProgressEventHandler(int currentTask, int totalTasks, int currentStep, int totalSteps);
            public delegate void ResultEventHandler(bool result, string summary);

            /// <summary>
            /// Set only while Syncronize runs and cleared to null once the update call returns.
            /// </summary>
            private static SynchronizeDao daoSyncronization = null;
            private static event System.Action _NotifyStarted;
            private static event DataManager.Syncronization.ProgressEventHandler _NotifyProgress;
            private static event DataManager.Syncronization.ResultEventHandler _NotifyResult;
            private static event System.Action _NotifyFinished;

            #region EVENTS
            /// <summary>
            /// The public events wrap private backing events, and their accessors lock on the
            /// Syncronization type.
            /// </summary>
            public static event System.Action Started
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyStarted += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyStarted -= value; }
            }
            public static event DataManager.Syncronization.ProgressEventHandler Progress
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyProgress += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyProgress -= value; }
            }
            public static event DataManager.Syncronization.ResultEventHandler Result
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyResult += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyResult -= value; }
            }
            public static event System.Action Finished
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyFinished += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyFinished -= value; }
            }
            #endregion

            #region METHODS
            /// <summary>
            /// Runs a full synchronization on the calling thread. It pauses connection polling,
            /// builds the parameters, subscribes status handlers and calls UpdateServerUpdates with
            /// a list of documents to refresh. It then unsubscribes and judges the result. It
            /// reports through the sync box and the Result event, stores the time, raises Finished
            /// and resumes polling. The return value tells whether every operation succeeded.
            /// </summary>
            public static bool Syncronize()
            {
                bool boolResultOK = true;
                bool boolResult = true;
                string msg = null;
                string err = null;

                LogManager.Log(LogManager.GetCurrentMethodName(), "Syncronization procedure started", LogManager.LogTypeEnum.Information);
                // Sets the sync box text before anything else, so the user sees that the sync has
                // started.
                Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES01"), GlobalizationManager.GetString("SYNC_IDS_RES20"));
                if (DataManager.Syncronization._NotifyStarted != null)
                    DataManager.Syncronization._NotifyStarted();

                DataManager.ConnectionCheck.Pause();
                
                // Besides the connection data, the parameters name the local folders where
                // diagnostic systems, documents, installation guides and test reports are stored.
                SynchronizeDaoParams param = new SynchronizeDaoParams();
                param.dao_factory = DataManager.daoFactory;
                param.WS_address = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Syncronization.Address;
                param.lcid = GlobalizationManager.ApplicationCultureInfo.LCID;
                param.installatore = WindowsManager.LoggedUser;
                param.local_sw_version = Common.Application.VersionShort;
                param.cartella_repository_sistemi = Common.Folders.DiagRepository;
                param.cartella_repository_documenti = Common.Folders.ApplicationData;
                param.cartella_repository_documenti_installazione = Common.Folders.VehicleInstallationGuides;
                param.cartella_repository_verbali_collaudo = Common.Folders.ReportsArchive;

                DataManager.Syncronization.daoSyncronization = new SynchronizeDao(param);
                // These handlers turn status, version and error notifications into log lines, sync
                // box messages and update-available windows while UpdateServerUpdates runs.
                DataManager.Syncronization.daoSyncronization.NotifyUpdateStatus += new SynchronizeDao.NotifyUpdateStatusEventHandler(daoSyncronization_NotifyUpdateStatus);
                DataManager.Syncronization.daoSyncronization.NotifyDBOutOfDate += new SynchronizeDao.NotifyDBOutOfDateEventHandler(daoSyncronization_NotifyDBOutOfDate);
                DataManager.Syncronization.daoSyncronization.NotifyApplicationOutOfDate += new SynchronizeDao.NotifyApplicationOutOfDateEventHandler(daoSyncronization_NotifyApplicationOutOfDate);
                DataManager.Syncronization.daoSyncronization.NotifyError += new SynchronizeDao.NotifyErrorEventHandler(daoSyncronization_NotifyError);
                DataManager.Syncronization.daoSyncronization.NotifyDebug += new SynchronizeDao.NotifyDebugEventHandler(daoSyncronization_NotifyDebug);

                UpdateServerUpdatesResult upd = null;
                UpdateServerUpdatesParams upd_param = new UpdateServerUpdatesParams();
                // Each document name is built from a settings pattern formatted with an empty
                // string, so the {0} placeholder is removed; a pattern "Report{0}.doc" would give
                // "Report.doc". The second argument is the folder prefix the name is relative to.
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\installationreports\templates\" + String.Format(SettingsManager.ApplicationSettings.Resources.ReportTemplates.PassengersCar.PatternName, ""), @"GarreLor\"));                                    // TEMPLATE PER REPORT AUTO
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\installationreports\templates\" + String.Format(SettingsManager.ApplicationSettings.Resources.ReportTemplates.LightTruck.PatternName, ""), @"GarreLor\"));                        // TEMPLATE PER REPORT CAMION LEGGERI
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\installationreports\templates\" + String.Format(SettingsManager.ApplicationSettings.Resources.ReportTemplates.Truck.PatternName, ""), @"GarreLor\"));                                     // TEMPLATE PER REPORT CAMION
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\installationreports\templates\" + String.Format(SettingsManager.ApplicationSettings.Resources.ReportTemplates.Agri.PatternName, ""), @"GarreLor\"));                                      // TEMPLATE PER REPORT AGRI
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\genericinstallationguides\" + String.Format(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleLORRATIX2.PatternName, ""), @"GarreLor\"));                      // MANUALE GENERICO LORRATIX2
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\genericinstallationguides\" + String.Format(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano12v.PatternName, ""), @"GarreLor\"));             // MANUALE GENERICO LORRATIX NANO 15V
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\genericinstallationguides\" + String.Format(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ModuleTMDnano24v.PatternName, ""), @"GarreLor\"));             // MANUALE GENERICO LORRATIX NANO 24V
                upd_param.documenti_generici.Add(new GarreLor.Database.DocumentiGenerici(@"GarreLor\resources\genericinstallationguides\" + String.Format(SettingsManager.ApplicationSettings.Resources.GenericInstallationGuides.ExternalKits.PatternName, ""), @"GarreLor\"));                 // MANUALE GENERICO EXTERNAL KITS

                upd = daoSyncronization.UpdateServerUpdates(upd_param);

                // Removing a newly created delegate works because delegates compare equal when
                // they have the same method and target, so each line removes the handler added
                // above.
                DataManager.Syncronization.daoSyncronization.NotifyUpdateStatus -= new SynchronizeDao.NotifyUpdateStatusEventHandler(daoSyncronization_NotifyUpdateStatus);
                DataManager.Syncronization.daoSyncronization.NotifyDBOutOfDate -= new SynchronizeDao.NotifyDBOutOfDateEventHandler(daoSyncronization_NotifyDBOutOfDate);
                DataManager.Syncronization.daoSyncronization.NotifyApplicationOutOfDate -= new SynchronizeDao.NotifyApplicationOutOfDateEventHandler(daoSyncronization_NotifyApplicationOutOfDate);
                DataManager.Syncronization.daoSyncronization.NotifyError -= new SynchronizeDao.NotifyErrorEventHandler(daoSyncronization_NotifyError);
                DataManager.Syncronization.daoSyncronization.NotifyDebug -= new SynchronizeDao.NotifyDebugEventHandler(daoSyncronization_NotifyDebug);
                DataManager.Syncronization.daoSyncronization = null;

                //
                // Operations count less than minimum number of steps to be completed:
                //   1) Check connection
                //   2) Check updates
                //   3) Download file list
                //    n) Completed file updates (if any)
                //
                if (upd.operations_result.Count <= 2)
                {
                    // Two or fewer operation results means the run stopped before the file
                    // updates. The first operation's error becomes the message, and an error
                    // mentioning "SWVersion" is swapped for the localized SYNC_IDS_RES35 text.
                    // Example: one result means connection failed, and its description is shown;
                    // zero results leave err null.
                    boolResult = false;
                    LogManager.Log(LogManager.GetCurrentMethodName(), "Operations count < 2", LogManager.LogTypeEnum.Critical);

                    if (upd.operations_result.Count >= 1)
                        err = upd.operations_result[0].error_description;
                    if (err != null && err.Contains("SWVersion"))
                        err = GlobalizationManager.GetString("SYNC_IDS_RES35");
                }
                else
                {
                    // Every count is logged, including up-to-date and error counts that the user
                    // summary below leaves out.
                    LogManager.Log(LogManager.GetCurrentMethodName(), "Syncronization summary:", LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  new pratices added                     : " + upd.new_pratiche_added.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  open pratices aborted                  : " + upd.pratiche_aperte_annullate.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  completed pratices aborted             : " + upd.pratiche_completate_annullate.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  updated praticed                       : " + upd.pratiche_updated.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  updated pratices errors                : " + upd.pratiche_update_error.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  diag systems updated                   : " + upd.sistemi_updated.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  diag systems up to date                : " + upd.sistemi_up_to_date.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  diag systems errors                    : " + upd.sistemi_updated_error.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  vehicle installation guides updated    : " + upd.documentiinstallazione_updated.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  vehicle installation guides up to date : " + upd.documentiinstallazione_up_to_date.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  vehicle installation guides errors     : " + upd.documentiinstallazione_updated_error.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  generic installation guides updated    : " + upd.documentigenerici_updated.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  generic installation guides up to date : " + upd.documentigenerici_up_to_date.Count.ToString(), LogManager.LogTypeEnum.Information);
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  generic installation guides errors     : " + upd.documentigenerici_updated_error.Count.ToString(), LogManager.LogTypeEnum.Information);

                    //
                    // visualizza il riepilogo generiche
                    //
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES13") + "\n\n";
                    // Each localized template gets its count as a string parameter. The final line
                    // ends with a blank line that is trimmed later if nothing follows.
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES14", new string[] { upd.new_pratiche_added.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES15", new string[] { upd.pratiche_aperte_annullate.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES16", new string[] { upd.pratiche_completate_annullate.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES17", new string[] { upd.pratiche_updated.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES18", new string[] { upd.pratiche_update_error.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES21", new string[] { upd.sistemi_updated.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES27", new string[] { upd.documentiinstallazione_updated.Count.ToString() }) + "\n";
                    msg += GlobalizationManager.GetString("SYNC_IDS_RES34", new string[] { upd.documentigenerici_updated.Count.ToString() }) + "\n\n";
                    // Any failed operation adds a line with its step number, operation number
                    // within the step, and description, and marks the whole sync as failed even
                    // when more than two operations ran.
                    foreach (SyncronizeOperationResult syr in upd.operations_result)
                    {
                        if (!syr.result)
                        {
                            err = err + GlobalizationManager.GetString("SYNC_IDS_RES12", new string[] { syr.num_step_aggiornamento.ToString(), syr.num_operazione_step_aggiornamento.ToString(), syr.error_description }) + "\n";
                            boolResult = false;
                        }
                    }
                }

                // Caps the combined error text at 300 characters before it is added to the
                // message.
                if (err != null)
                {
                    if (err.Length > 300)
                        err = err.Substring(0, 300);
                }

                // msg is built here when the run stopped early, because that branch leaves msg
                // null and always sets boolResult to false. This guarantees msg is not null at the
                // EndsWith call below.
                if (!boolResult)
                {
                    msg = msg + GlobalizationManager.GetString("SYNC_IDS_RES11") + "\n\n" + err;                    
                }

                // Drops a trailing blank line, for example the one after the last summary line of
                // a successful sync.
                if (msg.EndsWith("\n\n"))
                    msg = msg.Substring(0, msg.Length - 2);

                // The sync box ends with an error or success icon and its final pair of messages.
                if (!boolResult)
                {
                    Common.SyncronizeBox.UpdateIcon(CustomSyncronizeBox.IconEnum.Error);
                    Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES04"), GlobalizationManager.GetString("SYNC_IDS_RES10"));
                }
                else if (boolResult == boolResultOK)
                {
                    Common.SyncronizeBox.UpdateIcon(CustomSyncronizeBox.IconEnum.Success);
                    Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES03"), GlobalizationManager.GetString("SYNC_IDS_RES10"));
                }

                
                // Subscribers get the pass/fail flag and the full summary or error text that was
                // built above.
                if (DataManager.Syncronization._NotifyResult != null)
                    DataManager.Syncronization._NotifyResult(boolResult, msg);

                if (boolResult)
                    LogManager.Log(LogManager.GetCurrentMethodName(), "syncronization procedure finished successfully", LogManager.LogTypeEnum.Information);
                else
                    LogManager.Log(LogManager.GetCurrentMethodName(), "syncronization procedure finished with errors", LogManager.LogTypeEnum.Critical);

                // The last-sync time is stored whether the sync succeeded or failed.
                SettingsManager.UserSettings.LastSyncronization = DateTime.Now;

                if (DataManager.Syncronization._NotifyFinished != null)
                    DataManager.Syncronization._NotifyFinished();

                // alza di nuovo l'evento per la connessione
                DataManager.ConnectionCheck.Resume();

                return boolResult;
            }
            private static void daoSyncronization_NotifyError(string error_description)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), error_description, LogManager.LogTypeEnum.Critical);
            }
            private static void daoSyncronization_NotifyDebug(string debug_description)
            {                
                LogManager.Log(LogManager.GetCurrentMethodName(), debug_description, LogManager.LogTypeEnum.Critical);
            }
            /// <summary>
            /// Logs the versions and opens the update window with the download URL each time it is
            /// raised during a sync. The authentication handler, by contrast, shows it only once.
            /// </summary>
            private static void daoSyncronization_NotifyApplicationOutOfDate(string local_sw_version, string server_sw_version, string new_version_url)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("application version out of date. Local version={0}, Server version={1}", local_sw_version, server_sw_version), LogManager.LogTypeEnum.Critical);
                Common.UpdateVersionBox.Show(Common.UpdateVersionBox.OutOfDateEntityEnum.Application, local_sw_version, server_sw_version, new_version_url);
            }
            /// <summary>
            /// Same as the application case but for the database, with no URL passed to the window.
            /// </summary>
            private static void daoSyncronization_NotifyDBOutOfDate(string local_db_version, string server_db_version)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("database version out of date. Local version={0}, Server version={1}", local_db_version, server_db_version), LogManager.LogTypeEnum.Critical);
                Common.UpdateVersionBox.Show(Common.UpdateVersionBox.OutOfDateEntityEnum.Database, local_db_version, server_db_version, null);
            }
            /// <summary>
            /// Maps the step number to a pair of sync-box messages. Example: step 1 with portion 3
            /// of 10 shows SYNC_IDS_RES08 filled with "3" and "10". Steps outside 1 to 10 show
            /// SYNC_IDS_RES26. The raw numbers are then forwarded to Progress subscribers.
            /// </summary>
            private static void daoSyncronization_NotifyUpdateStatus(int totale_stati_aggiornamento, int stato_aggiornamento, int totale_porzioni, int sotto_porzione_aggiornata)
            {
                switch (stato_aggiornamento)
                {
                    case 1:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES02"), GlobalizationManager.GetString("SYNC_IDS_RES08", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 2:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES02"), GlobalizationManager.GetString("SYNC_IDS_RES05", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 3:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES02"), GlobalizationManager.GetString("SYNC_IDS_RES06"));
                        break;
                    case 4:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES02"), GlobalizationManager.GetString("SYNC_IDS_RES07", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 5:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES22"), GlobalizationManager.GetString("SYNC_IDS_RES23"));
                        break;
                    case 6:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES24"), GlobalizationManager.GetString("SYNC_IDS_RES25", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 7:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES28"), GlobalizationManager.GetString("SYNC_IDS_RES29"));
                        break;
                    case 8:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES30"), GlobalizationManager.GetString("SYNC_IDS_RES31", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 9:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES32"), GlobalizationManager.GetString("SYNC_IDS_RES33", new string[] { sotto_porzione_aggiornata.ToString(), totale_porzioni.ToString() }));
                        break;
                    case 10:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES36"), string.Empty);
                        break;
                    default:
                        Common.SyncronizeBox.UpdateMessages(GlobalizationManager.GetString("SYNC_IDS_RES26"), String.Empty);
                        break;
                }

                if (DataManager.Syncronization._NotifyProgress != null)
                    DataManager.Syncronization._NotifyProgress(totale_stati_aggiornamento, stato_aggiornamento, totale_porzioni, sotto_porzione_aggiornata);
            }
            #endregion
        }        
        #endregion

        #region FILE UPLOAD
        /// <summary>
        /// Uploads one local file through a new synchronization object. Unlike Syncronize, it does
        /// not pause ConnectionCheck or subscribe to status events, and it updates no sync box.
        /// </summary>
        public static class FileUpload
        {
            public delegate void ResultEventHandler(bool Result, string ErrorDescription);
            
            private static SynchronizeDao daoSyncronization = null;
            private static event System.Action _NotifyStarted;
            private static event DataManager.FileUpload.ResultEventHandler _NotifyResult;
            private static event System.Action _NotifyFinished;

            #region EVENTS
            public static event System.Action Started
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyStarted += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyStarted -= value; }
            }
            public static event DataManager.FileUpload.ResultEventHandler Result
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyResult += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyResult -= value; }
            }
            public static event System.Action Finished
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add { _NotifyFinished += value; }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove { _NotifyFinished -= value; }
            }
            #endregion

            #region METHODS
            /// <summary>
            /// Raises Started, builds parameters with connection and user data only, sends the
            /// file, and then raises Result and Finished. The result object's success flag and
            /// error text are both logged and returned to the caller.
            /// </summary>
            public static bool Upload(string FileName, out string ErrorDescription)
            {
                SynchronizeDaoParams par = null;
                SendLocalFileParams upl_par = null;
                SendLocalFileResult upl_result = null;

                LogManager.Log(LogManager.GetCurrentMethodName(), "upload file procedure started", LogManager.LogTypeEnum.Information);
                LogManager.Log(LogManager.GetCurrentMethodName(), "upload file: " + FileName, LogManager.LogTypeEnum.Information);

                if (DataManager.FileUpload._NotifyStarted != null)
                    DataManager.FileUpload._NotifyStarted();

                par = new SynchronizeDaoParams();
                par.dao_factory = DataManager.daoFactory;
                par.WS_address = SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Syncronization.Address;
                par.lcid = GlobalizationManager.ApplicationCultureInfo.LCID;
                par.installatore = WindowsManager.LoggedUser;
                par.local_sw_version = Common.Application.VersionShort;

                upl_par = new SendLocalFileParams();
                upl_par.LocalFileName = FileName;

                DataManager.FileUpload.daoSyncronization = new SynchronizeDao(par);

                upl_result = DataManager.FileUpload.daoSyncronization.SendLocalFile(upl_par);

                if (DataManager.FileUpload._NotifyResult != null)
                    DataManager.FileUpload._NotifyResult(upl_result.operation_result, upl_result.error_description);

                if (upl_result.operation_result)
                    LogManager.Log(LogManager.GetCurrentMethodName(), "upload file procedure finished successfully", LogManager.LogTypeEnum.Information);
                else
                    LogManager.Log(LogManager.GetCurrentMethodName(), "upload file procedure finished with errors: " + upl_result.error_description, LogManager.LogTypeEnum.Critical);
                

                if (DataManager.FileUpload._NotifyFinished != null)
                    DataManager.FileUpload._NotifyFinished();

                ErrorDescription = upl_result.error_description;
                return upl_result.operation_result;
            }
            #endregion
        }
        #endregion
        #endregion

        #region CONSTANT
        /// <summary>
        /// Outcomes of Users.TryLogin. Each one corresponds to a separate branch there.
        /// </summary>
        public enum LoginResultEnum
        {
            Success,
            WrongPassword,
            NotExistingUser,
            ConnectionNotAvailable,
            WSError
        }
        [Flags]
        public enum VersioniSWEnum
        {
            JalvefenStandard = 1,
            SytazoONBoard = 2,
            Evvanix = 3,
            Zenrinex = 4
        }

        /// <summary>
        /// Exit codes returned by the ValleTo utility. UpgradeDatabaseVersion casts the process
        /// exit code to this type and compares it with single values, so a combined flag value
        /// matches no case and shows no message. ApplicationNotFound is also the value used when
        /// the utility file is missing.
        /// </summary>
        [Flags]
        public enum GarreLorDBUpgradeExitCodesEnum
        {
            Success = 0,
            GenericError = 1,
            ParameterError = 2,
            DBNewNotFound = 4,
            DBOldNotFound = 8,
            DBNewNotCompatible = 16,
            DBError = 32,
            SameDBVersion = 64,
            ApplicationNotFound = 128
        }
        #endregion

        #region VARIABLES
        /// <summary>
        /// Shared local-database gateway. It stays null until DaoFactory_Initialize connects,
        /// returns to null when the connection test fails, and is cleared by Deinitialize.
        /// </summary>
        public static DaoFactory daoFactory = null;
        /// <summary>
        /// Shared remote-authentication gateway. It is created only after the factory connects and
        /// is cleared by Deinitialize.
        /// </summary>
        public static AuthenticationDao daoAuthentication = null;

        /// <summary>
        /// Set once an initialization attempt ends, whether it worked or not. Waiters must still
        /// check IsDao*Available. If the factory fails, authentication setup never runs, so its
        /// event stays unset and WaitForDaoAuthenticationAvailable times out.
        /// </summary>
        private static ManualResetEvent eventDaoFactoryReady;
        private static ManualResetEvent eventDaoAuthenticationReady;
        /// <summary>
        /// Last error text from the matching initialization. The IsDao*Available overloads report
        /// it together with the availability result.
        /// </summary>
        private static string daoFactoryError;
        private static string daoAuthenticationError;
        private static string dbVersion;
        /// <summary>
        /// Lowest database version accepted by Initialize_Callback, compared through
        /// CompareDBVersions.
        /// </summary>
        private static string dbMinimumRequiredVersion = "1.1.4";

        /// <summary>
        /// Make the authentication handlers show each update window at most once per process run.
        /// </summary>
        private static bool newSWVersionAvailableNotifyed = false;
        private static bool newDBVersionAvailableNotifyed = false;

        /// <summary>
        /// Localized once in the static constructor, so it keeps the language active at that moment
        /// even after ChangeCulture.
        /// </summary>
        public static string CUSTOMER_NOT_SPECIFIED;
        #endregion

        #region STATIC CONSTRUCTOR
        static DataManager()
        {
            eventDaoFactoryReady = new ManualResetEvent(false);
            eventDaoAuthenticationReady = new ManualResetEvent(false);
            CUSTOMER_NOT_SPECIFIED = GlobalizationManager.GetString("IDS_RES13");
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Makes sure a database file exists. If it is missing, the empty template is copied in,
        /// and that copy fails if the template is absent. When a database is present or was
        /// restored, the ValleTo upgrade runs; its exit code does not change the return value.
        /// </summary>
        public static bool CheckDatabase()
        {
            bool retValue = true;

            LogManager.Log(LogManager.GetCurrentMethodName(), "Verifying database existance..", LogManager.LogTypeEnum.Information);

            if (!System.IO.File.Exists(Common.Folders.DatabaseFullName))
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("database {0} not found", Common.Folders.DatabaseFullName), LogManager.LogTypeEnum.Critical);
                if (System.IO.File.Exists(Common.Folders.EmptyDatabaseFullName))
                {
                    try
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "restoring from empty database..", LogManager.LogTypeEnum.Critical);
                        System.IO.File.Copy(Common.Folders.EmptyDatabaseFullName, Common.Folders.DatabaseFullName);
                        LogManager.Log(LogManager.GetCurrentMethodName(), "database restored successfully", LogManager.LogTypeEnum.Critical);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "error during empty database restore. " + ex.Message, LogManager.LogTypeEnum.Critical);
                        retValue = false;
                    }
                }
                else
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "empty database copy not found", LogManager.LogTypeEnum.Critical);
                    retValue = false;
                }
            }
            else
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "Database found in " + Common.Folders.DatabaseFullName, LogManager.LogTypeEnum.Information);
            }

            if (retValue)
                UpgradeDatabaseVersion();

            return retValue;
        }
        /// <summary>
        /// Switches the factory's language to the current culture's LCID. It does nothing before
        /// initialization.
        /// </summary>
        public static void ChangeCulture()
        {
            if (daoFactory != null)
                daoFactory.Lang = (short)GlobalizationManager.ApplicationCultureInfo.LCID;
        }
        /// <summary>
        /// Runs ValleTo hidden, passing the current database, the empty template database and a log
        /// path, and waits 3 seconds. If the utility is still running, a pool thread watches it
        /// while a wait box is shown. The exit code read afterwards picks a success message, an
        /// error message or nothing.
        /// </summary>
        private static GarreLorDBUpgradeExitCodesEnum UpgradeDatabaseVersion()
        {
            GarreLorDBUpgradeExitCodesEnum exitCode = GarreLorDBUpgradeExitCodesEnum.ApplicationNotFound;
            // The utility is expected at Utility\ValleTo.exe under the application startup folder.
            // If it is not there, nothing runs and the method returns ApplicationNotFound.
            FileInfo utility = new FileInfo(Path.Combine(Path.Combine(Common.Folders.ApplicationStartup, "Utility"), "ValleTo.exe"));            

            if (utility.Exists)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "Starting ValleTo utility..", LogManager.LogTypeEnum.Information);

                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo();
                bool timeoutExceed;

                si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                si.FileName = utility.FullName;
                si.Arguments = String.Format("-dbold:\"{0}\" -db:\"{1}\" -log:\"{2}\"", Common.Folders.DatabaseFullName, Common.Folders.EmptyDatabaseFullName, Path.Combine(Common.Folders.ApplicationData, "GarreLorDBUpgrade.log"));
                process.StartInfo = si;
                process.Start();

                // True when the utility is still running after 3 seconds.
                timeoutExceed = !process.WaitForExit(3000);
                if (timeoutExceed)
                {
                    // Checked by process name because the Process object's wait has already timed
                    // out.
                    if (Common.IsProcessRunning(utility.Name))
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "ValleTo utility taking some time to complete, showing wait window..", LogManager.LogTypeEnum.Information);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(UpgradeDatabaseVersion_Callback), process);
                        Common.WaitBox.Show(GlobalizationManager.GetString("DBUPG_MBOX01_DESCRIPTION"), GlobalizationManager.GetString("DBUPG_MBOX01_TITLE"), CustomWaitBox.ButtonsEnum.NoButton);
                    }
                    else
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "ValleTo non finded on running processes enumeration; current .HasExited property value = " + process.HasExited.ToString(), LogManager.LogTypeEnum.Critical);
                    }
                }

                // Process.ExitCode throws if the process has not exited. This relies on the waits
                // above having seen the process finish.
                exitCode = (GarreLorDBUpgradeExitCodesEnum)process.ExitCode;
                process.Dispose();
                process = null;

                LogManager.Log(LogManager.GetCurrentMethodName(), "ValleTo utility finished with exit code: " + exitCode.ToString(), LogManager.LogTypeEnum.Information);
            }
            else
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "ValleTo utility not found in " + utility.FullName, LogManager.LogTypeEnum.Critical);
            }

            // Only clear success and the listed error codes produce a message. SameDBVersion and
            // ApplicationNotFound stay silent.
            switch (exitCode)
            {
                case GarreLorDBUpgradeExitCodesEnum.Success:
                    Common.MessageBox.Show(GlobalizationManager.GetString("DBUPG_MBOX02_DESCRIPTION"), GlobalizationManager.GetString("DBUPG_MBOX02_TITLE"), CustomMessageBox.IconEnum.Success, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                    break;
                case GarreLorDBUpgradeExitCodesEnum.GenericError:
                case GarreLorDBUpgradeExitCodesEnum.ParameterError:
                case GarreLorDBUpgradeExitCodesEnum.DBNewNotFound:
                case GarreLorDBUpgradeExitCodesEnum.DBOldNotFound:
                case GarreLorDBUpgradeExitCodesEnum.DBNewNotCompatible:
                case GarreLorDBUpgradeExitCodesEnum.DBError:                
                    Common.MessageBox.Show(GlobalizationManager.GetString("DBUPG_MBOX03_DESCRIPTION", new[] { exitCode.ToString() }), GlobalizationManager.GetString("DBUPG_MBOX03_TITLE"), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                    break;
                case GarreLorDBUpgradeExitCodesEnum.SameDBVersion:
                    break;
                case GarreLorDBUpgradeExitCodesEnum.ApplicationNotFound:
                    break;
            }

            return exitCode;
        }
        /// <summary>
        /// Runs on a pool thread. It polls the utility every 500 ms until the process exits or no
        /// longer appears among running processes, then stops the wait box animation and closes it.
        /// </summary>
        private static void UpgradeDatabaseVersion_Callback(object stateInfo)
        {
            bool timeoutExceed = true;

            System.Diagnostics.Process process = (System.Diagnostics.Process)stateInfo;
            FileInfo utility = new FileInfo(process.StartInfo.FileName);

            while (timeoutExceed)
            {
                timeoutExceed = !process.WaitForExit(500);
                if (timeoutExceed)
                {
                    timeoutExceed = Common.IsProcessRunning(utility.Name);
                    if (!timeoutExceed)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "ValleTo non finded on running processes enumeration, force exiting. Current .HasExited property value = " + process.HasExited.ToString(), LogManager.LogTypeEnum.Critical);
                        break;
                    }
                }
            }

            Common.WaitBox.StopAnimation();
            Common.WaitBox.Abort();
        }

        /// <summary>
        /// Resets the factory event and error first, so waiters block until this attempt finishes.
        /// Async true runs the work on the thread pool; otherwise it runs inline on the calling
        /// thread.
        /// </summary>
        public static void Initialize(bool Async)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), "dataManager initialize started", LogManager.LogTypeEnum.Information);
            eventDaoFactoryReady.Reset();
            daoFactoryError = null;
            if (Async)
                ThreadPool.QueueUserWorkItem(new WaitCallback(Initialize_Callback));
            else
                Initialize_Callback(null);
        }
        /// <summary>
        /// Creates the factory, then the authentication object only if the factory connected. When
        /// both succeed, it reads the database version and shows an error window if the version is
        /// below DBMinimumRequiredVersion.
        /// </summary>
        private static void Initialize_Callback(object stateInfo)
        {
            bool retValue = false;

            retValue = DaoFactory_Initialize();

            if (retValue)
                retValue = DaoAuthentication_Initialize();

            if (retValue)
            {
                // Fills dbVersion through the ref parameter.
                tblInfo.GetDBVersion(ref dbVersion, DataManager.daoFactory);
                LogManager.Log(LogManager.GetCurrentMethodName(), "database version: " + DBVersion, LogManager.LogTypeEnum.Information);
                // A negative result means the current database is older than the minimum; equal
                // versions pass.
                if (CompareDBVersions(DBVersion, DBMinimumRequiredVersion) < 0)
                    Common.MessageBox.Show(GlobalizationManager.GetString("MDI_MBOX05_DESCRIPTION", new string[] { DBVersion, DBMinimumRequiredVersion }), GlobalizationManager.GetString("MDI_MBOX05_TITLE"), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES04"));
            }
        }
        /// <summary>
        /// Detaches the authentication event handlers and clears both gateways and the version.
        /// After this, the IsDao*Available methods return false until Initialize runs again.
        /// </summary>
        public static void Deinitialize()
        {
            if (daoAuthentication != null)
            {
                daoAuthentication.NotifyDebug -= new AuthenticationDao.NotifyDebugEventHandler(daoAuthentication_NotifyDebug);
                daoAuthentication.NotifyApplicationOutOfDate -= new AuthenticationDao.NotifyApplicationOutOfDateEventHandler(daoAuthentication_NotifyApplicationOutOfDate);
                daoAuthentication.NotifyDBOutOfDate -= new AuthenticationDao.NotifyDBOutOfDateEventHandler(daoAuthentication_NotifyDBOutOfDate);
            }
            daoFactory = null;
            daoAuthentication = null;

            dbVersion = null;

        }

        public static string DBVersion
        {
            get { return dbVersion; }
        }
        public static string DBMinimumRequiredVersion
        {
            get { return dbMinimumRequiredVersion; }
        }
        /// <summary>
        /// Compares numerically through System.Version when both strings parse. For example
        /// "1.10.0" against "1.1.4" is positive. If parsing fails, it falls back to string
        /// comparison, and a null current version then throws from that fallback.
        /// </summary>
        private static int CompareDBVersions(string current, string minimum)
        {
            try
            {
                return new Version(current).CompareTo(new Version(minimum));
            }
            catch (Exception)
            {
                return current.CompareTo(minimum);
            }
        }
        #endregion

        #region DAO FACTORY
        /// <summary>
        /// Replaces any previous factory with a new one for the database path and application
        /// culture, then tests the connection. On failure daoFactory ends up null and
        /// daoFactoryError holds the reason. On success the error logger is attached. The ready
        /// event is set in every case.
        /// </summary>
        private static bool DaoFactory_Initialize()
        {
            bool retValue = false;

            if (daoFactory != null)
                daoFactory = null;

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "database path: " + Common.Folders.DatabaseFullName, LogManager.LogTypeEnum.Information);
                LogManager.Log(LogManager.GetCurrentMethodName(), "creating new DaoFactory() instance..", LogManager.LogTypeEnum.Information);
                daoFactory = new DaoFactory(Common.Folders.DatabaseFullName, "DATABASE_PASSWORD_PLACEHOLDER", GlobalizationManager.ApplicationCultureInfo);
                LogManager.Log(LogManager.GetCurrentMethodName(), "daoFactory() instance created successfully", LogManager.LogTypeEnum.Information);
            }
            catch (Exception ex)
            {
                daoFactoryError = ex.Message;
                LogManager.Log(LogManager.GetCurrentMethodName(), "error creating new DaoFactory() instance: " + daoFactoryError, LogManager.LogTypeEnum.Critical);
            }

            retValue = (daoFactory != null);
            if (retValue)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "trying connection to database..", LogManager.LogTypeEnum.Information);
                // The connection test writes its own message into daoFactoryError, replacing any
                // earlier text.
                retValue = daoFactory.TryConnection(out daoFactoryError);
                if (!retValue)
                {
                    daoFactory = null;
                    LogManager.Log(LogManager.GetCurrentMethodName(), daoFactoryError, LogManager.LogTypeEnum.Critical);
                }
                else
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "connected successfully to database", LogManager.LogTypeEnum.Information);
                    daoFactory.NotifyError += new DaoFactory.NotifyErrorEventHandler(daoFactory_NotifyError);
                }
            }

            // Set on both success and failure, so WaitForDaoFactoryAvailable returns once the
            // attempt is over.
            eventDaoFactoryReady.Set();

            return retValue;
        }
        private static void daoFactory_NotifyError(string error_description)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), error_description, LogManager.LogTypeEnum.Critical);
        }
        public static bool IsDaoFactoryAvailable()
        {
            string errorDescription = null;

            return IsDaoFactoryAvailable(out errorDescription);
        }
        /// <summary>
        /// Availability means only that the reference is not null. errorDescription carries
        /// whatever error was stored last.
        /// </summary>
        public static bool IsDaoFactoryAvailable(out string errorDescription)
        {
            errorDescription = daoFactoryError;
            return (daoFactory != null);
        }
        /// <summary>
        /// Returns false only when the wait times out. Initialize resets the event, so a second
        /// initialization blocks waiters again.
        /// </summary>
        public static bool WaitForDaoFactoryAvailable(int Timeout)
        {
            return eventDaoFactoryReady.WaitOne(Timeout);
        }
#endregion

        #region DAO AUTHENTICATION
        /// <summary>
        /// Resets its own ready event, creates the authentication object with the factory, service
        /// address and application version, and subscribes the three notification handlers. A
        /// failure leaves daoAuthentication null and stores the message. The ready event is set in
        /// either case.
        /// </summary>
        private static bool DaoAuthentication_Initialize()
        {
            bool retValue = true;

            if (daoAuthentication != null)
                daoAuthentication = null;

            eventDaoAuthenticationReady.Reset();

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "creating new AuthenticationDao() instance..", LogManager.LogTypeEnum.Information);
                daoAuthentication = new AuthenticationDao(daoFactory, SettingsManager.ApplicationSettings.NetworkSettings.WebServices.Authentication.Address, Common.Application.VersionShort);
                LogManager.Log(LogManager.GetCurrentMethodName(), "authenticationDao() instance created successfully", LogManager.LogTypeEnum.Information);
                daoAuthentication.NotifyDebug += new AuthenticationDao.NotifyDebugEventHandler(daoAuthentication_NotifyDebug);
                daoAuthentication.NotifyApplicationOutOfDate += new AuthenticationDao.NotifyApplicationOutOfDateEventHandler(daoAuthentication_NotifyApplicationOutOfDate);
                daoAuthentication.NotifyDBOutOfDate += new AuthenticationDao.NotifyDBOutOfDateEventHandler(daoAuthentication_NotifyDBOutOfDate);
            }
            catch (Exception ex)
            {
                retValue = false;
                daoAuthenticationError = ex.Message;
                LogManager.Log(LogManager.GetCurrentMethodName(), ex.Message, LogManager.LogTypeEnum.Critical);
            }

            eventDaoAuthenticationReady.Set();

            return retValue;
        }
        private static void daoAuthentication_NotifyDebug(string debug_description)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), debug_description, LogManager.LogTypeEnum.Critical);
        }
        /// <summary>
        /// Logs every notification but opens the update window only the first time.
        /// </summary>
        private static void daoAuthentication_NotifyApplicationOutOfDate(string local_sw_version, string server_sw_version, string new_version_url)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("WARNING: application version out of date. Local version={0}, Server version={1}, new version URL={2}", local_sw_version, server_sw_version, new_version_url), LogManager.LogTypeEnum.Warning);

            if (!newSWVersionAvailableNotifyed)
            {
                Common.UpdateVersionBox.Show(Common.UpdateVersionBox.OutOfDateEntityEnum.Application, local_sw_version, server_sw_version, new_version_url);
                newSWVersionAvailableNotifyed = true;
            }
        }
        /// <summary>
        /// Shows the database window only when neither window has been shown yet. Once the
        /// application window has appeared, database notifications are only logged.
        /// </summary>
        private static void daoAuthentication_NotifyDBOutOfDate(string local_db_version, string server_db_version)
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("WARNING: database version out of date. Local version={0}, Server version={1}", local_db_version, server_db_version), LogManager.LogTypeEnum.Warning);

            if (!newSWVersionAvailableNotifyed && !newDBVersionAvailableNotifyed)
            {
                Common.UpdateVersionBox.Show(Common.UpdateVersionBox.OutOfDateEntityEnum.Database, local_db_version, server_db_version, null);
                newDBVersionAvailableNotifyed = true;
            }
        }
        public static bool IsDaoAuthenticationAvailable()
        {
            string errorDescription = null;

            return IsDaoAuthenticationAvailable(out errorDescription);
        }
        /// <summary>
        /// Same contract as IsDaoFactoryAvailable, using the authentication gateway and its stored
        /// error.
        /// </summary>
        public static bool IsDaoAuthenticationAvailable(out string errorDescription)
        {
            errorDescription = daoAuthenticationError;
            return (daoAuthentication != null);
        }
        /// <summary>
        /// Returns false on timeout. ConnectionCheck's thread calls this with 10 seconds before it
        /// starts polling.
        /// </summary>
        public static bool WaitForDaoAuthenticationAvailable(int Timeout)
        {
            return eventDaoAuthenticationReady.WaitOne(Timeout);
        }
        /// <summary>
        /// Moves the current database aside under a time-stamped name, then copies the empty
        /// template in its place. Each step shows an error window on failure. If the move fails,
        /// the copy is still tried, and File.Copy without overwrite throws because the target still
        /// exists.
        /// </summary>
        public static bool RestoreEmptyDatabase()
        {
            bool retValue = true;

            LogManager.Log(LogManager.GetCurrentMethodName(), "starting empty database restore procedure..", LogManager.LogTypeEnum.Critical);

            if (File.Exists(Common.Folders.DatabaseFullName))
            {
                try
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  moving broken database..", LogManager.LogTypeEnum.Critical);
                    // The moved file is named GarreLor_ plus the local time to the second and
                    // .sdf, in the database folder.
                    File.Move(Common.Folders.DatabaseFullName, Path.Combine(Common.Folders.Database, "GarreLor_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".sdf"));
                    LogManager.Log(LogManager.GetCurrentMethodName(), "  broken database moved successfully", LogManager.LogTypeEnum.Critical);
                }
                catch (Exception ex)
                {
                    retValue = false;
                    LogManager.Log(LogManager.GetCurrentMethodName(), ex.Message, LogManager.LogTypeEnum.Critical);
                    Common.MessageBox.Show(GlobalizationManager.GetString("MDI_MBOX04_DESCRIPTION", new[] { ex.Message }), GlobalizationManager.GetString("MDI_MBOX04_TITLE"), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
                }
            }
            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "  restoring empty database copy..", LogManager.LogTypeEnum.Critical);
                // Copies without overwrite, so this succeeds only when no database file is left at
                // the target path.
                File.Copy(Common.Folders.EmptyDatabaseFullName, Common.Folders.DatabaseFullName);
                LogManager.Log(LogManager.GetCurrentMethodName(), "  empty database copy restored successfully", LogManager.LogTypeEnum.Critical);
            }
            catch (Exception ex)
            {
                retValue = false;
                LogManager.Log(LogManager.GetCurrentMethodName(), ex.Message, LogManager.LogTypeEnum.Critical);
                Common.MessageBox.Show(GlobalizationManager.GetString("MDI_MBOX04_DESCRIPTION", new[] { ex.Message }), GlobalizationManager.GetString("MDI_MBOX04_TITLE"), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES01"));
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "empty database restore procedure finished", LogManager.LogTypeEnum.Critical);

            return retValue;
        }
        #endregion

        #region USERS MODULE + CHANGE PASSWORD
        public static class Users
        {        
            #region PROPERTIES
            /// <summary>
            /// True when the local cache holds at least one installer; the full list is loaded to
            /// count it.
            /// </summary>
            public static bool HasItems()
            {
                List<tblInstallatori> installers;

                installers = DataManager.daoFactory.Installatori_GetAll();

                return installers.Count > 0;
            }
            #endregion

            #region METHODS
            /// <summary>
            /// Checks the local cache first. A cached user with a wrong password fails with
            /// WrongPassword, and the server is never asked. A user missing from the cache needs
            /// the caller's connectionAvailable flag and then a server check. A successful login
            /// makes the installer the factory's current Installatore.
            /// </summary>
            public static LoginResultEnum TryLogin(string username, string password, bool connectionAvailable, out tblInstallatori installatore, out string errorDescription)
            {
                LoginResultEnum loginResult = LoginResultEnum.Success;
                bool bWSLogin;

                errorDescription = null;

                LogManager.Log(LogManager.GetCurrentMethodName(), "searching for cached user data..", LogManager.LogTypeEnum.Information);
                installatore = DataManager.daoFactory.Installatori_GetByUserName(username);
                if (installatore != null)
                {
                    // utente autenticato sul database locale
                    LogManager.Log(LogManager.GetCurrentMethodName(), "authencation user data cached locally, don't need to connect to server", LogManager.LogTypeEnum.Information);
                    // The password is compared as a plain string with ==, so the match is exact
                    // and case-sensitive.
                    if (installatore.Password == password)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "user " + username + " authenticated locally", LogManager.LogTypeEnum.Information);
                        loginResult = LoginResultEnum.Success;
                        DataManager.daoFactory.Installatore = installatore;
                    }
                    else
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "error authenticating user " + username + " locally", LogManager.LogTypeEnum.Information);
                        loginResult = LoginResultEnum.WrongPassword;
                    }
                }
                else
                {
                    //
                    // l'utente sul database locale non è stato trovato
                    // controlla se la connessione è disponibile e cerca sul server
                    //
                    LogManager.Log(LogManager.GetCurrentMethodName(), "authencation user data not found locally, need to connect to server for authentication", LogManager.LogTypeEnum.Information);
                    // The caller decides whether a connection exists; a typical source is
                    // ConnectionCheck.State. This method does not test the connection itself.
                    if (!connectionAvailable)
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "no connection available to connect to server for authentication", LogManager.LogTypeEnum.Warning);
                        loginResult = LoginResultEnum.ConnectionNotAvailable;
                    }
                    else
                    {
                        LogManager.Log(LogManager.GetCurrentMethodName(), "trying to authenticate user using remote server..", LogManager.LogTypeEnum.Information);
                        // A true result means the service answered. The user exists only when
                        // installatore comes back non-null; otherwise the result is
                        // NotExistingUser. A false result means the call itself failed, and
                        // errorDescription holds the reason.
                        bWSLogin = DataManager.daoAuthentication.CheckInstaller(username, password, out installatore, out errorDescription);
                        if (bWSLogin)
                        {
                            if (installatore != null)
                            {
                                LogManager.Log(LogManager.GetCurrentMethodName(), "user " + username + " authenticated on server and added locally", LogManager.LogTypeEnum.Warning);
                                loginResult = LoginResultEnum.Success;

                                DataManager.daoFactory.Installatore = installatore;
                            }
                            else
                            {
                                LogManager.Log(LogManager.GetCurrentMethodName(), "error authenticating user " + username + " on server", LogManager.LogTypeEnum.Warning);
                                loginResult = LoginResultEnum.NotExistingUser;
                            }
                        }
                        else
                        {
                            LogManager.Log(LogManager.GetCurrentMethodName(), "error contacting WS. " + errorDescription, LogManager.LogTypeEnum.Critical);
                            loginResult = LoginResultEnum.WSError;
                        }
                    }
                }

                return loginResult;
            }
            #endregion
        }        
        #endregion
    }
}
