// The plugin's log lines name their method as the host's LogManager does.
global using Common = GarreLor.Classes.LogManager;

namespace GarreLor.Plugins
{
    #region Enumeration

    /// <summary>
    /// The plugin's type as GetPluginInfo reports it: the host keeps only the plugins of the type it
    /// asks for, the LORRATIX2 communication manager.
    /// </summary>
    enum PluginType
    {
        /// <summary>
        /// The value is the host's own LORRATIX2CommManager member rather than a copied number, so
        /// a renumbering in the host carries over whenever both are built together.
        /// </summary>
        enmPluginType_Parent = GarreLor.Classes.PluginManager.PluginTypeEnum.LORRATIX2CommManager
    }

    // The log types the plugin's files name, handed to the host's IPlugin.Log as int: the same
    // values as the state machine's LogTypeEnum (and the host's LogManager.LogTypeEnum).
    enum ParamLogType
    {
        /// <summary>
        /// Communication-flow lines share their number with Information, so any filter that shows
        /// Information lines also shows these.
        /// </summary>
        enmLogType_ComFlow = StateMachine.LogTypeEnum.Information
    }

    enum eLogLevel
    {
        /// <summary>
        /// The full log level is the Debug number, so comparing against FullLog is the same as
        /// comparing against Debug.
        /// </summary>
        FullLog = StateMachine.LogTypeEnum.Debug
    }

    enum FilterLogEnum
    {
        /// <summary>
        /// ERROR shares its number with Critical and DETAIL shares its number with Debug. A filter
        /// set by either name therefore selects the same lines as the state machine's matching
        /// level.
        /// </summary>
        ERROR = StateMachine.LogTypeEnum.Critical,
        DETAIL = StateMachine.LogTypeEnum.Debug
    }

    enum LogType
    {
        /// <summary>
        /// Has the same number as ParamLogType.enmLogType_ComFlow, so lines logged under either
        /// name cannot be told apart by type.
        /// </summary>
        INFO_1 = StateMachine.LogTypeEnum.Information
    }

    #endregion

    partial class StateMachine
    {
        #region Enumeration

        /// <summary>
        /// The notify ids under the names ExecuteState gives them: each is the NotifyIDEnum value the
        /// host's configuration step switches on.
        /// </summary>
        static class InfoTypeEnum
        {
            /// <summary>
            /// These are const ints rather than enum members, so they pass as int to the notify
            /// call without a cast. Each value is fixed at build time from NotifyIDEnum. The
            /// Production group covers the test's start, abort, antenna, GPS, GPRS and final
            /// result.
            /// </summary>
            public const int ProductionStart = (int)NotifyIDEnum.TestStarted;
            public const int ProductionFinishedAbort = (int)NotifyIDEnum.TestStopped;
            public const int ProductionUnplugGPSAntennaBNC = (int)NotifyIDEnum.AntennaStatusCloseStarted;
            public const int ProductionAntennaStatusOK = (int)NotifyIDEnum.AntennaStatusCloseFinishedSuccessfully;
            public const int ProductionFailAntennaStatus = (int)NotifyIDEnum.AntennaStatusCloseFinishedWithErrors;
            public const int ProductionStartGPSSignal = (int)NotifyIDEnum.TestingUnitGPSStarted;
            /// <summary>
            /// These names and targets cross over: RetryTimeout sends TestingUnitGPSStopCountdown,
            /// and RequestTimeout sends TestingUnitGPSRestartCountdown. Pick the constant by its
            /// target, not by its name.
            /// </summary>
            public const int ProductionGPSRetryTimeout = (int)NotifyIDEnum.TestingUnitGPSStopCountdown;
            public const int ProductionGPSRequestTimeout = (int)NotifyIDEnum.TestingUnitGPSRestartCountdown;
            public const int ProductionGPSFinishedOk = (int)NotifyIDEnum.TestUnitGPSFinishedSuccessfully;
            public const int ProductionGPSFinishedError = (int)NotifyIDEnum.TestUnitGPSFinishedWithErrors;
            public const int ProductionStartGSMSignal = (int)NotifyIDEnum.TestingUnitGPRSStarted;
            public const int ProductionGPRSFinishedOk = (int)NotifyIDEnum.TestUnitGPRSFinishedSuccessfully;
            public const int ProductionGPRSFinishedError = (int)NotifyIDEnum.TestUnitGPRSFinishedWithErrors;
            public const int ProductionFinishedOk = (int)NotifyIDEnum.TestFinishedSuccessfully;
            public const int ProductionFinishedError = (int)NotifyIDEnum.TestFinishedWithErrors;

