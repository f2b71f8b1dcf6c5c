using System;
using System.IO;

using System.Windows.Forms;
using GPS_NMEA;
using Interfaces;
using SyraVio;
using DiagManager;

namespace GarreLor.Plugins
{
    partial class StateMachine : IDisposable
    {
        #region Variabili di stato interne

        /// <summary>
        /// The explicit number at the head of each group equals what implicit counting from the
        /// previous group would give, so the values run from 0 to 237 with no gap and no repeat.
        /// Adding, removing or reordering a member shifts every implicit value after it, up to the
        /// next explicit number. An insertion pushes the last member of a group onto that number,
        /// which gives two names the same value, and a switch that lists both no longer compiles.
        /// Leading zeros, as in 00, 01 and 04, are ordinary decimal literals in C#.
        /// </summary>
        enum StateMachineStatusEnum
        {
            // Stato generico iniziale
            Idle = 00,

            // Collegamento al device
            ConnectToDevice = 01,
            /// <summary>
            /// ConnectToDevice is 1, so OK is 2 and ERROR is 3, which leaves GetDeviceInfo free at
            /// 4.
            /// </summary>
            ConnectToDeviceOK,
            ConnectToDeviceERROR,

            // Prelevamento informazioni generali sul dispositivo
            GetDeviceInfo = 04,
            /// <summary>
            /// Counting from GetDeviceInfo = 4, the sub-steps take 5 to 14. GetDeviceInfoOK and
            /// GetDeviceInfoERROR take 15 and 16, which is why GetAccelerometerInfo starts at 17.
            /// </summary>
            GetDeviceInfoSN,                                            // Prelevamento del Serial Number
            GetDeviceInfoSNOK,                                          // Prelevamento del Serial Number OK
            GetDeviceInfoSNERROR,                                       // Prelevamento del Serial Number ERROR
            GetDeviceInfoVer,                                           // Prelevamento Firmware Version
            GetDeviceInfoVerOK,                                         // Prelevamento Firmware Version OK
            GetDeviceInfoVerERROR,                                      // Prelevamento Firmware Version ERROR
            
            GetDeviceInfoAccelerometer,                                 // Prelevamento informazioni accelerometro
            GetDeviceInfoAccelerometerSetInvalidAxis,                   // Attende il posizionamento dell'invalid axis
            GetDeviceInfoAccelerometerOK,                               // Prelevamento informazioni accelerometro OK
            GetDeviceInfoAccelerometerERROR,                            // Prelevamento informazioni accelerometro ERROR

            GetDeviceInfoOK,
            GetDeviceInfoERROR,

            // Prelevamento accellerometro
            GetAccelerometerInfo = 17,
            /// <summary>
            /// These take 18, 19 and 20, directly before SetDeviceOrientation = 21.
            /// </summary>
            GetAccelerometerInfoSetInvalidAxis,                         // Attende il posizionamento dell'invalid axis
            GetAccelerometerInfoOK,
            GetAccelerometerInfoERROR,                                  

            // Posizionamento dispositivo (orizzontale/verticale)
            SetDeviceOrientation = 21,
            /// <summary>
            /// OK is 22 and ERROR is 23, so SendFilesToDevice can start at 24.
            /// </summary>
            SetDeviceOrientationOK,
            SetDeviceOrientationERROR,

            // Invio files al device
            // Utilizzata le varianti per task come:
            // - fase di valutazione dispositivo: invio FW per aggiornamento
            // - fase configurazione: invio files standard presenti sul device
            // - fase di setup: invio files standard presenti sul device + file personalizzati
            SendFilesToDevice = 24,                                     // Caricamento files su device
            /// <summary>
            /// The single-file steps and the two closing results take 25 to 29, ending just before
            /// LoadConfiguration = 30.
            /// </summary>
            SendFileToDevice,                                           // Esecuzione comando caricamento singolo file su device
            SendFileToDeviceOK,                                         // Caricamento file effettuato con successo
            SendFileToDeviceERROR,                                      // Caricamento file fallito
            SendFilesToDeviceOK,                                        // Caricamento files su device effettuato con successo
            SendFilesToDeviceERROR,                                     // Caricamento files su device fallito

            // Caricamento configurazione
            LoadConfiguration = 30,
            /// <summary>
            /// These take 31 to 36, so the template group starts at 37.
            /// </summary>
            LoadConfigurationSendFileToDevice,
            LoadConfigurationSendFileToDeviceOK,
            LoadConfigurationSendFileToDeviceERROR,
            LoadConfigurationLoadCFG,
            LoadConfigurationOK,
            LoadConfigurationERROR,

