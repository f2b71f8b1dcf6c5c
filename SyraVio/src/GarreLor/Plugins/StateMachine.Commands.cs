/*
 * Wraps each request to the LORRATIX device object held in LORRATIXConnect in a Command_ method of
 * one shape: inputs arrive in an object array, and results go back in a new object array whose
 * slot 0 is always the boxed success flag, followed by any strings, ints or DateTime the device
 * returned. Most of these methods retry up to three times and stop at the first success, and some
 * widen MaxTimeoutWaitRx for the call and then set it to 3000. SyraVio_Initialize configures the
 * connection, subscribes LORRATIXEventHandler and creates three AutoResetEvents. The handler turns
 * library events into fields, signals those events, moves the state machine or forwards
 * notifications to pluginManager, while SyraVio_Deinitialize undoes the setup. The enums supply
 * the action, notification, log and error codes, and the shown code casts NotifyIDEnum and
 * LogTypeEnum to int when passing them to pluginManager.
 */
using System;
using System.Threading;
using GarreLor.Interfaces;
using SyraVio;

namespace GarreLor.Plugins
{
    partial class StateMachine : IDisposable
    {
        #region Enumeration
        /// <summary>
        /// Action codes. Action.ActionID stores them as a plain int, so a cast is needed in both
        /// directions. Values 1 to 18 run in sequence, and UserInputResponse stands apart at 100.
        /// </summary>
        enum ActionIDEnum
        {
            ConnectToDevice = 1,
            GetDeviceInfo = 2,
            GetAccelerometerInfo = 3,
            FactoryDefaultPlusBT = 4,
            StartDeviceTest = 5,
            StopDeviceTest = 6,
            LoadConfiguration = 7,
            SendFilesToDevice = 8,
            ReceiveFilesFromDevice = 9,
            DisconnectFromDevice = 10,
            StartDiagnosis = 11,
            LORRATIXNanoUserConfirmSelection = 12,
            SetDeviceOrientation = 13,
            LoadTemplateConfiguration = 14,
            FactoryDefault = 15,
            TestExternalKits = 16,
            RebootDevice = 17,
            ExternalKitsValidateSNResponse = 18,
            UserInputResponse = 100
        }

        /// <summary>
        /// Declared public, so code outside StateMachine can name it. NoButton is 0, so an
        /// unassigned field or default(DialogResultEnum) reads as NoButton.
        /// </summary>
        public enum DialogResultEnum
        {
            NoButton = 0,
            FirstButton = 1,
            SecondButton = 2,
            ThirdButton = 3,
            AbortedByCode = 4,
            Bypassed = 5
        }

        /// <summary>
        /// None is -1 and no member is 0, so default(ConnectionErrorEnum), the value of an
        /// unassigned field, is an unnamed 0 rather than None. Assign None explicitly when no error
        /// is meant.
        /// </summary>
        enum ConnectionErrorEnum
        {
            None = -1,
            Timeout = 1,
            SystemException = 2,
            SetBaudFailed = 3,
            DisconnectEventMissed = 4
        }

        /// <summary>
        /// Same pattern as ConnectionErrorEnum: None is -1 and 0 is unnamed, so a field must be set
        /// to None to mean no error.
        /// </summary>
        enum DeviceInfoErrorEnum
        {
            None = -1,
            ReadSN = 1,
            ReadVersion = 2,
            ReadAccelerometer = 3,
            SetInvalidAxis = 4,
            FirmwareVersionOutOfDate = 5,
            SerialNumberNotMatch = 6
        }
        
        /// <summary>
        /// Shares member names with DeviceInfoErrorEnum but not their numbers: ReadAccelerometer is
        /// 1 here and 3 there. Compare values as enums, never by casting one type's int into the
        /// other.
        /// </summary>
        enum AccelerometerErrorEnum
        {
            None = -1,
            ReadAccelerometer = 1,
            SetInvalidAxis = 2
        }

        /// <summary>
        /// StateInit is 0, so default(AntennaErrorEnum) equals StateInit, not None. The numbering
        /// skips 2, so casting the int 2 yields an unnamed value.
        /// </summary>
        enum AntennaErrorEnum
        {
            None = -1,
            StateInit = 0,
            StateDontknow = 1,
            StateShort = 3,
            StateOpen = 4,
            PlugEventMissed = 5
        }