            /// <summary>
            /// Whatever the name adds after the action, such as GetComPortSelection here,
            /// RequestFileLoadCFGName or GetFileList, the value sent is just that action's Started
            /// notify.
            /// </summary>
            public const int ConnectToDeviceGetComPortSelection = (int)NotifyIDEnum.ConnectToDeviceStarted;
            public const int ConnectToDeviceOK = (int)NotifyIDEnum.ConnectToDeviceFinishedSuccessfully;
            public const int ConnectToDeviceERROR = (int)NotifyIDEnum.ConnectToDeviceFinishedWithErrors;
            public const int GetDeviceInfo = (int)NotifyIDEnum.GetDeviceInfoStarted;
            public const int GetDeviceInfoOK = (int)NotifyIDEnum.GetDeviceInfoFinishedSuccessfully;
            public const int GetDeviceInfoERROR = (int)NotifyIDEnum.GetDeviceInfoFinishedWithErrors;
            public const int GetAccelerometerInfo = (int)NotifyIDEnum.GetAccelerometerInfoStarted;
            public const int GetAccelerometerInfoOK = (int)NotifyIDEnum.GetAccelerometerInfoFinishedSuccessfully;
            public const int GetAccelerometerInfoERROR = (int)NotifyIDEnum.GetAccelerometerInfoFinishedWithErrors;
            public const int LoadConfigurationRequestFileLoadCFGName = (int)NotifyIDEnum.LoadConfigurationStarted;
            public const int LoadConfigurationOK = (int)NotifyIDEnum.LoadConfigurationFinishedSuccessfully;
            public const int LoadConfigurationError = (int)NotifyIDEnum.LoadConfigurationFinishedWithErrors;
            /// <summary>
            /// SendFilesToDevice and SendFileToDevice differ only by an "s" and map to different
            /// notifies, as do the OK and ERROR pairs below them and the Receive group further on.
            /// </summary>
            public const int SendFilesToDevice = (int)NotifyIDEnum.SendFilesToDeviceStarted;
            public const int SendFileToDevice = (int)NotifyIDEnum.SendFileToDeviceStarted;
            public const int SendFileToDeviceOK = (int)NotifyIDEnum.SendFileToDeviceFinishedSuccessfully;
            public const int SendFileToDeviceERROR = (int)NotifyIDEnum.SendFileToDeviceFinishedWithErrors;
            public const int SendFilesToDeviceOK = (int)NotifyIDEnum.SendFilesToDeviceFinishedSuccessfully;
            public const int SendFilesToDeviceERROR = (int)NotifyIDEnum.SendFilesToDeviceFinishedWithErrors;
            public const int DisconnectFromDeviceGetComPortSelection = (int)NotifyIDEnum.DisconnectFromDeviceStarted;
            public const int DisconnectFromDeviceOK = (int)NotifyIDEnum.DisconnectFromDeviceFinishedSuccessfully;
            public const int DisconnectFromDeviceERROR = (int)NotifyIDEnum.DisconnectFromDeviceFinishedWithErrors;
            /// <summary>
            /// FactoryPlusBT maps to the FactoryDefaultPlusBT notifies, which are separate from the
            /// plain FactoryDefault ones further down.
            /// </summary>
            public const int FactoryPlusBTStart = (int)NotifyIDEnum.FactoryDefaultPlusBTStarted;
            public const int FactoryPlusBTOK = (int)NotifyIDEnum.FactoryDefaultPlusBTFinishedSuccessfully;
            public const int FactoryPlusBTERROR = (int)NotifyIDEnum.FactoryDefaultPlusBTFinishedWithErrors;
            public const int ReceiveFilesFromDeviceGetFileList = (int)NotifyIDEnum.ReceiveFilesFromDeviceStarted;
            public const int ReceiveFileFromDevice = (int)NotifyIDEnum.ReceiveFileFromDeviceStarted;
            public const int ReceiveFileFromDeviceOK = (int)NotifyIDEnum.ReceiveFileFromDeviceFinishedSuccessfully;
            public const int ReceiveFileFromDeviceERROR = (int)NotifyIDEnum.ReceiveFileFromDeviceFinishedWithErrors;
            public const int ReceiveFilesFromDeviceOK = (int)NotifyIDEnum.ReceiveFilesFromDeviceFinishedSuccessfully;
            public const int ReceiveFilesFromDeviceERROR = (int)NotifyIDEnum.ReceiveFilesFromDeviceFinishedWithErrors;