            // Caricamento configurazione modelli TDM Touch            
            LoadTemplateConfiguration = 37,                             /// Creazione file di configurazione LORRATIX
            /// <summary>
            /// The template steps and results take 38 to 48, so ReceiveFilesFromDevice starts at
            /// 49.
            /// </summary>
            LoadTemplateConfigurationSendFileToDevice,                  /// Invio del file CFG al device e verifica lettura versione            
            LoadTemplateConfigurationSendFileToDeviceOK,                /// Invio del file CFG al device e verifica lettura versione
            LoadTemplateConfigurationSendFileToDeviceERROR,             /// Invio del file CFG al device e verifica lettura versione
            LoadTemplateConfigurationRequestVersion,                    /// Verifica connessione all'avvenuto riavvio
            LoadTemplateConfigurationGetCFGParameter,                   /// Lettura parametri GPRS                                                        
            LoadTemplateConfigurationEnableDiagCMD,
            LoadTemplateConfigurationStopDiag,                          /// Disabilitazione invio dati diagnosi                                                     
            LoadTemplateConfigurationGetDateTime,                       /// Lettura data e ora
            LoadTemplateConfigurationLoadCFG,                           /// Caricamento file di configurazione nel dispositivo
            
                
            LoadTemplateConfigurationOK,                                /// Fine (file config caricato con successo)
            LoadTemplateConfigurationERROR,                             /// Fine (file config non caricato )

            // Ricezione files da device
            ReceiveFilesFromDevice = 49,                                // Download files da dispositivo
            /// <summary>
            /// These take 50 to 54, so FactoryPlusBT starts at 55.
            /// </summary>
            ReceiveFileFromDevice,                                      // Esecuzione comando ricezione singolo file da device
            ReceiveFileFromDeviceOK,                                    // Ricezione file effettuato con successo
            ReceiveFileFromDeviceERROR,                                 // Ricezione file fallito
            ReceiveFilesFromDeviceOK,                                   // Ricezione files effettuato con successo
            ReceiveFilesFromDeviceERROR,                                // Ricezione files fallito

            // Fix file config to TMDBT
            FactoryPlusBT = 55,
            /// <summary>
            /// These take 56 to 65. FactoryDefault = 66 follows FactoryPlusBTERROR directly, with
            /// no group header of its own.
            /// </summary>
            FactoryPlusBTSendFileToDevice,
            FactoryPlusBTSendFileToDeviceOK,
            FactoryPlusBTSendFileToDeviceERROR,
            FactoryPlusBTRequestVersion,
            FactoryPlusBTGetCFGParameter,
            FactoryPlusBTEnableDiagCMD,
            FactoryPlusBTStopDiag,                                      // Disabilitazione invio dati diagnosi
            FactoryPlusBTLoadCFG,                                       // Caricamento file di configurazione nel dispositivo     
            
        
            FactoryPlusBTOK,                                             // Fine (FP BT caricato con successo)
            FactoryPlusBTERROR,                                          // Fine (FP BT NON caricato )

            
            FactoryDefault = 66,
            /// <summary>
            /// The factory default steps take 67 to 78, so TestDiagnosis starts at 79.
            /// </summary>
            FactoryDefaultRequestVersion,                               // Verifica connessione    
            FactoryDefaultGetCFGParameter,                              // Lettura parametri dispositivo
            FactoryDefaultEnableDiagCMD,                                // Abilitazione invio dati diag
            FactoryDefaultStopDiag,                                     // Disabilitazione invio dati diagnosi
            FactoryDefaultClearFileSystem,                              // Pulizia file system
            
            FactoryDefaultCreateFileCFG,                                // Creazione del file .cfg di configurazione del dispositivo
            FactoryDefaultSendFileCFGToDevice,                          // Invio file .cfg al device
            FactoryDefaultSendFileCFGToDeviceOK,                        // Invio file .cfg al device
            FactoryDefaultSendFileCFGToDeviceERROR,                     // Invio file .cfg al device
            FactoryDefaultLoadCFG,                                      // Caricamento file .cfg           

            FactoryDefaultFinishedSuccessfully,                         // Fine (file config caricato con successo)
            FactoryDefaultFinishedWithErrors,                           // Fine (file config non caricato )