        /// <summary>
        /// None is -1 and 0 is unnamed, as in the other error enums.
        /// </summary>
        enum GPRSErrorEnum
        {
            None = -1,
            Timeout = 1,
            RIMEI = 2,
            CCID = 3,
        }

        /// <summary>
        /// None is -1 and 0 is unnamed, so an unassigned field does not read as None.
        /// </summary>
        enum GPSErrorEnum
        {
            None = -1,
            Timeout = 1,
            ProdStart = 2,
            ResetGPSModule = 3,
            ProdExit = 4,
            EnableExtGPSLog = 5,
        }

        /// <summary>
        /// Unlike most of the error enums, 0 is taken here: CreateSistemiList is 0, so an
        /// unassigned field silently reads as that error rather than None. Values then run without
        /// gaps up to SendDIAGFile at 18.
        /// </summary>
        enum DiagnosisErrorEnum
        {
            None = -1,
            CreateSistemiList = 0,
            SendDiagnosisFiles = 1,
            AbortedFromUser = 2,
            GetLORRATIX2FwVersion = 3,
            GetCFGParameter = 4,
            EnableDiagCMD = 5,
            StopDiag = 6, 
            CreateCFG = 7,
            SendCFGFile = 8,
            LoadCFG = 9,
            StartDiag = 10,    
            VerifyConnection = 11,
            ConnectionTimeout = 12,
            GetLORRATIXNanoFwVersion = 13,
            LORRATIXNanoFwVersionOutOfDate = 14,
            CreateMAPFile = 15,
            ReceiveMAPFile = 16,
            CreateDIAGFile = 17,
            SendDIAGFile = 18
        }

        /// <summary>
        /// Several names match DiagnosisErrorEnum with other numbers. For example,
        /// GetLORRATIX2FwVersion is 1 here and 3 there, so the two types must not be mixed through
        /// int.
        /// </summary>
        enum FactoryDefaultErrorEnum
        {
            None = -1,
            GetLORRATIX2FwVersion = 1,
            GetCFGParameter = 2,
            EnableDiagCMD = 3,
            StopDiagDef = 4, 
            ClearFileSystemDef = 5,
            CreateCFGDef = 6,
            SendCFGFileDef = 7,
            LoadCFGDef = 8
        }

        /// <summary>
        /// The overlapping names again carry their own numbers: CreateCFG is 1 here and 7 in
        /// DiagnosisErrorEnum.
        /// </summary>
        enum LoadTemplateConfigErrorEnum
        {
            None = -1,
            CreateCFG = 1,
            SendCFGFile = 2,
            GetLORRATIX2FwVersion = 3,
            GetCFGParameter = 4,
            EnableDiagCMD = 5,
            StopDiag = 6,
            LoadCFGFile = 7,
            GetDateTime = 8
        }

        /// <summary>
        /// Plain sequential codes, not bit flags. Unknown is 0 and is the default. BloccoMotore is
        /// 2 here but 0x08 in KITErrorEnum, so the two kit enums cannot be cast into each other.
        /// </summary>
        enum ExternalKitsEnum    
        {
            Unknown = 0,
            TMF = 1,               // Tachimetro Magnetico Fedele
            BloccoMotore = 2,      // Blocco Motore
            SensoreTemperatura = 3,  // Sensore Temperatura
            Tastierino = 4        // Tastierino EFKeypad
        }

        /// <summary>
        /// None is -1 and Timeout is 1. Nothing is named at 0.
        /// </summary>
        enum RebootErrorEnum
        {
            None = -1,
            Timeout = 1,
        }

        /// <summary>
        /// Each member is a single bit, so several failures combine in one value. For example,
        /// StopDiag | Tastierino is 0x02 | 0x20 = 0x22, and testing with &amp; or HasFlag recovers
        /// each one. None is 0, meaning no bit is set.
        /// </summary>
        [Flags]
        public enum KITErrorEnum
        {
            None                = 0x000000,
            KitNotSupported     = 0x000001,
            StopDiag            = 0x000002,
            TRFID               = 0x000004,    // Tachimetro Magnetico Fedele
            BloccoMotore        = 0x000008,    // Blocco Motore
            SondaTemperatura    = 0x000010,    // Shonda Temperatura
            Tastierino          = 0x000020    // Tastierino EFKeypad
        }


