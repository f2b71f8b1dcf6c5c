namespace GarreLor.Classes
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using GarreLor.DiagManager;

    public class ProcedureResultHelper
    {
		public ProcedureHelper						Procedure;
        public PraticeDataPrepareHelper             PraticeDataPrepare;
		public DiagSystemsPrepareHelper				DiagSystemsPrepare;
		public SerialPortHelper						SerialPort;
		public WarningsHelper						Warnings;
		public PluginsLoadHelper					PluginsLoad;
		public PluginsUnloadHelper					PluginsUnload;
		public ConnectionToDevice					ConnectionToLORRATIX2;
		public DisconnectionFromDevice				DisconnectionFromLORRATIX2;
		public LORRATIX2ModuleHelper						LORRATIX2Module;
		public LORRATIX2FactoryDefaultHelper				LORRATIX2FactoryDefault;
		public DiagnosisHelper						Diagnosis;
		public TMDnanoModuleHelper					TMDnanoModule;
		public MAPFilesHelper						MAPFiles;
		public DIAGFileHelper						DIAGFile;
		public TestComponentsHelper					TestComponents;
		public GPSAntennaHelper						GPSAntenna;
		public GPSModuleHelper						GPSModule;
		public GPRSModuleHelper						GPRSModule;
        public ExternalKitsHelper                   ExternalKits;
		public LoadTemplateConfigHelper				LoadTemplateConfig;
		public RebootLORRATIX2Helper						RebootLORRATIX2;
        public FinishHelper                         Finish;
        public LORRATIX2LocationHelper                   LORRATIX2Location;
        public GPSAntennaLocationHelper             GPSAntennaLocation;
        public CustomDataHelper                     CustomData;
		public SendedFilesHelper					SendedFiles;
		public ReceivedFilesHelper					ReceivedFiles;
        public PluginsInfoHelper                    PluginsInfo;

        /// <summary>
        /// Every part is created up front, so ProcedureResult can read any Result without null
        /// checks. Parts never run keep Result Unknown (0) and add no flag.
        /// </summary>
        public ProcedureResultHelper()
        {
            Procedure = new ProcedureHelper();
            PraticeDataPrepare = new PraticeDataPrepareHelper();
            DiagSystemsPrepare = new DiagSystemsPrepareHelper();
            SerialPort = new SerialPortHelper();
            Warnings = new WarningsHelper();
            PluginsLoad = new PluginsLoadHelper();
            PluginsUnload = new PluginsUnloadHelper();
            ConnectionToLORRATIX2 = new ConnectionToDevice();
            DisconnectionFromLORRATIX2 = new DisconnectionFromDevice();
            LORRATIX2Module = new LORRATIX2ModuleHelper();
            LORRATIX2FactoryDefault = new LORRATIX2FactoryDefaultHelper();
            Diagnosis = new DiagnosisHelper();
            TMDnanoModule = new TMDnanoModuleHelper();
            MAPFiles = new MAPFilesHelper();
            DIAGFile = new DIAGFileHelper();
            LoadTemplateConfig = new LoadTemplateConfigHelper();
            TestComponents = new TestComponentsHelper();
            GPSAntenna = new GPSAntennaHelper();
            GPSModule = new GPSModuleHelper();
            GPRSModule = new GPRSModuleHelper();
            ExternalKits = new ExternalKitsHelper();
            RebootLORRATIX2 = new RebootLORRATIX2Helper();
            Finish = new FinishHelper();
            LORRATIX2Location = new LORRATIX2LocationHelper();
            GPSAntennaLocation = new GPSAntennaLocationHelper();
            CustomData = new CustomDataHelper();
			SendedFiles = new SendedFilesHelper();
            ReceivedFiles = new ReceivedFilesHelper();
            PluginsInfo = new PluginsInfoHelper();
        }

        #region Enum
        /// <summary>
        /// Unknown is 0, so it is the Result of every freshly created helper. Only EndedWithErrors
        /// is turned into database flags.
        /// </summary>
        public enum ResultEnum
        {
            Unknown,
            Running,
            EndedSuccessfully,
            EndedWithErrors,
            EndedByUserAbort,
        }

        /// <summary>
        /// None is -1 so that it stays apart from every real code. Members without an explicit
        /// value count up from the previous one, so inserting a member shifts the values of those
        /// after it.
        /// </summary>
        public enum AccelerometerErrorEnum
        {
            None = -1,
            ReadAccelerometer = 1,
            SetInvalidAxis,
        }

        /// <summary>
        /// StateInit is 0 and is a real state, so "no error" is None (-1), not 0. The values run 0,
        /// 1, 3, 4, 5, and 2 has no name.
        /// </summary>
        public enum AntennaErrorEnum
        {
            None = -1,
            StateInit = 0,
            StateDontknow,
            StateShort = 3,
            StateOpen,
            PlugEventMissed,
        }

        public enum ConnectionErrorEnum
        {
            None = -1,
            Timeout = 1,
            SystemException,
            SetBaudFailed,
            DisconnectEventMissed,
        }
        
        /// <summary>
		/// Enum per il risultato salvato in DB del test di pre-collaudo
		/// </summary>
        [FlagsAttribute]
		public enum DBProcedureResultEnum
		{
			/// <summary>
			/// Valore di default alla creazione dell'istanza
			/// </summary>
			NotDefined								= 0x0,
			/// <summary>
			/// Il test si è concluso regolarmente
			/// </summary>
			CompletedSuccessfully					= 0x1,
			/// <summary>
			/// Errori in fase di preparazione dei dati della pratica e sui diag-system
			/// </summary>
            PraticeDataPrepareError                 = 0x2,
            /// <summary>
            /// Set by ProcedureResult when diag-system preparation ends with errors. Each member of
            /// this enum is a separate bit, from 0x1 up to 0x1000000. A new flag needs the next
            /// free power of two (0x2000000) so that combined values stay separable.
            /// </summary>
            DiagSystemsPrepare                      = 0x4,
			/// <summary>
			/// L'utente non ha accettato le indicazioni sulla sicurezza
			/// </summary>
            WarningSafetyNotAccepted                = 0x8,
			/// <summary>
			/// L'utente non ha accettato l'avviso sull'accensione del LORRATIX-2
			/// </summary>
            WarningLORRATIX2PowerOn                      = 0x10,
			/// <summary>
			/// L'utente non ha accettato l'avviso sull'accensione del LORRATIX-nano
			/// </summary>
            WarningLORRATIXNanoPowerOn                   = 0x20,
			/// <summary>
			/// Errore in fase di creazione dell'istanza della seriale
			/// </summary>
			SerialPortError                         = 0x40,
			/// <summary>
			/// Errore in fase di caricamento dei plugin
			/// </summary>
			PluginsLoadError						= 0x80,
			/// <summary>
			/// Errore in fase di scaricamento dei plugin
			/// </summary>
			PluginsUnloadError						= 0x100,
			/// <summary>
			/// Errore in fase di connessione al device
			/// </summary>
			ConnectionToLORRATIX2Error					= 0x200,
			/// <summary>
			/// Errore in fase di disconnessione dal device
			/// </summary>
			DisconnectionFromLORRATIX2Error				= 0x400,
			/// <summary>
			/// Errore in fase di verifica delle impostazioni del modulo LORRATIX-2
			/// </summary>
            LORRATIX2ModuleError                         = 0x800,
			/// <summary>
			/// Errore in fase di posizionamento del LORRATIX-2
			/// </summary>
			LORRATIX2OrientationError					= 0x1000,
			/// <summary>
			/// Errore in fase di caricamento dei dati di forzatura
			/// </summary>
            LORRATIX2SetToFactoryDefault                 = 0x2000,
			/// <summary>
			/// Errore in fase di verifica delle impostazioni del modulo LORRATIX-nano
			/// </summary>
			TMDnanoModuleError						= 0x4000,
			/// <summary>
			/// Errore in fase di creazione dell'attività di diagnosi
			/// </summary>
			DiagnosisError							= 0x8000,
			/// <summary>
			/// Errore in fase di verifica dell'esecuzione del comando stop-diag
			/// </summary>
			DIAGFileError							= 0x10000,
			/// <summary>
			/// Errore durante l'esecuzione del comando LOAD-CFG (caricamento dati pratica)
			/// </summary>
            LoadTemplateConfigError                 = 0x20000,
			/// <summary>
			/// La mappatura dei sistemi si è conclusa con errori parziali
			/// </summary>
            DiagSystemPartialMAPError               = 0x40000,
			/// <summary>
			/// La mappatura dei sistemi si è conclusa con errori di configurazione (non matchError)
			/// </summary>
            DiagSystemNoMatchMAPError               = 0x80000,
			/// <summary>
			/// La mappatura dei sistemi si è conclusa con errori critici (failure)
			/// </summary>
            DiagSystemFailureMAPError               = 0x100000,
			/// <summary>
			/// La mappatura dei sistemi fallita
			/// </summary>
            DiagSystemTotalFailureMAPError          = 0x200000,
			/// <summary>
			/// Errori durante la verifica dell'antenna GPS
			/// </summary>
            TestGPSAntennaError                     = 0x400000,
			/// <summary>
			/// Errori durante la verifica del modulo GPS
			/// </summary>
            TestGPSModuleError                      = 0x800000,
			/// <summary>
			/// Errori durante la verifica dell'antenna GSM/GPRS
			/// </summary>
            TestGPRSModuleError                     = 0x1000000,
		}

        /// <summary>
        /// Each member is a separate bit. Unknown (0) means no outcome has been recorded.
        /// </summary>
        [FlagsAttribute]
		public enum DBDiagSystemResultEnum
		{
			/// <summary>
			/// Valore di default (sconosciuto)
			/// </summary>
			Unknown									= 0x0,
			/// <summary>
			/// Il diagnosystem ha completato la mappatura senza errori
			/// </summary>
			DiagSystemCompleteMAP					= 0x1,
			/// <summary>
			/// Il diagnosystem ha completato la mappatura con errori parziali
			/// </summary>
			DiagSystemPartialMAPError				= 0x2,
			/// <summary>
			/// Il diagnosystem ha completato la mappatura con errori di configurazione (non matchError)
			/// </summary>
			DiagSystemNoMatchMAPError				= 0x4,
			/// <summary>
			/// Il diagnosystem ha completato la mappatura con errori critici (failure)
			/// </summary>
			DiagSystemFailureMAPError				= 0x8,
		}

        public enum DeviceInfoErrorEnum
        {
            None = -1,
            ReadSN = 1,
            ReadVersion,
            ReadAccelerometer,
            SetInvalidAxis,
            FirmwareVersionOutOfDate,
            SerialNumberNotMatch,
        }

        /// <summary>
		/// Enum di errori possibili durante la mappatura dei sistemi
		/// </summary>
		public enum DiagnosisErrorEnum
		{
			/// <summary>
			/// Nessun errore
			/// </summary>
			None = -1,
			/// <summary>
			/// Errore durante la creazione dell'attività di diagnosi
			/// </summary>
			CreateSistemiList = 0,
			/// <summary>
			/// Errore in fase di invio dei file di diagnosi
			/// </summary>
			SendDiagnosisFiles,
			/// <summary>
			/// Bootloader mode richiesto dall'utente
			/// </summary>
			AbortedFromUser,
			/// <summary>
			/// Errore durante la lettura della versione del firmware dal LORRATIX-2
			/// </summary>
			GetLORRATIX2FwVersion,
			/// <summary>
			/// Errore durante l'esecuzione del comando get-param (lettura dei parametri)
			/// </summary>
			GetCFGParameter,
			/// <summary>
			/// Errore durante l'esecuzione del comando enable-diag-cmd
			/// </summary>
			EnableDiagCMD,
			/// <summary>
			/// Errore durante l'esecuzione regolare del comando STOP-DIAG
			/// </summary>
			StopDiag,
			/// <summary>
			/// Errore durante la creazione di un file di configurazione
			/// </summary>
			CreateCFG,
			/// <summary>
			/// Errore durante la trasmissione di un file di configurazione
			/// </summary>
			SendCFGFile,
			/// <summary>
			/// Errore durante l'esecuzione del comando LOAD-CFG
			/// </summary>
			LoadCFG,
			/// <summary>
			/// Errore durante l'esecuzione start-diag
			/// </summary>
			StartDiag,
			/// <summary>
			/// Verifica della connessione con il device
			/// </summary>
			VerifyConnection,
			/// <summary>
			/// Timeout verifica della connessione con il device
			/// </summary>
			ConnectionTimeout,
			/// <summary>
			/// Errore durante la lettura della versione del firmware dal LORRATIX-nano
			/// </summary>
			GetLORRATIXNanoFwVersion,
			/// <summary>
			/// Versione del firmware del LORRATIX-nano non aggiornata
			/// </summary>
			LORRATIXNanoFwVersionOutOfDate,
			/// <summary>
			/// Errore durante la creazione del file mappa
			/// </summary>
			CreateMAPFile,
			/// <summary>
			/// Errore durante la ricezione del file mappa
			/// </summary>
			ReceiveMAPFile,
            /// <summary>
            /// Errore durante la creazione del file diag
            /// </summary>
            CreateDIAGFile,
            /// <summary>
			/// Errore durante l'invio del file diag
			/// </summary>
            SendDIAGFile,
		}

		/// <summary>
		/// Enum di errori possibili durante il caricamento dei parametri di forzatura sull'unità
		/// </summary>
		public enum FactoryDefaultErrorEnum
		{
			/// <summary>
			/// Nessun errore
			/// </summary>
			None = -1,
			/// <summary>
			/// Errore durante la lettura della versione del firmware dal LORRATIX-2
			/// </summary>
			GetLORRATIX2FwVersion = 1,
			/// <summary>
			/// Errore durante l'esecuzione del comando get-param (lettura dei parametri)
			/// </summary>
			GetCFGParameter,
			/// <summary>
			/// Errore durante l'esecuzione del comando enable-diag-cmd
			/// </summary>
			EnableDiagCMD,
			/// <summary>
			/// Errore durante l'esecuzione regolare del comando STOP-DIAG
			/// </summary>
			StopDiagDef,
			/// <summary>
			/// Errore durante l'esecuzione del comando clear-filesyste
			/// </summary>
			ClearFileSystemDef,
			/// <summary>
			/// Errore durante la creazione del file di configurazione
			/// </summary>
			CreateCFGDef,
			/// <summary>
			/// Errore durante la trasmissione del file di configurazione
			/// </summary>
			SendCFGFileDef,
			/// <summary>
			/// Errore durante l'esecuzione del comando load-cfg
			/// </summary>
			LoadCFGDef,
		}

        public enum GPRSErrorEnum
        {
            None = -1,
            Timeout = 1,
            RIMEI,
            CCID,
        }

        public enum GPSErrorEnum
        {
            None = -1,
            Timeout = 1,
            ProdStart,
            ResetGPSModule,
            ProdExit,
            EnableExtGPSLog,
        }

        /// <summary>
        /// Members are separate bits, so several kit errors can be combined in one value. None is 0
        /// here, unlike the -1 used by the other error enums.
        /// </summary>
        [FlagsAttribute]
		public enum KITErrorEnum
		{
            None                    = 0x00,
            KitNotSupported         = 0x01,
			StopDiag				= 0x02,
            TRFID                   = 0x04,
            BloccoMotore            = 0x08,
            SondaTemperatura        = 0x10,
            Tastierino              = 0x20,
		}

		public enum LoadTemplateConfigErrorEnum
		{
			/// <summary>
			/// Nessun errore
			/// </summary>
			None = -1,
			/// <summary>
			/// Errore durante la creazione del file cfg temporaneo
			/// </summary>
			CreateCFG = 1,
			/// <summary>
			/// Errore durante l'invio del file cfg temporaneo al LORRATIX-2
			/// </summary>
			SendCFGFile,
			/// <summary>
			/// Errore durante la lettura della versione del firmware dal LORRATIX-2
			/// </summary>
			GetLORRATIX2FwVersion,
			/// <summary>
			/// Errore in fase di richiesta del parametri (routine per verificare il corretto caricamento del template-config)
			/// </summary>
			GetCFGParameter,
			/// <summary>
			/// Errore in fase di abilitazione dei comandi di servizio (routine per verificare il corretto caricamento del template-config)
			/// </summary>
			EnableDiagCMD,
			/// <summary>
			/// Errore in fase di bloccaggio dei comandi di servizio (routine per verificare il corretto caricamento del template-config)
			/// </summary>
			StopDiag,
			/// <summary>
			/// Errore in fase di caricamento della configurazione (dal file cfg temporaneo) in uso sul LORRATIX-2
			/// </summary>
			LoadCFGFile,
			/// <summary>
			/// Errore durante la lettura del tempo attuale salvato nel LORRATIX-2
			/// </summary>
			GetDateTime,
		}

        public enum RebootErrorEnum
        {
            None = -1,
            Timeout = 1,
        }

        /// <summary>
        /// The order of these values matters. GPRSModuleHelper compares LORRATIXStatus with &gt;=, so
        /// reordering or renumbering changes what counts as connected. None (-1) is below every
        /// state.
        /// </summary>
        public enum LORRATIXStatusEnum
        {
            None = -1,
            STARTUP = 1,
            WAIT_CLOCK = 2,
			JUST_CLOCK = 3,
			WAIT_FRST_CONNECT = 4,
			INIT_SEQ = 5,
			FRST_CONNECT = 6,
			WAIT_CONNECT = 7,
			JUST_CONNECT = 8,
			WAIT_VTMRDY = 9,
			JUST_VTMRDY = 10,
			VTM_READY = 11,
			WAIT_OFF = 12,
        }

        /// <summary>
        /// Codes start at 0, so None must stay at -1 to remain distinguishable.
        /// </summary>
        public enum TMDTSErrorEnum
        {
            None = -1,
            CreateCFG = 0,
            SendCFGFile = 1,
            LoadCFG = 2,
            GetSerialNumberTimeout = 3,
            GetSerialNumberKO = 4,
            GetSerialNumberStatusKO = 5,
            GetSerialNumber = 6,
            SerialNumberNotMatch = 7,
            GetTemperatureTimeout = 8,
            GetTemperatureKO = 9,
            GetTemperatureStatusKO = 10,
            GetTemperature = 11,
            WrongInstallation = 12,
        }

		public enum TRFIDErrorEnum
		{
			None = -1,
			CreateCFG = 0,
			SendCFGFile = 1,
			LoadCFG = 2,
			GetSerialNumberTimeout = 3,
			GetSerialNumberKO = 4,
			GetSerialNumberStatusKO = 5,
			GetSerialNumber = 6,
			CreateTBUSDEVConfig = 7,
			SendTBUSDEVConfig = 8,
			ConfigTRFID = 9,
            SerialNumberNotMatch = 10,
		}

		public enum TTKErrorEnum
		{
			None = -1,
			CreateCFG = 0,
			SendCFGFile = 1,
			LoadCFG = 2,
			GetSerialNumberTimeout = 3,
			GetSerialNumberKO = 4,
			GetSerialNumberStatusKO = 5,
			GetSerialNumber = 6,
            SerialNumberNotMatch = 7,
		}
		#endregion

		#region Classes
		/// <summary>
		/// Proprietà comuni a tutti i sotto-test
		/// </summary>
		public class CommonPropertiesHelper
		{
			private ResultEnum result;

			// Variabili private
			private DateTime timeStarted = DateTime.MinValue;
			private DateTime timeFinished = DateTime.MinValue;

			/// <summary>
			/// Informazioni dettagliate sull'eccezioni intercettate durante l'esecuzione del test
			/// </summary>
			public string Exception;

			/// <summary>
			/// Imposta l'orario di inizio del test
			/// </summary>
			public void Start()
			{
				// Start and Finish stamp the same fields as the Result setter, so whichever runs
				// last wins.
				timeStarted = DateTime.Now;
			}

			/// <summary>
			/// Imposta l'orario di termine del test
			/// </summary>
			public void Finish()
			{
				timeFinished = DateTime.Now;
			}

			/// <summary>
			/// Ritorna l'orario di inizio del test
			/// </summary>
			public DateTime StartedAt
			{
				get
				{
					return timeStarted;
				}
			}

			/// <summary>
			/// Ritorna l'orario di termine del test
			/// </summary>
			public DateTime FinishedAt
			{
				get
				{
					return timeFinished;
				}
			}

            /// <summary>
            /// Ritorna la durata del test
            /// </summary>
            public TimeSpan Length
            {
                get
                {
                    // Both times start at DateTime.MinValue. While the step is unfinished the
                    // difference is negative. Example: started 10:00:00, finished 10:00:45, gives
                    // 45 seconds. Before any finish, the result is MinValue minus the start time.
                    return timeFinished - timeStarted;
                }
            }

			/// <summary>
			/// Ritorna lo stato del test
			/// </summary>
			public ResultEnum Result
			{
				get
				{
					return result;
				}
				// Setting Result also stamps the time. Running overwrites timeStarted, and any of
				// the three ended states overwrites timeFinished. Unknown touches neither. Setting
				// Running again restarts the clock, and a second ended state moves the finish
				// time.
				set
				{
					result = value;

					switch ( result )
					{
						case ResultEnum.Running:
							timeStarted = DateTime.Now;
							break;
						
						case ResultEnum.EndedSuccessfully:
						case ResultEnum.EndedWithErrors:
						case ResultEnum.EndedByUserAbort:
							timeFinished = DateTime.Now;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Informazioni su test globale
		/// </summary>
		public class ProcedureHelper : CommonPropertiesHelper
		{
            /// <summary>
            /// Data e ora di conclusione del test
            /// </summary>
            public DateTime CompletedAt = DateTime.MinValue;
		}

		/// <summary>
		/// Information about pratica and diag-systems
		/// </summary>
        public class PraticeDataPrepareHelper : CommonPropertiesHelper
		{
		}

		/// <summary>
		/// Information about pratica and diag-systems
		/// </summary>
        public class DiagSystemsPrepareHelper : CommonPropertiesHelper
		{
		}

        public class SerialPortHelper : CommonPropertiesHelper
		{
		}

		/// <summary>
		/// Informazioni sui messaggi di avviso
		/// </summary>
		public class WarningsHelper
		{
			/// <summary>
			/// All four warnings are created in the constructor. ProcedureResult reads Safety, LORRATIX2
			/// and TMDnano.
			/// </summary>
			public WarningHelper Safety;
			public WarningHelper LORRATIX2;
			public WarningHelper TMDnano;
			public WarningHelper GPSGPRS;

            public WarningsHelper()
            {
                Safety = new WarningHelper();
                LORRATIX2 = new WarningHelper();
                TMDnano = new WarningHelper();
                GPSGPRS = new WarningHelper();
            }
		}

        public class WarningHelper : CommonPropertiesHelper
		{
		}

		/// <summary>
		/// Informazioni sul pluginsLoad
		/// </summary>
		public class PluginsLoadHelper : CommonPropertiesHelper
		{
		}

		public class PluginsUnloadHelper : CommonPropertiesHelper
		{
		}

		public class ConnectionToDevice : CommonPropertiesHelper
		{
			public ConnectionErrorEnum Error = ConnectionErrorEnum.None;
		}

		public class DisconnectionFromDevice : CommonPropertiesHelper
		{
			public ConnectionErrorEnum Error = ConnectionErrorEnum.None;
		}

		public class LORRATIX2FactoryDefaultHelper : CommonPropertiesHelper
		{
			public FactoryDefaultErrorEnum Error = FactoryDefaultErrorEnum.None;
		}

		public class DiagnosisHelper : CommonPropertiesHelper
		{
			public DiagnosisErrorEnum Error = DiagnosisErrorEnum.None;

			private CommonPropertiesHelper sendDiagSystemFiles;
			private CommonPropertiesHelper createDiagConf;

			public DiagnosisHelper()
			{
				sendDiagSystemFiles = new CommonPropertiesHelper();
				createDiagConf = new CommonPropertiesHelper();
			}

			/// <summary>
			/// Read-only, so the sub-step timers set in the constructor are never null.
			/// </summary>
			public CommonPropertiesHelper SendDiagSystemFiles
			{
				get
				{
					return sendDiagSystemFiles;
				}
			}


			public CommonPropertiesHelper CreateDiagConf
            {
				get
                {
                    return createDiagConf;
                }
            }
        }

		public class MAPFilesHelper : CommonPropertiesHelper
		{
			public List<MAPFileHelper> Items;

			public MAPFilesHelper()
			{
				Items = new List<MAPFileHelper>();
			}

			/// <summary>
			/// Returns the last file added. With an empty Items list this throws
			/// ArgumentOutOfRangeException, so an item must be added before the current file is
			/// read.
			/// </summary>
			public MAPFileHelper CurrentFile
			{
				get
				{
					return Items[Items.Count - 1];
				}
			}
		}

		public class MAPFileHelper : CommonPropertiesHelper
		{
			public string Error;

			private int currentIndex;
			private int totalIndex;
            private SistemaHelper sistemaHelper;

			public MAPFileHelper()
			{
				sistemaHelper = new SistemaHelper();

				// Assigning Running goes through the Result setter, so creating the item already
				// stamps its start time.
				Result = ResultEnum.Running;
			}

			public int CurrentIndex
			{
                get
                {
                    return currentIndex;
                }
                set
                {
                    currentIndex = value;
                }
			}

			public int TotalIndex
			{
                get
                {
                    return totalIndex;
                }
                set
                {
                    totalIndex = value;
                }
			}

            public SistemaHelper Sistema
            {
                get
                {
                    return sistemaHelper;
                }
                set
                {
                    sistemaHelper = value;
                }
            }
		}

		public class DIAGFileHelper : CommonPropertiesHelper
		{
			public DiagnosisErrorEnum Error = DiagnosisErrorEnum.None;
		}

		public class LORRATIX2ModuleHelper : CommonPropertiesHelper
		{
			/// <summary>
			/// These fields start as the localized text for IDS_RES07. It is read when the object
			/// is constructed, so it uses the language in effect at that moment.
			/// </summary>
			public string Description = GlobalizationManager.GetString("IDS_RES07");
            public string PraticeSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string DetectedSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string OSName = GlobalizationManager.GetString("IDS_RES07");
            public string TemplateConfParziale;
            public string TemplateConfCompleto;
            public DeviceInfoErrorEnum Error = DeviceInfoErrorEnum.None;
            public string MinimumRequiredFWVersion;
            public string DetectedFWVersion;
		}

		public class TMDnanoModuleHelper : CommonPropertiesHelper
		{
			public DiagnosisErrorEnum	Error = DiagnosisErrorEnum.None;

			public string MinimumRequiredFWVersion;
			public string DetectedFWVersion;

            public string Description = GlobalizationManager.GetString("IDS_RES07");
            public string SerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string MACAddress = GlobalizationManager.GetString("IDS_RES07");
		}

		public class GPSAntennaHelper : CommonPropertiesHelper
		{
			public AntennaErrorEnum Error = AntennaErrorEnum.None;
		}

		public class GPSModuleHelper : CommonPropertiesHelper
		{
			public GPSErrorEnum Error = GPSErrorEnum.None;
			public DateTime UTCDateTime = DateTime.MinValue;

			public string Latitude;
			public string Longitude;
		}

		public class GPRSModuleHelper : CommonPropertiesHelper
		{
			public bool ConnectedToOperatorNetwork
			{
				get {
                    // True from JUST_CONNECT (8) upward, including WAIT_OFF (12), so a unit
                    // shutting down still reads as connected to the network.
                    return ( LORRATIXStatus >= ProcedureResultHelper.LORRATIXStatusEnum.JUST_CONNECT );
                }
			}

            public bool ConnectedToServer
			{
				get {
                    // True from JUST_VTMRDY (10) upward, so VTM_READY (11) and WAIT_OFF (12) also
                    // count.
                    return ( LORRATIXStatus >= ProcedureResultHelper.LORRATIXStatusEnum.JUST_VTMRDY );
                }
			}

			public GPRSErrorEnum Error = GPRSErrorEnum.None;
			/// <summary>
			/// Starts at STARTUP (1), so both connection properties read false until a later state
			/// is assigned.
			/// </summary>
			public LORRATIXStatusEnum LORRATIXStatus = LORRATIXStatusEnum.STARTUP;

			public int SignalQuality;
			public int SignalLevel;
			public string IMEI;
			public string CCID;
		}

		public class ExternalKitsHelper : CommonPropertiesHelper
		{
			/// <summary>
			/// No initializer, so it starts at the enum default 0, which is None.
			/// </summary>
			public KITErrorEnum Error;

			public ExternalKitTRFIDHelper TRFID = new ExternalKitTRFIDHelper();
			public ExternalKitTastNumericoHelper TastNumerico = new ExternalKitTastNumericoHelper();
			public ExternalKitHelper BloccoMotore = new ExternalKitHelper();
			public ExternalKitsSensoreTemperaturaHelper SensoreTemperatura = new ExternalKitsSensoreTemperaturaHelper();

			public string TemplateConfTBUSInput;
			public string TemplateConfTBUSOutput;
            
            /// <summary>
            /// Counts only the kits marked Expected, giving 0 to 4. All four flags start false, so
            /// a fresh instance returns 0.
            /// </summary>
            public int Count
            {
                get
                {
                    int cnt = 0;
                    if ( TRFID.Expected )
                        cnt++;

					if ( BloccoMotore.Expected )
						cnt++;

					if ( SensoreTemperatura.Expected )
						cnt++;

					if ( TastNumerico.Expected )
						cnt++;

                    return cnt;
                }
            }
        }

		public class ExternalKitHelper : CommonPropertiesHelper
		{
            public string Error = string.Empty;
            public string MinimumRequiredFWVersion;
            public string DetectedFWVersion;

			/// <summary>
			/// Defaults to false, so the kit is left out of ExternalKitsHelper.Count until it is
			/// marked.
			/// </summary>
			public bool Expected = false;
            public string PraticeSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string DetectedSerialNumber = GlobalizationManager.GetString("IDS_RES07");
		}

		public class ExternalKitTastNumericoHelper : CommonPropertiesHelper
		{
			public TTKErrorEnum Error = TTKErrorEnum.None;

			public bool Expected = false;

            public string Description = "TTK";
            public string PraticeSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string DetectedSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string MinimumRequiredFWVersion;
            public string DetectedFWVersion;
		}

		public class ExternalKitTRFIDHelper : CommonPropertiesHelper
		{
			public TRFIDErrorEnum Error = TRFIDErrorEnum.None;

			public bool Expected = false;

            public string Description = GlobalizationManager.GetString("IDS_RES12");
            public string PraticeSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string DetectedSerialNumber = GlobalizationManager.GetString("IDS_RES07");
            public string MinimumRequiredFWVersion;
            public string DetectedFWVersion;
        }

		public class ExternalKitsSensoreTemperaturaHelper : CommonPropertiesHelper
		{
			public TMDTSErrorEnum Error = TMDTSErrorEnum.None;

			public bool Expected = false;

			public string Description = GlobalizationManager.GetString("IDS_RES18");

			private List<ExternalKitSensoreTemperaturaHelper> items;

			public ExternalKitsSensoreTemperaturaHelper()
			{
				items = new List<ExternalKitSensoreTemperaturaHelper>();
			}

			public List<ExternalKitSensoreTemperaturaHelper> Items
			{
				get
				{
					return items;
				}
			}

			/// <summary>
			/// A linear search that returns the first item with a matching RowID, or null when none
			/// matches. Duplicate RowIDs hide every item after the first.
			/// </summary>
			public ExternalKitSensoreTemperaturaHelper GetItemByRowID(int RowID)
			{
				foreach ( ExternalKitSensoreTemperaturaHelper item in items )
				{
					if ( item.RowID == RowID )
						return item;
				}

				return null;
			}
		}

		public class ExternalKitSensoreTemperaturaHelper
		{
			/// <summary>
			/// Field initializers run before this body, so the localized default for
			/// PraticeSerialNumber is always replaced by the argument, including a null one.
			/// </summary>
			public ExternalKitSensoreTemperaturaHelper(string PraticeSerialNumber, string MinimumRequiredFWVersion, int RowID)
			{
				this.PraticeSerialNumber = PraticeSerialNumber;
				this.MinimumRequiredFWVersion = MinimumRequiredFWVersion;
				this.RowID = RowID;
			}

			/// <summary>
			/// This -1 is always overwritten by the constructor, since it is the only constructor.
			/// </summary>
			public int RowID = -1;

			public string DetectedTemperature;
			public int DetectedID;
            public bool MatchSN;
			public string PraticeSerialNumber = GlobalizationManager.GetString("IDS_RES07");
			public string DetectedSerialNumber = GlobalizationManager.GetString("IDS_RES07");
			public string MinimumRequiredFWVersion;
			public string DetectedFWVersion;
		}

        public class TestComponentsHelper : CommonPropertiesHelper
		{
		}

		public class LoadTemplateConfigHelper : CommonPropertiesHelper
		{
			public LoadTemplateConfigErrorEnum Error = LoadTemplateConfigErrorEnum.None;
            public DateTime LoadTemplateConfigDateTime = new DateTime(2001, 1, 1, 12, 0, 0);
		}

		public class RebootLORRATIX2Helper : CommonPropertiesHelper
		{
			public RebootErrorEnum Error = RebootErrorEnum.None;
		}

		public class FinishHelper : CommonPropertiesHelper
		{
		}

        public class CustomDataHelper : CommonPropertiesHelper
        {
            public string Telaio;
            public string Targa;
            public string Installatore;
            public GarreLor.Database.IDTipoCarburanteEnum Carburante = GarreLor.Database.IDTipoCarburanteEnum.Benzina;
            public int Serbatoio = 0;
            public decimal ConsumoUrbano = 0;
            public decimal ConsumoExtraurbano = 0;
            public decimal ConsumoMisto = 0;
            public int UMConsumoUrbano = 0;
            public int UMConsumoExtraurbano = 0;
            public int UMConsumoMisto = 0;
            public string NoteCollaudo;
            public string DescInstallazione;
            /// <summary>
            /// Starts at int.MinValue rather than 0, so a zero assigned later differs from the
            /// initial value.
            /// </summary>
            public int Odometro = int.MinValue;
        }

        public class LORRATIX2LocationHelper : CommonPropertiesHelper
        {
            public LORRATIX2OrientationHelper Orientation;
            public Point Location = Point.Empty;

            public LORRATIX2LocationHelper()
            {
                Orientation = new LORRATIX2OrientationHelper();
            }
        }

        /// <summary>
        /// ProcedureResult reads this object's Result to decide LORRATIX2OrientationError.
        /// </summary>
        public class LORRATIX2OrientationHelper : CommonPropertiesHelper
        {
            public AccelerometerErrorEnum Error = AccelerometerErrorEnum.None;

            public int SelectedAngle;

            public int VehicleAxis1;
            public int VehicleAxis2;
            public int VehicleAxis3;

            public float Gx;
            public float Gy;
            public float Gz;
            public int InvalidAxis;
        }
        
		public class GPSAntennaLocationHelper : CommonPropertiesHelper
        {
            public Point Location = Point.Empty;
        }

		public class SendedFilesHelper : List<SendedFileHelper>
		{
			/// <summary>
			/// The current file is the last one appended. On an empty list this throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			public SendedFileHelper CurrentFile
            {
                get
                {
					return this[this.Count-1];
                }
            }
        }

		public class SendedFileHelper : CommonPropertiesHelper
		{
            private string fileName;
            private int totalBytes;
            private int sendedBytes;
            private int currentIndex;
            private int totalIndex;

            public SendedFileHelper()
			{
				// Creating a file entry marks it Running and records its start time at that
				// moment.
				Result = ResultEnum.Running;
			}

            public string FileName
            {
                get
                {
                    return fileName;
                }
                set
                {
                    fileName = value;
                }
            }

            public int TotalBytes
            {
                get
                {
                    return totalBytes;
                }
                set
                {
                    totalBytes = value;
                }
            }

            public int SendedBytes
            {
                get
                {
                    return sendedBytes;
                }
                set
                {
                    sendedBytes = value;
                }
            }

            public int CurrentIndex
			{
                get
                {
                    return currentIndex;
                }
                set
                {
                    currentIndex = value;
                }
			}

			public int TotalIndex
			{
                get
                {
                    return totalIndex;
                }
                set
                {
                    totalIndex = value;
                }
			}

            public float Progress
            {
                get
                {
                    // Without a positive total there is no meaningful ratio, so the guard returns
                    // 0 instead of a float division giving NaN or infinity.
                    if ( totalBytes > 0 )
                        return (float) sendedBytes / totalBytes * 100f;

                    return 0f;
                }
            }
		}

		public class ReceivedFilesHelper : List<ReceivedFileHelper>
		{
			/// <summary>
			/// The current file is the last one appended. On an empty list this throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			public ReceivedFileHelper CurrentFile
            {
                get
                {
                    return this[this.Count - 1];
                }
            }
        }

		public class ReceivedFileHelper : CommonPropertiesHelper
		{
			private string fileName;
			private int currentIndex;
			private int totalIndex;

			public ReceivedFileHelper()
			{
				// Creating a file entry marks it Running and records its start time at that
				// moment.
				Result = ResultEnum.Running;
			}

			public string FileName
			{
				get
				{
					return fileName;
				}
				set
				{
					fileName = value;
				}
			}

			public int CurrentIndex
			{
				get
				{
					return currentIndex;
				}
				set
				{
					currentIndex = value;
				}
			}

			public int TotalIndex
			{
				get
				{
					return totalIndex;
				}
				set
				{
					totalIndex = value;
				}
			}
		}

        public class PluginsInfoHelper
        {
            /// <summary>
            /// Created in the constructor and exposed only through a getter, so the list reference
            /// itself cannot be replaced.
            /// </summary>
            List<PluginInfoHelper> pluginsInfo = null;
            
            public PluginsInfoHelper()
            {
                pluginsInfo = new List<PluginInfoHelper>();
            }

            public List<PluginInfoHelper> PluginsInfo
            {
                get
                {
                    return pluginsInfo;
                }
            }
        }

        public class PluginInfoHelper
        {
            public string Name = null;
            public string Version = null;

            public PluginInfoHelper( string name, string version )
            {
                Name = name;
                Version = version;
            }
        }
		#endregion

        #region Static methods
        /// <summary>
        /// Maps a single mapping outcome to one procedure flag. Complete becomes
        /// CompletedSuccessfully. Any value not listed falls through as NotDefined (0).
        /// </summary>
        public static DBProcedureResultEnum MAPResult2DBProcedureResult(MAPResultEnum MAPResult)
        {
            DBProcedureResultEnum result = DBProcedureResultEnum.NotDefined;

            switch (MAPResult)
            {
                case MAPResultEnum.Complete:
                    result = DBProcedureResultEnum.CompletedSuccessfully;
                    break;

                case MAPResultEnum.PartialError:
                    result = DBProcedureResultEnum.DiagSystemPartialMAPError;
                    break;

                case MAPResultEnum.NoMatchError:
                    result = DBProcedureResultEnum.DiagSystemNoMatchMAPError;
                    break;

                case MAPResultEnum.FailureError:
                    result = DBProcedureResultEnum.DiagSystemFailureMAPError;
                    break;

                case MAPResultEnum.TotalFailureError:
                    result = DBProcedureResultEnum.DiagSystemTotalFailureMAPError;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps a mapping outcome to the per-system flag. Values not listed stay Unknown (0).
        /// </summary>
        public static DBDiagSystemResultEnum MAPResult2DBDiagSystemResult(MAPResultEnum MAPResult)
        {
            DBDiagSystemResultEnum result = DBDiagSystemResultEnum.Unknown;

            switch (MAPResult)
            {
                case MAPResultEnum.Complete:
                    result = DBDiagSystemResultEnum.DiagSystemCompleteMAP;
                    break;

                case MAPResultEnum.PartialError:
                    result = DBDiagSystemResultEnum.DiagSystemPartialMAPError;
                    break;

                case MAPResultEnum.NoMatchError:
                    result = DBDiagSystemResultEnum.DiagSystemNoMatchMAPError;
                    break;

                case MAPResultEnum.FailureError:
                    result = DBDiagSystemResultEnum.DiagSystemFailureMAPError;
                    break;

                // The per-system enum has no total-failure member, so TotalFailureError is stored
                // here with the same bit as FailureError (0x8).
                case MAPResultEnum.TotalFailureError:
                    result = DBDiagSystemResultEnum.DiagSystemFailureMAPError;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the combined flag value stored for the whole test. It starts at NotDefined (0),
        /// and each step whose Result is exactly EndedWithErrors ORs in its own bit. Steps left
        /// Unknown, still Running or EndedByUserAbort add nothing. So a run where nothing failed
        /// and the procedure did not end successfully stores 0.
        /// </summary>
        public static DBProcedureResultEnum ProcedureResult(ProcedureResultHelper procedureResult, DiagConfigurationHelper DiagConfiguration)
        {
            DBProcedureResultEnum result = DBProcedureResultEnum.NotDefined;

			if ( procedureResult.PraticeDataPrepare.Result == ResultEnum.EndedWithErrors )
				result |= DBProcedureResultEnum.PraticeDataPrepareError;

			if ( procedureResult.DiagSystemsPrepare.Result == ResultEnum.EndedWithErrors )
				result |= DBProcedureResultEnum.DiagSystemsPrepare;

            if (procedureResult.SerialPort.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.SerialPortError;

            if (procedureResult.Warnings.Safety.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.WarningSafetyNotAccepted;
            
            if (procedureResult.Warnings.LORRATIX2.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.WarningLORRATIX2PowerOn;

            if (procedureResult.Warnings.TMDnano.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.WarningLORRATIXNanoPowerOn;

            if (procedureResult.PluginsLoad.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.PluginsLoadError;

            if (procedureResult.PluginsUnload.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.PluginsUnloadError;

            if (procedureResult.ConnectionToLORRATIX2.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.ConnectionToLORRATIX2Error;

            if (procedureResult.DisconnectionFromLORRATIX2.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.DisconnectionFromLORRATIX2Error;

            if (procedureResult.LORRATIX2Module.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.LORRATIX2ModuleError;

            // Reads the orientation's Result, not LORRATIX2Location's own, so only the orientation
            // sub-step decides LORRATIX2OrientationError.
            if (procedureResult.LORRATIX2Location.Orientation.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.LORRATIX2OrientationError;

            if (procedureResult.LORRATIX2FactoryDefault.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.LORRATIX2SetToFactoryDefault;

            if (procedureResult.TMDnanoModule.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.TMDnanoModuleError;

            if (procedureResult.Diagnosis.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.DiagnosisError;

            if (procedureResult.DIAGFile.Result == ResultEnum.EndedWithErrors)
                result |= DBProcedureResultEnum.DIAGFileError;

            if (procedureResult.LoadTemplateConfig.Result == ResultEnum.EndedWithErrors)
				result |= DBProcedureResultEnum.LoadTemplateConfigError;

			if ( procedureResult.GPSAntenna.Result == ResultEnum.EndedWithErrors )
				result |= DBProcedureResultEnum.TestGPSAntennaError;

			if ( procedureResult.GPSModule.Result == ResultEnum.EndedWithErrors )
				result |= DBProcedureResultEnum.TestGPSModuleError;

			if ( procedureResult.GPRSModule.Result == ResultEnum.EndedWithErrors )
				result |= DBProcedureResultEnum.TestGPRSModuleError;

            // The mapping bits are added only when diagnosis is enabled, so a stale MAPResult on a
            // configuration without diagnosis never reaches the stored value. Complete adds no bit
            // here, unlike MAPResult2DBProcedureResult, which turns it into CompletedSuccessfully.
            if (DiagConfiguration.HasDiagnosisEnabled)
            {
                switch (DiagConfiguration.MAPResult)
                {
                    case MAPResultEnum.PartialError:
                        result |= DBProcedureResultEnum.DiagSystemPartialMAPError;
                        break;

                    case MAPResultEnum.NoMatchError:
                        result |= DBProcedureResultEnum.DiagSystemNoMatchMAPError;
                        break;

                    case MAPResultEnum.FailureError:
                        result |= DBProcedureResultEnum.DiagSystemFailureMAPError;
                        break;

                    case MAPResultEnum.TotalFailureError:
                        result |= DBProcedureResultEnum.DiagSystemTotalFailureMAPError;
                        break;

                    case MAPResultEnum.Complete:
                        break;
                }
            }

			// CompletedSuccessfully is set last and on its own test, so it can sit beside error
			// bits. Example: a GPS antenna error in a run that still ended successfully gives
			// 0x400000 | 0x1 = 0x400001. Readers of the stored value must test bits, not compare
			// against CompletedSuccessfully.
			if ( procedureResult.Procedure.Result == ResultEnum.EndedSuccessfully )
				result |= DBProcedureResultEnum.CompletedSuccessfully;

            return result;
        }
        #endregion
    }
}