            // Test diagnosis
            TestDiagnosis = 79,

            /// <summary>
            /// This is the longest group. Its members take 80 to 130, so
            /// TestDiagnosisFinishedWithErrors is 130, directly before TestDevice = 131. Any step
            /// inserted here moves the value of every later diagnosis state.
            /// </summary>
            TestDiagnosisCreateSistemiList,                             // Creazione dell'elenco dei files di sistema                        

            TestDiagnosisSendFileLSTToDevice,                           // Invio files dell'elenco dei files di sistema su device
            TestDiagnosisSendFileLSTToDeviceOK,                         // Invio files dell'elenco dei files di sistema su device Ok, invio files presenti in lista
            TestDiagnosisSendFileLSTToDeviceERROR,                      // Invio files dell'elenco dei files di sistema su device Error

            TestDiagnosisSendSistemiFileToDevice,                       // Invio di files di sistema su device
            TestDiagnosisSendSistemiFileToDeviceOK,                     // Invio file Ok
            TestDiagnosisSendSistemiFileToDeviceERROR,                  // Invio file Error
            TestDiagnosisSendSistemiFilesToDeviceOK,                    // Invio dei files di sistema su device Ok => Operazione impossibile. Il device viene resettato.
            TestDiagnosisSendSistemiFilesToDeviceERROR,                 // Invio dei files di sistema su device Error

            TestDiagnosisPlugLORRATIXNanoRequestUserConfirm,                 // Richiede il collegamento del LORRATIX Nano (se non presente)
            TestDiagnosisPlugLORRATIXNanoRequestUserConfirmWaitForResponse,  // Richiede il collegamento del LORRATIX Nano (se non presente)
            TestDiagnosisPlugLORRATIXNanoRequestUserSelection,               // Richiede scelta del LORRATIX Nano
            TestDiagnosisPlugLORRATIXNanoRequestUserConfirmed,               // Richiede collegamento del LORRATIX Nano, l'utente ha confermato attesa x 10s per start connessione
            TestDiagnosisPlugLORRATIXNanoRequestUserAborted,                 // Richiede collegamento del LORRATIX Nano, connessione fallita!

            TestDiagnosisStartConnectToLORRATIXNano,                         // Vengono eseguite tutte le procedure di verifica/caricamento/comunicazione con il Nano

            TestDiagnosisRequestVersion,                                // Verifica connessione
            TestDiagnosisGetCFGParameter,                               // Lettura parametri dispositivo
            TestDiagnosisEnableDiagCMD,                                // Abilitazione invio dati diag
            TestDiagnosisCreateFileCFG,                                // Creazione del file .cfg di configurazione del dispositivo
            TestDiagnosisSendFileCFGToDevice,                          // Invio file .cfg al device
            TestDiagnosisSendFileCFGToDeviceOK,                        // Invio file .cfg al device
            TestDiagnosisSendFileCFGToDeviceERROR,                     // Invio file .cfg al device
            TestDiagnosisLoadCFG,                                      // Caricamento file .cfg
            /// <summary>
            /// The members ending in Again are separate values, so the second pass through these
            /// steps can be told apart from the first.
            /// </summary>
            TestDiagnosisEnableDiagCMDAgain,
            TestDiagnosisStartDiag,                                    // Start ricezione dati diagnosi
            TestDiagnosisWaitBTConnection,                             // Attesa connessione BT    

            TestDiagnosisVerifyTimeoutBTConnection,                    // Timeout connessione BT
            TestDiagnosisBTConnectionReady,                            // Connessione BT avvenuta  
            TestDiagnosisGetLORRATIXNanoFwVersion,                          // Verifica fw del LORRATIX Nano

            TestDiagnosisStartConnectToLORRATIXNanoFinishedSuccessfully,    // Fine (comunicazione con LORRATIX-Nano terminata con successo)
            TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors,      // Fine (comunicazione con LORRATIX-Nano terminata con errore)

            TestDiagnosisStartCreateMAPFiles,                          // Inizio creazione MAP Files

            TestDiagnosisCreateFileMAP,
            TestDiagnosisCreateFileMAPOK,
            TestDiagnosisCreateFileMAPERROR,

            TestDiagnosisWaitBTConnectionAgain,                        // Attesa connessione BT

            TestDiagnosisVerifyTimeoutBTConnectionAgain,               // Timeout connessione BT