            public const int DiagnosisStart = (int)NotifyIDEnum.DiagnosisStarted;
            public const int DiagnosisFinishedOk = (int)NotifyIDEnum.DiagnosisFinishedSuccessfully;
            public const int DiagnosisFinishedError = (int)NotifyIDEnum.DiagnosisFinishedWithErrors;
            /// <summary>
            /// The plug step has three outcomes: Started, ConfirmedByUser and AbortedByUser. There
            /// is no FinishedWithErrors notify of its own.
            /// </summary>
            public const int DiagnosisStartPlugLORRATIXNano = (int)NotifyIDEnum.LORRATIXNanoUserConfirmStarted;
            public const int DiagnosisStartPlugLORRATIXNanoUserConfirm = (int)NotifyIDEnum.LORRATIXNanoUserConfirmConfirmedByUser;
            public const int DiagnosisStartPlugLORRATIXNanoUserAbort = (int)NotifyIDEnum.LORRATIXNanoUserConfirmAbortedByUser;
            public const int DiagnosisStartConnectToLORRATIXNano = (int)NotifyIDEnum.ConnectToLORRATIXNanoStarted;
            public const int DiagnosisStartConnectToLORRATIXNanoFinishedOk = (int)NotifyIDEnum.ConnectToLORRATIXNanoFinishedSuccessfully;
            public const int DiagnosisStartConnectToLORRATIXNanoFinishedError = (int)NotifyIDEnum.ConnectToLORRATIXNanoFinishedWithErrors;
            public const int DiagnosisStartCreateMAPFiles = (int)NotifyIDEnum.CreateMAPFilesStarted;
            public const int DiagnosisCreateFileMAP = (int)NotifyIDEnum.CreateMAPFileStarted;
            public const int DiagnosisCreateFileMAPOK = (int)NotifyIDEnum.CreateMAPFileFinishedSuccessfully;
            public const int DiagnosisCreateFileMAPERROR = (int)NotifyIDEnum.CreateMAPFileFinishedWithErrors;
            /// <summary>
            /// Despite its OK name, this maps to CreateMAPFileMatchResult, not to a
            /// FinishedSuccessfully notify.
            /// </summary>
            public const int DiagnosisReceiveFileMAPOK = (int)NotifyIDEnum.CreateMAPFileMatchResult;
            public const int DiagnosisStartCreateMAPFilesFinishedOk = (int)NotifyIDEnum.CreateMAPFilesFinishedSuccessfully;
            public const int DiagnosisStartCreateMAPFilesFinishedError = (int)NotifyIDEnum.CreateMAPFilesFinishedWithErrors;
            public const int DiagnosisStartCreateDIAGFile = (int)NotifyIDEnum.CreateDIAGFileStarted;
            public const int DiagnosisStartCreateDIAGFileFinishedOk = (int)NotifyIDEnum.CreateDIAGFileFinishedSuccessfully;
            public const int DiagnosisStartCreateDIAGFileFinishedError = (int)NotifyIDEnum.CreateDIAGFileFinishedWithErrors;