        /// <summary>
        /// Passed to pluginManager.Log as its third argument after a cast to int, as in the event
        /// handler below.
        /// </summary>
        public enum LogTypeEnum
        {
            Critical = 1,
            Warning = 2,
            Information = 3,
            Debug = 4,
            DebugJalvefen = 5
        }

        /// <summary>
        /// Cast to int and passed to pluginManager.Notify after pluginID. In the shown code the
        /// handler sends SendFileToDeviceProgress and AntennaStatusChanged. Values 1 to 91 are
        /// contiguous, and RequestUserInput sits apart at 100.
        /// </summary>
        enum NotifyIDEnum
        {
            TestStarted = 1,
            TestStopped = 2,
            AntennaStatusCloseStarted = 3,
            AntennaStatusChanged = 4,
            AntennaStatusCloseFinishedSuccessfully = 5,
            AntennaStatusCloseFinishedWithErrors = 6,
            TestingUnitGPSStarted = 7,
            TestingUnitGPSStopCountdown = 8,
            TestingUnitGPSRestartCountdown = 9,
            TestUnitGPSFinishedSuccessfully = 10,
            TestUnitGPSFinishedWithErrors = 11,
            TestingUnitGPRSStarted = 12,
            TestUnitGPRSFinishedSuccessfully = 13,
            TestUnitGPRSFinishedWithErrors = 14,
            TestFinishedSuccessfully = 15,
            TestFinishedWithErrors = 16,
            ConnectToDeviceStarted = 17,
            ConnectToDeviceFinishedSuccessfully = 18,
            ConnectToDeviceFinishedWithErrors = 19,
            GetDeviceInfoStarted = 20,
            GetDeviceInfoFinishedSuccessfully = 21,
            GetDeviceInfoFinishedWithErrors = 22,
            GetAccelerometerInfoStarted = 23,
            GetAccelerometerInfoFinishedSuccessfully = 24,
            GetAccelerometerInfoFinishedWithErrors = 25,
            LoadConfigurationStarted = 26,
            LoadConfigurationFinishedSuccessfully = 27,
            LoadConfigurationFinishedWithErrors = 28,
            SendFilesToDeviceStarted = 29,
            SendFileToDeviceStarted = 30,
            SendFileToDeviceProgress = 31,
            SendFileToDeviceFinishedSuccessfully = 32,
            SendFileToDeviceFinishedWithErrors = 33,
            SendFilesToDeviceFinishedSuccessfully = 34,
            SendFilesToDeviceFinishedWithErrors = 35,
            DisconnectFromDeviceStarted = 36,
            DisconnectFromDeviceFinishedSuccessfully = 37,
            DisconnectFromDeviceFinishedWithErrors = 38,
            FactoryDefaultPlusBTStarted = 39,
            FactoryDefaultPlusBTFinishedSuccessfully = 40,
            FactoryDefaultPlusBTFinishedWithErrors = 41,
            ReceiveFilesFromDeviceStarted = 42,
            ReceiveFileFromDeviceStarted = 43,
            ReceiveFileFromDeviceFinishedSuccessfully = 44,
            ReceiveFileFromDeviceFinishedWithErrors = 45,
            ReceiveFilesFromDeviceFinishedSuccessfully = 46,
            ReceiveFilesFromDeviceFinishedWithErrors = 47,
            DiagnosisStarted = 48,
            DiagnosisFinishedSuccessfully = 49,
            DiagnosisFinishedWithErrors = 50,
            LORRATIXNanoUserConfirmStarted = 51,
            LORRATIXNanoUserConfirmConfirmedByUser = 52,
            LORRATIXNanoUserConfirmAbortedByUser = 53,
            ConnectToLORRATIXNanoStarted = 54,
            ConnectToLORRATIXNanoFinishedSuccessfully = 55,
            ConnectToLORRATIXNanoFinishedWithErrors = 56,
            CreateMAPFilesStarted = 57,
            CreateMAPFileStarted = 58,
            CreateMAPFileFinishedSuccessfully = 59,
            CreateMAPFileFinishedWithErrors = 60,
            CreateMAPFileMatchResult = 61,
            CreateMAPFilesFinishedSuccessfully = 62,
            CreateMAPFilesFinishedWithErrors = 63,
            CreateDIAGFileStarted = 64,
            CreateDIAGFileFinishedSuccessfully = 65,
            CreateDIAGFileFinishedWithErrors = 66,
            LoadTemplateConfigurationStarted = 67,
            LoadTemplateConfigurationFinishedSuccessfully = 68,
            LoadTemplateConfigurationFinishedWithErrors = 69,
            SetDeviceOrientationStarted = 70,
            SetDeviceOrientationFinishedSuccessfully = 71,
            SetDeviceOrientationFinishedWithErrors = 72,
            FactoryDefaultStarted = 73,
            FactoryDefaultFinishedSuccessfully = 74,
            FactoryDefaultFinishedWithErrors = 75,
            TestExternalKitsStarted = 76,
            TestExternalKitsValidateSNRequest = 77,
            TestExternalKitTRFIDStarted = 78,
            TestExternalKitTRFIDFinishedSuccessfully = 79,
            TestExternalKitTRFIDFinishedWithErrors = 80,
            TestExternalKitTTKStarted = 81,
            TestExternalKitTTKFinishedSuccessfully = 82,
            TestExternalKitTTKFinishedWithErrors = 83,
            TestExternalKitTMDTSStarted = 84,
            TestExternalKitTMDTSFinishedSuccessfully = 85,
            TestExternalKitTMDTSFinishedWithErrors = 86,
            TestExternalKitsFinishedSuccessfully = 87,
            TestExternalKitsFinishedWithErrors = 88,
            RebootDeviceStarted = 89,
            RebootDeviceFinishedSuccessfully = 90,
            RebootDeviceFinishedWithErrors = 91,
            RequestUserInput = 100
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Holds an action code and its input and output parameter arrays.
        /// </summary>
        class Action
        {
            public int ActionID;
            public Object[] InputParameters;
            public Object[] OutputParameters;