            TestDiagnosisBTConnectionReadyAgain,                       // Connessione BT avvenuta

            TestDiagnosisReceiveFileMAPFromDevice,
            TestDiagnosisReceiveFileMAPFromDeviceOK,
            TestDiagnosisReceiveFileMAPFromDeviceERROR,

            TestDiagnosisCreateMAPFilesFinishedSuccessfully,           // Fine (creazione dei files terminata con successo)
            TestDiagnosisCreateMAPFilesFinishedWithErrors,             // Fine (creazione dei files terminata con errori)

            TestDiagnosisStartCreateDIAGFile,                          // Inizio creazione DIAG File

            TestDiagnosisSendFileDIAGToDevice,
            TestDiagnosisSendFileDIAGToDeviceOK,
            TestDiagnosisSendFileDIAGToDeviceERROR,

            TestDiagnosisCreateDIAGFileFinishedSuccessfully,           // Fine (creazione dei files terminata con successo)
            TestDiagnosisCreateDIAGFileFinishedWithErrors,             // Fine (creazione dei files terminata con errori)

            TestDiagnosisFinishedSuccessfully,
            TestDiagnosisFinishedWithErrors,

            // Collaudo 1 (Gps, accell, ...)
            TestDevice = 131,                   // genera cart collaudo
            StopTestDevice = 132,               // Ferma cart collaudo

            TestUnitGPS = 133,
            /// <summary>
            /// TestUnitGPS is 133, right after StopTestDevice = 132. Its steps run from 134 to 162,
            /// so TestUnitGPRS starts at 163.
            /// </summary>
            TestUnitGPSEnableGPS,                                       // invio comando abilita GPS
            TestUnitGPSUnplugAntennaRequestUserInput,                   // Invita a staccare antenna
            TestUnitGPSUnplugAntennaRequestUserInputWaitForResponse,    // Attende risposta utente
            TestUnitGPSUnplugAntennaRequestUserInputResponse,           // Valida risposta
            TestUnitGPSPlugAntennaRequestUserInput,                     // Invita a riattaccare antenna
            TestUnitGPSPlugAntennaRequestUserInputWaitForResponse,      // Attende risposta utente
            TestUnitGPSPlugAntennaRequestUserInputResponse,             // Valida risposta

            TestUnitGPSStatusAntennaOK,                                 // legge HWMON
            TestUnitGPSStatusAntennaOKSUCCESS,
            TestUnitGPSStatusAntennaOKERROR,

            TestUnitGPSReUnplugAntennaRequestUserInput,                 // Invita a staccare antenna
            TestUnitGPSReUnplugAntennaRequestUserInputWaitForResponse,  // Attende risposta utente
            TestUnitGPSReUnplugAntennaRequestUserInputResponse,         // Valida risposta

            TestUnitGPS3DFix,                                           // Invita ad eseguire il test outdoor del GPS
            TestUnitGPS3DFixWaitForResponse,                            // Attende risposta utente
            TestUnitGPS3DFixResponse,                                   // Valida risposta

            TestUnitGPS3DFixRequestUserInput,                           // Invita l'operatore alla misura
            TestUnitGPS3DFixRequestUserInputWaitForResponse,            // Attende risposta utente
            TestUnitGPS3DFixRequestUserInputResponse,                   // Valida risposta

            TestUnitGPS3DFixProdStart,
            TestUnitGPS3DFixModuleReset,
            TestUnitGPS3DFixProdExit,
            TestUnitGPS3DFixEnableGPS,

            TestUnitGPS3DFixSUCCESS,                                    // Successo GPS
            TestUnitGPS3DFixERROR,                                      // FAILED GPS

            TestUnitGPSDisableGPSERROR,                                 // Stop test fallito
            TestUnitGPSDisableGPSSUCCESS,                               // Stop test eseguito

            TestUnitGPSFinishedSuccessfully,                            // Fine test Gps con esito positivo
            TestUnitGPSFinishedWithErrors,                              // Fine test Gps con esito negativo

            TestUnitGPRS = 163,
            /// <summary>
            /// The GPRS steps take 164 to 170, so TestUnitAccelerometer starts at 171.
            /// </summary>
            TestUnitGPRSRequestRIMEI,                                   // Verifica IMEI del modulo GPRS
            TestUnitGPRSRequestCCID,                                    // Richiede numero seriale simcard
            TestUnitGPRSRequestCSQ,                                     // Richiede valore CSQ
            TestUnitGPRSRequestSTATUS,                                  // Richiede stato corrente del modem SAGEM
            TestUnitGPRSVerifyTimeout,                                  // Risposte ai comandi fuori tempo limite
            TestUnitGPRSFinishedSuccessfully,                           // Fine test     Gsm con esito positivo
            TestUnitGPRSFinishedWithErrors,                             // Fine test     Gsm con esito negativo