            public const int LoadTemplateConfiguration = (int)NotifyIDEnum.LoadTemplateConfigurationStarted;
            public const int LoadTemplateConfigurationOK = (int)NotifyIDEnum.LoadTemplateConfigurationFinishedSuccessfully;
            public const int LoadTemplateConfigurationERROR = (int)NotifyIDEnum.LoadTemplateConfigurationFinishedWithErrors;
            /// <summary>
            /// The ConfirmAccelerometerRestart part of the name adds nothing to the value: it is
            /// the SetDeviceOrientation Started notify.
            /// </summary>
            public const int SetDeviceOrientationConfirmAccelerometerRestart = (int)NotifyIDEnum.SetDeviceOrientationStarted;
            public const int SetDeviceOrientationOK = (int)NotifyIDEnum.SetDeviceOrientationFinishedSuccessfully;
            public const int SetDeviceOrientationERROR = (int)NotifyIDEnum.SetDeviceOrientationFinishedWithErrors;
            public const int FactoryDefaultStart = (int)NotifyIDEnum.FactoryDefaultStarted;
            public const int FactoryDefaultFinishedOK = (int)NotifyIDEnum.FactoryDefaultFinishedSuccessfully;
            public const int FactoryDefaultFinishedERROR = (int)NotifyIDEnum.FactoryDefaultFinishedWithErrors;

            // External kits
            public const int Start = (int)NotifyIDEnum.TestExternalKitsStarted;
            /// <summary>
            /// The external-kit names carry no group prefix. Start, FinishedOk and FinishedError
            /// here are the TestExternalKits notifies, not the production test's.
            /// </summary>
            public const int ValidateSN = (int)NotifyIDEnum.TestExternalKitsValidateSNRequest;
            public const int StartTRFID = (int)NotifyIDEnum.TestExternalKitTRFIDStarted;
            public const int TRFIDFinishedOk = (int)NotifyIDEnum.TestExternalKitTRFIDFinishedSuccessfully;
            public const int TRFIDFinishedError = (int)NotifyIDEnum.TestExternalKitTRFIDFinishedWithErrors;
            public const int StartTTK = (int)NotifyIDEnum.TestExternalKitTTKStarted;
            public const int TTKFinishedOk = (int)NotifyIDEnum.TestExternalKitTTKFinishedSuccessfully;
            public const int TTKFinishedError = (int)NotifyIDEnum.TestExternalKitTTKFinishedWithErrors;
            public const int StartTMDTS = (int)NotifyIDEnum.TestExternalKitTMDTSStarted;
            public const int TMDTSFinishedOk = (int)NotifyIDEnum.TestExternalKitTMDTSFinishedSuccessfully;
            public const int TMDTSFinishedError = (int)NotifyIDEnum.TestExternalKitTMDTSFinishedWithErrors;
            /// <summary>
            /// For example, FinishedOk is TestExternalKitsFinishedSuccessfully, while
            /// ProductionFinishedOk is TestFinishedSuccessfully.
            /// </summary>
            public const int FinishedOk = (int)NotifyIDEnum.TestExternalKitsFinishedSuccessfully;
            public const int FinishedError = (int)NotifyIDEnum.TestExternalKitsFinishedWithErrors;

            public const int RebootDevice = (int)NotifyIDEnum.RebootDeviceStarted;
            public const int RebootDeviceOK = (int)NotifyIDEnum.RebootDeviceFinishedSuccessfully;
            public const int RebootDeviceERROR = (int)NotifyIDEnum.RebootDeviceFinishedWithErrors;