            /// <summary>
            /// Clone makes a shallow copy. Later writes to the caller's array slots do not reach
            /// this Action, but reference-type elements are still shared. A null input leaves
            /// InputParameters null, and OutputParameters stays null until something assigns it.
            /// </summary>
            public Action(int actionID, Object[] inputParameters)
            {
                this.ActionID = actionID;
                if (inputParameters != null)
                    this.InputParameters = (object[])inputParameters.Clone();
            }
        }

        #endregion

        //comandi da richamare in caso di retry

        #region Commands
        //SetCommand
        private void Command_SETVEAX(Object[] inputParameters, out Object[] outputParameters)
        {
            // Sends SETVEAX with three ints read from inputParameters[0], [1] and [2]. Each slot
            // must hold a boxed int, because unboxing a null or a boxed long throws. The casts run
            // on every attempt.
            outputParameters = new Object[1];
            Boolean result = false;
            // Counts failed attempts. The loop exits on the first true result, or after failures
            // at counts 0, 1 and 2 take it to 3. This gives at most three sends, the pattern every
            // retrying command below repeats.
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_SETVEAX(
                                    (int)inputParameters[0],
                                    (int)inputParameters[1],
                                    (int)inputParameters[2]
                                    );
                if (result)
                {
                    break;
                }
                else
                    currentTentative++;                                    
            } while (currentTentative < 3);