            TestUnitAccelerometer = 171,
            /// <summary>
            /// These take 172 and 173. TestDeviceFinishedSuccessfully is then pinned at 174.
            /// </summary>
            TestUnitAccelerometerFinishedSuccessfully,                  // Fine test con esito positivo
            TestUnitAccelerometerFinishedWithErrors,                    // Fine test con esito negativo

            // Collaudo Totale
            TestDeviceFinishedSuccessfully = 174,                       // Collaudo con esito positivo
            /// <summary>
            /// This is 175. TestKit = 176 and TestTRFID = 177 follow with nothing between them.
            /// </summary>
            TestDeviceFinishedWithErrors,                               // Collaudo con esito negativo
            //
            // NUOVO COLLAUDO INTEGRATO
            //
            TestKit = 176,  // Eseguo SOLO task kit

            TestTRFID = 177,
            /// <summary>
            /// The TRFID steps take 178 to 195, so TestTTK starts at 196.
            /// </summary>
            TestTRFIDCreateFileCFG,                                     // Creazione file cfg
            TestTRFIDSendFileCFGToDevice,                               // Invio file cfg
            TestTRFIDSendFileCFGToDeviceOK,
            TestTRFIDSendFileCFGToDeviceERROR,
            TestTRFIDLoadCFG,                                           // Caricamento parametri

            TestTRFIDGetSN,
            TestTRFIDGetSNOK,
            TestTRFIDGetSNERROR,
            TestTRFIDValidateSNRequest,                                 // Validazione SerialNumber lettura manuale
            TestTRFIDValidateSNWaitForResponse,
            TestTRFIDValidateSNResponse,

            TestTRFIDCreateTBUSDEVConfig,
            TestTRFIDSendFileTBUSDEVToDevice,
            TestTRFIDSendFileTBUSDEVToDeviceOK,
            TestTRFIDSendFileTBUSDEVToDeviceERROR,
            TestTRFIDConfig,

            TestTRFIDFinishedSuccessfully,                              // Chiusura corretta kit
            TestTRFIDFinishedWithErrors,                                // Chiusura con errori

            TestTTK = 196,
            /// <summary>
            /// The TTK steps take 197 to 209, so TestTMDTS starts at 210.
            /// </summary>
            TestTTKCreateFileCFG,                                       // Creazione file cfg
            TestTTKSendFileCFGToDevice,                                 // Invio file cfg
            TestTTKSendFileCFGToDeviceOK,
            TestTTKSendFileCFGToDeviceERROR,
            TestTTKLoadCFG,                                             // Caricamento parametri

            TestTTKGetSN,
            TestTTKGetSNOK,
            TestTTKGetSNERROR,
            TestTTKValidateSNRequest,                                 // Validazione SerialNumber lettura manuale
            TestTTKValidateSNWaitForResponse,
            TestTTKValidateSNResponse,

            TestTTKFinishedSuccessfully,                                // Chiusura corretta kit
            TestTTKFinishedWithErrors,                                  // Chiusura con errori

            TestTMDTS = 210,
            /// <summary>
            /// The TMDTS steps take 211 to 228, so TestKitFinishedSuccessfully is 229.
            /// </summary>
            TestTMDTSCreateFileCFG,                                     // Creazione file cfg
            TestTMDTSSendFileCFGToDevice,                               // Invio file cfg
            TestTMDTSSendFileCFGToDeviceOK,
            TestTMDTSSendFileCFGToDeviceERROR,
            TestTMDTSLoadCFG,                                           // Caricamento parametri
            
            TestTMDTSGetSN,
            TestTMDTSGetSNOK,
            TestTMDTSGetSNERROR,
            TestTMDTSValidateSNRequest,                                 // Validazione SerialNumber lettura manuale
            TestTMDTSValidateSNWaitForResponse,
            TestTMDTSValidateSNResponse,

            TestTMDTSGetTemperature,
            TestTMDTSGetTemperatureOK,
            TestTMDTSGetTemperatureERROR,