            /// <summary>
            /// A question box is sent as the generic RequestUserInput notify.
            /// </summary>
            public const int ShowMessageBoxQuestion = (int)NotifyIDEnum.RequestUserInput;
        }

        /// <summary>
        /// Connection errors as Command_ConnectToDevice names them: the ConnectionErrorEnum values
        /// the host reads from the ConnectToDeviceFinishedWithErrors notify.
        /// </summary>
        enum DeviceConnectError
        {
            /// <summary>
            /// Each name carries the ConnectionErrorEnum number, so casting it to that type gives
            /// the value the host reads. The names and targets differ: a port that can't be opened
            /// is SystemException, and a disconnect timeout is DisconnectEventMissed.
            /// </summary>
            DEVICE_IN_TIMEOUT = ConnectionErrorEnum.Timeout,
            CANT_CONNECT_TO_COMM_PORT = ConnectionErrorEnum.SystemException,
            CANT_SET_BAUDRATE = ConnectionErrorEnum.SetBaudFailed,
            TIMEOUT_ON_DISCONNECT = ConnectionErrorEnum.DisconnectEventMissed
        }

        /// <summary>
        /// A DIAG.CFG that can't be built from the systems' data is the diagnosis error CreateDIAGFile.
        /// </summary>
        enum DiagnosisErrors
        {
            /// <summary>
            /// Casting InputDataFormat to DiagnosisErrorEnum gives CreateDIAGFile.
            /// </summary>
            InputDataFormat = DiagnosisErrorEnum.CreateDIAGFile
        }

        /// <summary>
        /// Parameters of the TMDE map that the plugin sets itself, as slot indexes of CreateFileTMDE:
        /// each is the parameter's id in the map less 1. Ids 65, 66 and 67 are the diagnosis
        /// interface (enabled, serial number, Bluetooth address), as CFGUtils writes them; the others
        /// follow, on ids no other file uses.
        /// </summary>
        enum ProductCodeInTMDEEnum
        {
            /// <summary>
            /// The slots run without gaps from 64 to 72, so the plugin fills nine consecutive
            /// entries. A member added at 73 would write id 74.
            /// </summary>
            RIFLESSO_SISTEMI = 64,          // id 65
            ID_DEVICE_TMDNANO = 65,         // id 66
            BT_MASTER_ID_TS = 66,           // id 67
            TRIPMASTER_INPUT_SOURCE = 67,   // id 68
            BT_EXT_ACCESSORIES = 68,        // id 69
            BT_EXT_MANDATORY = 69,          // id 70
            MAX_TMDTS = 70,                 // id 71
            TIRE_NUM_TRAILERS = 71,         // id 72
            TELEMATIC_INPUT_SOURCE = 72     // id 73
        }

        /// <summary>
        /// Bluetooth accessory of the TMDE map (BT_EXT_ACCESSORIES).
        /// </summary>
        enum BluetoothDeviceTypeEnum
        {
            /// <summary>
            /// Values 1 to 3 have no name here. Casting such a map value to this type still
            /// succeeds but matches no member, so a switch over it falls to default.
            /// </summary>
            NO_SMARTDEVICE_SELECTED = 0,
            ANT_IDENT_3 = 4,
            TTK_BUTTON = 5
        }

        /// <summary>
        /// The end mark of a configuration file: CFGUtils closes its files with the same "@@@".
        /// </summary>
        enum LogicResourceEnum
        {
            /// <summary>
            /// Only the number matters here, and it must stay equal to the mark CFGUtils uses so
            /// that files from both end alike.
            /// </summary>
            INDIFFERENTE = 0x40
        }

        #endregion
    }
}

// Named by "using" lines of the plugin's files (libraries of the host's development); nothing of
// them is used.
namespace GarreLor.FileManager { }
namespace GarreLor.Download { }
namespace GarreLor.TBUSCMD { }
namespace GarreLor.TMDFTSKit { }
namespace Interfaces { }