            // Written after the loop, so it holds the result of the last attempt made: true if any
            // attempt succeeded, false after three failures.
            outputParameters[0] = result;
        }
        //QueryCommand
        private void Command_RIMEI(Object[] inputParameters, out Object[] outputParameters)
        {
            // Slot 0 gets the success flag and slot 1 the string reply. inputParameters is never
            // read here, so it may be null.
            outputParameters = new Object[2];
            Boolean result = false;
            string outputResult = "";
            int currentTentative = 0;
            do
            {
                // Cleared before each attempt so that text left by a failed try does not carry
                // into the next. After three failures, slot 1 holds whatever the third attempt
                // left.
                outputResult = "";
                result = LORRATIXConnect.LORRATIX.SendCommand_RIMEI(ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult;
        }
        //QueryCommand
        private void Command_CCID(Object[] inputParameters, out Object[] outputParameters)
        {
            // Same three-attempt shape as Command_RIMEI, with the string reply in slot 1 reset
            // before each try.
            outputParameters = new Object[2];
            Boolean result = false;
            string outputResult = "";
            int currentTentative = 0;
            do
            {                
                outputResult = "";
                result = LORRATIXConnect.LORRATIX.SendCommand_CCID(ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;
            } while (currentTentative < 3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult;
        }
        //QueryCommand
        private void Command_CSQ(Object[] inputParameters, out Object[] outputParameters)
        {
            // Sent once, with no retry loop. On failure, slot 1 carries whatever the call left in
            // outputResult, which is 0 if it was never written.
            outputParameters = new Object[2];
            int outputResult = 0;

            bool result = LORRATIXConnect.LORRATIX.SendCommand_CSQ(ref outputResult);

            outputParameters[0] = result;
            outputParameters[1] = outputResult;
        }
        //QueryCommand
        private void Command_STATUS(Object[] inputParameters, out Object[] outputParameters)
        {
            // Single attempt with three slots: the flag, the int reply and the string reply, in
            // that order.
            outputParameters = new Object[3];
            int outputResult1 = 0;
            string outputResult2 = "";

            Boolean result = LORRATIXConnect.LORRATIX.SendCommand_STATUS(ref outputResult1, ref outputResult2);

            outputParameters[0] = result;
            outputParameters[1] = outputResult1;
            outputParameters[2] = outputResult2;
        }
        //QueryCommand
        private void Command_VER(Object[] inputParameters, out Object[] outputParameters)
        {
            // Both string replies are reset before every attempt, then copied to slots 1 and 2
            // after the loop.
            outputParameters = new Object[3];
            Boolean result = false;
            string outputResult1 = "";
            string outputResult2 = "";
            int currentTentative = 0;
            do
            {
                outputResult1 = "";
                outputResult2 = "";
                result = LORRATIXConnect.LORRATIX.SendCommand_VER(ref outputResult1, ref outputResult2);
                if (result)
                    break;
                else
                    currentTentative++;
            } while (currentTentative < 3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult1;
            outputParameters[2] = outputResult2;
        }
        //QueryCommand
        private void Command_ACCELRD(Object[] inputParameters, out Object[] outputParameters)
        {
            // Single attempt returning four slots: the flag, then the three strings in the order
            // the call fills them.
            outputParameters = new Object[4];
            string outputResult1 = "";
            string outputResult2 = "";
            string outputResult3 = "";

            Boolean result = LORRATIXConnect.LORRATIX.SendCommand_ACCELRD(ref outputResult1, ref outputResult2, ref outputResult3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult1;
            outputParameters[2] = outputResult2;
            outputParameters[3] = outputResult3;
        }

        //ActionCommand
        private void Command_EXT_GPSON(Object[] inputParameters, out Object[] outputParameters)
        {
            // Reads no inputs, so inputParameters may be null. Retries up to three times.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_EXT_GPSON();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_EXT_GPSOFF(Object[] inputParameters, out Object[] outputParameters)
        {
            // Same no-input, three-attempt pattern as Command_EXT_GPSON.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_EXT_GPSOFF();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //SetCommand
        private void Command_EXT_LOGON(Object[] inputParameters, out Object[] outputParameters)
        {
            // No inputs are read. The result of the last attempt goes to slot 0.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_EXT_LOGON();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //SetCommand
        private void Command_EXT_LOGOFF(Object[] inputParameters, out Object[] outputParameters)
        {
            // Mirrors Command_EXT_LOGON with the opposite command.
            outputParameters = new Object[1];
            Boolean result = false;

            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_EXT_LOGOFF();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }

        //ActionCommand
        private void Command_STARTDIAG(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            string outputResult = "-3";
            Boolean result = false;
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_STARTDIAG;

            int currentTentative = 0;
            do
            {
                // The reply string is reset per attempt, but only the success flag is copied into
                // outputParameters.
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_STARTDIAG(ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;

        }
        //ActionCommand
        private void Command_STOPDIAG(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            string outputResult = "-3";
            Boolean result = false;
            // Same timeout handling as Command_STARTDIAG, using TIMEOUT_STOPDIAG for the attempts
            // and 3000 afterwards.
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_STOPDIAG;
            int currentTentative = 0;
            do
            {
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_STOPDIAG(ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_FFSCLR(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            Boolean result = false;
            // Uses TIMEOUT_FFSCLR for the attempts. Only the success flag is returned.
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_FFSCLR;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_FFSCLR();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;
        }
        //QueryCommand
        private void Command_BTHACTIVE(Object[] inputParameters, out Object[] outputParameters)
        {
            // Returns the flag and an int reply. The reply is reset to 0 before each attempt, so a
            // failed run ends with what the last try wrote.
            outputParameters = new Object[2];
            Boolean result = false;
            int outputResult = 0;
            int currentTentative = 0;
            do
            {
                outputResult = 0;
                result = LORRATIXConnect.LORRATIX.SendCommand_BTHACTIVE(ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult;
        }
        //ActionCommand
        private void Command_LOADCFG(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            Boolean result = false;
            // Uses TIMEOUT_LOADCFG during the attempts and 3000 after them.
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_LOADCFG;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_LOADCFG();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_DEL(string fileName, out Object[] outputParameters)
        {
            // Takes the file name directly instead of an object array, so it does not fit the
            // (Object[], out Object[]) shape of the other commands. Only the flag is returned.
            outputParameters = new Object[1];
            string outputResult = "-3";
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_DEL(fileName, ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_CFGDEF(Object[] inputParameters, out Object[] outputParameters)
        {
            // Keeps whatever receive timeout is currently set, since it does not change
            // MaxTimeoutWaitRx.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_CFGDEF();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }

        //ActionCommand
        private void Command_REBOOT(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            Boolean result = false;
            // Uses TIMEOUT_REBOOT during the attempts and 3000 after them.
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_REBOOT;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_REBOOT();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_GPSRST(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            Boolean result = false;
            string resetType = "";
            string restartMode = "";
            string outputResult = "-3";

            int currentTentative = 0;
            do
            {
                // Both inputs are cast to string on every attempt. A non-string slot throws
                // InvalidCastException, while a null slot passes through as null. inputParameters
                // needs at least two slots.
                resetType = (string)inputParameters[0];
                restartMode = (string)inputParameters[1];
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_GPSRST(resetType, restartMode, ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_PROD_EXIT(Object[] inputParameters, out Object[] outputParameters)
        {
            // No inputs are read. Up to three attempts.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_PROD_EXIT();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_PROD_START(Object[] inputParameters, out Object[] outputParameters)
        {
            // Same shape as Command_PROD_EXIT.
            outputParameters = new Object[1];
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                result = LORRATIXConnect.LORRATIX.SendCommand_PROD_START();
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
        }
        //ActionCommand
        private void Command_DIAGTEST(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[1];
            string outputResult = "-3";
            Boolean result = false;
            // Unboxed once, before the timeout changes. A missing or non-bool slot throws here
            // while MaxTimeoutWaitRx is still untouched.
            Boolean enableDiag = (Boolean)inputParameters[0];
            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_DIAGTEST;
            int currentTentative = 0;
            do
            {
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_DIAGTEST(enableDiag, ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
            outputParameters[0] = result;
        }

        //QueryCommand
        private void Command_GETCFG(Object[] inputParameters, out Object[] outputParameters)
        {
            // Passes the int in inputParameters[0] on every attempt. The string reply, reset
            // before each try, goes to slot 1.
            outputParameters = new Object[2];
            Boolean result = false;
            string outputResult = "";
            int currentTentative = 0;
            do
            {                
                outputResult = "";
                result = LORRATIXConnect.LORRATIX.SendCommand_GETCFG((int)inputParameters[0], ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            outputParameters[0] = result;
            outputParameters[1] = outputResult;
        }
        //QueryCommand
        private void Command_GETDATETIME(Object[] inputParameters, out Object[] outputParameters)
        {
            outputParameters = new Object[2];
            string outputResult = "-3";
            // outputDT starts at a fixed initial DateTime and is not reset between attempts. Slot
            // 1 gets its value after the loop, so it should be read only when slot 0 is true.
            DateTime outputDT = new DateTime(2001, 1, 1, 12, 0, 0);
            Boolean result = false;
            int currentTentative = 0;
            do
            {
                outputResult = "-3";
                result = LORRATIXConnect.LORRATIX.SendCommand_DATETIME(ref outputDT, ref outputResult);
                if (result)
                    break;
                else
                    currentTentative++;

            } while (currentTentative < 3);

            // Slot 1 is the DateTime, not the outputResult string.
            outputParameters[0] = result;
            outputParameters[1] = outputDT;
        }
        #endregion

        #region SyraVio Event Handling

        /// <summary>
        /// Sets the log path, external-log flag, port, baud rate and line-receiver flag on
        /// LORRATIXConnect.LORRATIX. It then subscribes LORRATIXEventHandler to NewLORRATIXFix and
        /// creates the three events that handler signals.
        /// </summary>
        private void SyraVio_Initialize(String pathLog, Boolean extLog, string port, int baudRate, bool enableLineReceiver)
        {
            // Ottenimento riferimento alla classe di astrazione LORRATIX
            LORRATIXConnect = LORRATIXConnection.GetInstance(null);

            // Configurazione dei parametri di comunicazione su ottenimento riferimento alla libreria
            LORRATIXConnect.LORRATIX.PathLOG = pathLog;
            LORRATIXConnect.LORRATIX.ExtLog = extLog;
            LORRATIXConnect.LORRATIX.PortName = port; 
            LORRATIXConnect.LORRATIX.BaudRate = baudRate;
            LORRATIXConnect.LORRATIX.EnableLineReceiver = enableLineReceiver;

            // Registrazione degli eventi di SyraVio
            LORRATIXConnect.LORRATIX.NewLORRATIXFix += new LORRATIXComand.NewLORRATIXFixHandler(LORRATIXEventHandler);

            // Each event starts unsignaled. An AutoResetEvent releases one waiting thread per Set
            // and then resets itself, so repeated Sets with no waiter collapse into a single
            // pending signal.
            antennaStatusEvent = new AutoResetEvent(false);
            Fix3DEvent = new AutoResetEvent(false);
            disconnectEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Removing with a newly built delegate works because delegates compare equal when they
        /// wrap the same method on the same target.
        /// </summary>
        private void SyraVio_Deinitialize()
        {
            // De-Registrazione degli eventi di SyraVio
            LORRATIXConnect.LORRATIX.NewLORRATIXFix -= new LORRATIXComand.NewLORRATIXFixHandler(LORRATIXEventHandler);

            LORRATIXConnect.LORRATIX.disconnect();

            // Unsubscribing ran first, so new NewLORRATIXFix raises no longer reach the handler,
            // whose Set calls would fail on these nulled fields.
            antennaStatusEvent = null;
            Fix3DEvent = null;
            disconnectEvent = null;
        }

        /// <summary>
        /// Dispatches on e.TypeOfEvent. GPS sentence types copy readings from
        /// LORRATIXConnect.LORRATIX into fields, and GSA may signal Fix3DEvent. CONNECT and GPTXT
        /// signal their events and may change state or notify, and PROGRESS forwards transfer
        /// progress. LOG and any type without a case do nothing.
        /// </summary>
        public void LORRATIXEventHandler(object sender, LORRATIXComand.LORRATIXEventArgs e)
        {
            object[] outputParameter = null;
            // Allocated on every call with two slots. Only the PROGRESS case fills and sends it.
            object[] inputParameter = new object[2];
            string connect;
            string[] tokens;
            FixQualityEnum fq;
            GSAFixModeEnum gfm;

            // Processa gli eventi LORRATIX

            switch (e.TypeOfEvent)
            {
                case LORRATIXEventType.CONNECT:
                    // Only the exact text "true" logs Connected, and any other sentence logs
                    // Disconnected. Only exact "false" signals disconnectEvent, so an unexpected
                    // string logs a disconnect without waking a waiter.
                    connect = (e.Sentence == "true") ? "Connected" : "Disconnected";
                    pluginManager.Log(Common.GetCurrentMethodName(), "LORRATIX " + connect + " Baud:" + LORRATIXConnect.LORRATIX.BaudRate.ToString() , (int)LogTypeEnum.Debug);
                    if (e.Sentence == "false")
                    {
                        disconnectEvent.Set();
                        // The state moves to DisconnectFromDeviceOK only while a disconnect is
                        // being awaited. In any other state the drop is logged and signalled, but
                        // currentStatus is left unchanged.
                        if (currentStatus == StateMachineStatusEnum.DisconnectFromDeviceWaitForResponse)
                            SetNewState(StateMachineStatusEnum.DisconnectFromDeviceOK);
                            
                    }
                    break;
                case LORRATIXEventType.PROGRESS:
                    // Expects two integers joined by '/': "12/40" splits into "12" and "40" and is
                    // sent as 12 and 40. RemoveEmptyEntries makes "12//40" give the same result.
                    // Fewer than two pieces throws IndexOutOfRangeException, a non-numeric piece
                    // throws FormatException, and pieces past the second are ignored.
                    tokens = (e.Sentence).Split(new char[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
                    inputParameter[0] = Convert.ToInt32(tokens[0]);
                    inputParameter[1] = Convert.ToInt32(tokens[1]);

                    // The output array returned by Notify is not used.
                    pluginManager.Notify(pluginID, (int)NotifyIDEnum.SendFileToDeviceProgress, inputParameter, out outputParameter);
                    break;
                
                case LORRATIXEventType.GPGGA:
                    // GGA copies position, tracked satellite count and altitude unconditionally,
                    // then updates bFixQuality.
                    Position = LORRATIXConnect.LORRATIX.GGAPosition;
                    noOfSatellitesTracked = LORRATIXConnect.LORRATIX.GGANoOfSatellites;
                    AltitudePosition = LORRATIXConnect.LORRATIX.GGAAltitude;

                    fq = LORRATIXConnect.LORRATIX.GGAFixQuality;
                    // Any quality other than Invalid counts as a fix; the GSA case reads this
                    // flag when deciding whether a 3D fix is real.
                    if (fq != FixQualityEnum.Invalid)
                        this.bFixQuality = true;
                    else
                        this.bFixQuality = false;
                    break;

                case LORRATIXEventType.GPGSA:

                    // DOP values are copied on every GSA sentence, whether or not a fix exists.
                    this.PDOP = LORRATIXConnect.LORRATIX.GSAPDOP;
                    this.HDOP = LORRATIXConnect.LORRATIX.GSAHDOP;
                    this.VDOP = LORRATIXConnect.LORRATIX.GSAVDOP;

                    gfm = LORRATIXConnect.LORRATIX.GSAFixMode;
                    // Fix3DEvent is set only when GSA reports 3D mode and the most recent GGA
                    // marked a valid fix. Before any GGA has been handled, bFixQuality keeps its
                    // field value.
                    if (gfm == GSAFixModeEnum._3D)
                        if (this.bFixQuality)
                            Fix3DEvent.Set();
                    break;

                case LORRATIXEventType.GPGSV:
                    // Stores the satellites-in-view reading from the latest GSV sentence.
                    this.satsInView = LORRATIXConnect.LORRATIX.SatellitesInView;
                    break;

                case LORRATIXEventType.GPRMC:
                    // Stores the UTC time of fix from the latest RMC sentence.
                    this.timeUTC = LORRATIXConnect.LORRATIX.RMCTimeOfFix;
                    break;

                case LORRATIXEventType.GPTXT:
                    // antennaStatusEvent is signalled for every GPTXT in any state. The
                    // AntennaStatusChanged notification goes out only in the three antenna
                    // plug/unplug wait states below.
                    antennaStatus = LORRATIXConnect.LORRATIX.TXTAntennaStatus;
                    pluginManager.Log(Common.GetCurrentMethodName(), antennaStatus.ToString(), (int)LogTypeEnum.Debug);
                    antennaStatusEvent.Set();

                    if ((this.currentStatus == StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInputWaitForResponse) ||
                        (this.currentStatus == StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInputWaitForResponse)||
                        (this.currentStatus == StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInputWaitForResponse))
                    {
                        // The status is cast to int and sent as the single notification parameter.
                        pluginManager.Notify(pluginID, (int)NotifyIDEnum.AntennaStatusChanged, new object [] {(int)antennaStatus }, out outputParameter);
                    }
                    break;
                // LOG events are accepted and ignored.
                case LORRATIXEventType.LOG:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Hands all teardown to Deinitialize.
        /// </summary>
        public void Dispose()
        {
            Deinitialize();
        }
    }
}