            TestTMDTSGetSNCount,
            TestTMDTSCheckInstallation,

            TestTMDTSFinishedSuccessfully,                              // Chiusura corretta kit
            TestTMDTSFinishedWithErrors,                                // Chiusura con errori

            TestKitFinishedSuccessfully = 229,                          // Chiusura corretta kit
            /// <summary>
            /// This is 230, directly before RebootDevice = 231.
            /// </summary>
            TestKitFinishedWithErrors,                                  // Chiusura con errori


            // Reset del device e chiusura della comunicazione
            RebootDevice = 231,                                         // Comando di restart device JOBDBG,254
            /// <summary>
            /// These take 232 and 233, so DisconnectFromDevice is 234.
            /// </summary>
            RebootDeviceOK,                                             // Comando inviato con successo o chiusura porta senza comandi
            RebootDeviceERROR,                                          // Errore in reset device

            // Fine comandi
            DisconnectFromDevice = 234,                                 // Comando soft restart device
            /// <summary>
            /// These take 235 to 237, the highest values. Members added after
            /// DisconnectFromDeviceERROR continue from 238 and leave every earlier value unchanged.
            /// </summary>
            DisconnectFromDeviceWaitForResponse,                        // DATETIME o RESTART
            DisconnectFromDeviceOK,                                     // STARTUP / Timeout command
            DisconnectFromDeviceERROR,                                  // STARTUP / Timeout command



        }
        #endregion

        /// <summary>
        /// Richiesta accendersione/spegnimento LORRATIX in modalitù TEST
        /// </summary>
        public enum LORRATIXStatusEnum
        {
            /// <summary>
            /// None is -1 and the named states start at 1, so no member has the value 0.
            /// default(LORRATIXStatusEnum), for example an unassigned field, is 0 and matches none of
            /// them. STARTUP to WAIT_OFF take 1 to 12 in declaration order, so reordering them
            /// changes their numbers.
            /// </summary>
            None = -1,

            STARTUP = 1,
            WAIT_CLOCK,
            JUST_CLOCK,
            WAIT_FRST_CONNECT,
            INIT_SEQ,
            FRST_CONNECT,
            WAIT_CONNECT,
            JUST_CONNECT,
            WAIT_VTMRDY,
            JUST_VTMRDY,
            VTM_READY,
            WAIT_OFF,
        }

        /// <summary>
        /// Codes start at 0, and None = -1 means no error. The trailing numeric comments record
        /// each value and must be updated if members move.
        /// </summary>
        enum TMDTSErrorEnum
        {
            None = -1,

            CreateCFG = 0,                                      //0
            SendCFGFile,                                        //1
            LoadCFG,                                            //2
            GetSerialNumberTimeout,                             //3
            GetSerialNumberKO,                                  //4
            GetSerialNumberStatusKO,                            //5
            GetSerialNumber,                                    //6        
            /// <summary>
            /// Codes 0 to 6 have the same names and values in all three error enums. After that
            /// they differ: SerialNumberNotMatch is 7 here and in TTKErrorEnum but 10 in
            /// TRFIDErrorEnum. An error number therefore only has meaning together with its enum
            /// type.
            /// </summary>
            SerialNumberNotMatch,                               //7
            GetTemperatureTimeout,                              //8
            GetTemperatureKO,                                   //9
            GetTemperatureStatusKO,                             //10
            GetTemperature,                                     //11
            WrongInstallation,                                  //12

        }

        enum TRFIDErrorEnum
        {
            None = -1,

            CreateCFG = 0,                                      //0
            SendCFGFile,                                        //1
            LoadCFG,                                            //2
            GetSerialNumberTimeout,                             //3
            GetSerialNumberKO,                                  //4
            GetSerialNumberStatusKO,                            //5
            GetSerialNumber,                                    //6        
            CreateTBUSDEVConfig,                                //7
            SendTBUSDEVConfig,                                  //8
            ConfigTRFID,                                        //9
            SerialNumberNotMatch,                               //10
        }

        enum TTKErrorEnum
        {
            None = -1,

            CreateCFG = 0,                                      //0
            SendCFGFile,                                        //1
            LoadCFG,                                            //2
            GetSerialNumberTimeout,                             //3
            GetSerialNumberKO,                                  //4
            GetSerialNumberStatusKO,                            //5
            GetSerialNumber,                                    //6        
            SerialNumberNotMatch,                               //7
        }
    }
}
