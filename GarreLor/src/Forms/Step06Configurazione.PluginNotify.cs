/*
 * Receives notifications from the LORRATIX2CommManager plugin and turns each one into a view state
 * of this configuration step. Many notifications first pass through a result method, which copies
 * the positional values in Notify.InputParameters into the shared WindowsManager.ProcedureResult
 * object. The result method always runs before SetViewState, so anything that reads
 * ProcedureResult while handling the new state sees the values from this notification. Each result
 * method reads a parameter only when the array is long enough, so a short payload leaves the
 * earlier values in ProcedureResult unchanged. Notify IDs with no case are logged as Critical and
 * cause no state change.
 */
using System;
using GarreLor.Classes;
using static GarreLor.Classes.Common;
using static GarreLor.Classes.PluginManager;

namespace GarreLor.Forms {
    public partial class Step06Configurazione : ChildTemplate {

        /// <summary>
        /// Notifiche dal PluginManager di LORRATIX2CommManager.
        /// </summary>
        /// <param name="Notify">Notifica.</param>
        private void Plugin_LORRATIX2CommManager_Notify(Notify Notify) {

            // NotifyID is cast to NotifyIDEnum and matched against the cases below. A numeric
            // value that no case lists, including one that is not defined in the enum, ends in the
            // default branch. Most pairs follow one pattern: a Started notification sets only a
            // view state, and the matching FinishedSuccessfully or FinishedWithErrors notification
            // first stores its result and then sets the view state.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                // The connect success and connect error notifications go to the same result
                // method. On success that method stores nothing, so only the error case changes
                // ProcedureResult.ConnectionToLORRATIX2.
                case NotifyIDEnum.ConnectToDeviceFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_ConnectToLORRATIX2Result(Notify);
                    SetViewState(ViewStateEnum.ConnectToLORRATIX2Success);
                    break;

                case NotifyIDEnum.ConnectToDeviceFinishedWithErrors:
                    Plugin_LORRATIX2CommManager_ConnectToLORRATIX2Result(Notify);
                    SetViewState(ViewStateEnum.ConnectToLORRATIX2Error);
                    break;

                // The disconnect results only switch the view state. No payload is read here, so
                // any error values carried by these notifications are not copied into
                // ProcedureResult.
                case NotifyIDEnum.DisconnectFromDeviceFinishedSuccessfully:
                    SetViewState(ViewStateEnum.DisconnectFromLORRATIX2Success);
                    break;

                case NotifyIDEnum.DisconnectFromDeviceFinishedWithErrors:
                    SetViewState(ViewStateEnum.DisconnectFromLORRATIX2Error);
                    break;

                // The result method stores the serial number, firmware version, OS name and
                // orientation on success, or the error enum on failure, before the view state
                // changes.
                case NotifyIDEnum.GetDeviceInfoFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_GetDeviceInfoResult(Notify);
                    SetViewState(ViewStateEnum.GetLORRATIX2DeviceInfoSuccess);
                    break;

                case NotifyIDEnum.GetDeviceInfoFinishedWithErrors:
                    Plugin_LORRATIX2CommManager_GetDeviceInfoResult(Notify);
                    SetViewState(ViewStateEnum.GetLORRATIX2DeviceInfoError);
                    break;

                // The accelerometer result method is called on both outcomes. Success leads to
                // InstallAngleCheckNewData rather than a Success state, and an error leads to
                // InstallAngleCheckError.
                case NotifyIDEnum.GetAccelerometerInfoFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_GetAccelerometerResult(Notify);
                    SetViewState(ViewStateEnum.InstallAngleCheckNewData);
                    break;

                case NotifyIDEnum.GetAccelerometerInfoFinishedWithErrors:
                    Plugin_LORRATIX2CommManager_GetAccelerometerResult(Notify);
                    SetViewState(ViewStateEnum.InstallAngleCheckError);
                    break;

                // Sending the orientation only changes the view state. No values are copied from
                // the notification.
                case NotifyIDEnum.SetDeviceOrientationFinishedSuccessfully:
                    SetViewState(ViewStateEnum.InstallAngleSendConfToLORRATIX2Success);
                    break;

                case NotifyIDEnum.SetDeviceOrientationFinishedWithErrors:
                    SetViewState(ViewStateEnum.InstallAngleSendConfToLORRATIX2Error);
                    break;

               // FactoryDefaultStarted only sets the view state and does not call the
               // factory-default result method, even though that method has a case for it.
               case NotifyIDEnum.FactoryDefaultStarted:
                   SetViewState(ViewStateEnum.SetLORRATIX2ToFactoryDefaultStarted);
                   break;

               case NotifyIDEnum.FactoryDefaultFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_FactoryDefaultResult(Notify);
                    SetViewState(ViewStateEnum.SetLORRATIX2ToFactoryDefaultSuccess);
                    break;

               case NotifyIDEnum.FactoryDefaultFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_FactoryDefaultResult(Notify);
                   SetViewState(ViewStateEnum.SetLORRATIX2ToFactoryDefaultError);
                   break;

               // Diagnosis has three outcomes: started, finished successfully, and finished with
               // errors. The error outcome is split in two further down.
               case NotifyIDEnum.DiagnosisStarted:
                   SetViewState(ViewStateEnum.DiagnosisProcessStarted);
                   break;

               case NotifyIDEnum.DiagnosisFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetDiagnosisResult(Notify);
                   SetViewState(ViewStateEnum.DiagnosisProcessSuccess);
                   break;

               // The result method runs before the check, so the comparison with AbortedFromUser
               // reads ProcedureResult.Diagnosis.Error after that method has run. If the value is
               // AbortedFromUser the view shows the user-abort state; any other value shows the
               // generic diagnosis error.
               case NotifyIDEnum.DiagnosisFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetDiagnosisResult(Notify);
                   if (WindowsManager.ProcedureResult.Diagnosis.Error == ProcedureResultHelper.DiagnosisErrorEnum.AbortedFromUser)
                        SetViewState(ViewStateEnum.DiagnosisProcessAbortedByUser);
                   else 
                        SetViewState(ViewStateEnum.DiagnosisProcessError);
                   break;

               // The three user-confirmation notifications for the Nano device map straight to the
               // warning states. None of them reads a payload.
               case NotifyIDEnum.LORRATIXNanoUserConfirmStarted:
                   SetViewState(ViewStateEnum.WarningTMDnanoPoweredOn);
                   break;

               case NotifyIDEnum.LORRATIXNanoUserConfirmConfirmedByUser:
                   SetViewState(ViewStateEnum.WarningTMDnanoPoweredOnConfirmed);
                   break;

               case NotifyIDEnum.LORRATIXNanoUserConfirmAbortedByUser:
                   SetViewState(ViewStateEnum.WarningTMDnanoPoweredOnAborted);
                   break;

              // Unlike most Started notifications, ConnectToLORRATIXNanoStarted also passes
              // through its result method, as do its success and error outcomes.
              case NotifyIDEnum.ConnectToLORRATIXNanoStarted:
                  Plugin_LORRATIX2CommManager_ConnectTMDnanoResult(Notify);
                   SetViewState(ViewStateEnum.ConnectToLORRATIXNano);
                   break;

               case NotifyIDEnum.ConnectToLORRATIXNanoFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_ConnectTMDnanoResult(Notify);
                   SetViewState(ViewStateEnum.ConnectToLORRATIXNanoSuccess);
                   break;

               case NotifyIDEnum.ConnectToLORRATIXNanoFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_ConnectTMDnanoResult(Notify);
                   SetViewState(ViewStateEnum.ConnectToLORRATIXNanoError);
                   break;

               // The plural MAP "Files" notifications bracket the whole batch and only set a view
               // state. The singular per-file notifications, including MatchResult, go through the
               // result method first.
               case NotifyIDEnum.CreateMAPFilesStarted:
                   SetViewState(ViewStateEnum.CreateMAPFilesStarted);
                   break;

               case NotifyIDEnum.CreateMAPFileStarted:
                   Plugin_LORRATIX2CommManager_CreateMAPFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateMAPFileStarted);
                   break;

               case NotifyIDEnum.CreateMAPFileFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_CreateMAPFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateMAPFileSuccess);
                   break;

               case NotifyIDEnum.CreateMAPFileFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_CreateMAPFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateMAPFileError);
                   break;

               case NotifyIDEnum.CreateMAPFileMatchResult:
                   Plugin_LORRATIX2CommManager_CreateMAPFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateMAPFileMatchResult);
                   break;

               case NotifyIDEnum.CreateMAPFilesFinishedSuccessfully:
                   SetViewState(ViewStateEnum.CreateMAPFilesSuccess);
                   break;

               case NotifyIDEnum.CreateMAPFilesFinishedWithErrors:
                   SetViewState(ViewStateEnum.CreateMAPFilesError);
                   break;

               // DIAG file creation sends all three notifications, Started included, through the
               // result method before the view state changes.
               case NotifyIDEnum.CreateDIAGFileStarted:
                   Plugin_LORRATIX2CommManager_CreateDIAGFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateDIAGFileStarted);
                   break;

               case NotifyIDEnum.CreateDIAGFileFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_CreateDIAGFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateDIAGFileSuccess);
                   break;

               case NotifyIDEnum.CreateDIAGFileFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_CreateDIAGFileResult(Notify);
                   SetViewState(ViewStateEnum.CreateDIAGFileError);
                   break;

               // TestStopped maps to ComponentsTestAbortedByUser. The test outcomes set only view
               // states and copy no values.
               case NotifyIDEnum.TestStopped:
                   SetViewState(ViewStateEnum.ComponentsTestAbortedByUser);
                   break;

                case NotifyIDEnum.TestFinishedSuccessfully:
                   SetViewState(ViewStateEnum.ComponentsTestSuccess);
                   break;

                case NotifyIDEnum.TestFinishedWithErrors:
                   SetViewState(ViewStateEnum.ComponentsTestError);
                   break;

               // This begins the GPS antenna check. Only the two outcome notifications carry a
               // result into ProcedureResult.GPSAntenna.
               case NotifyIDEnum.AntennaStatusCloseStarted:
                   SetViewState(ViewStateEnum.GPSAntennaTestStarted);
                   break;

               // AntennaStatusChanged only calls MessageBox.Abort() and leaves the current view
               // state as it is.
               case NotifyIDEnum.AntennaStatusChanged:
                   MessageBox.Abort();
                   break;

               case NotifyIDEnum.AntennaStatusCloseFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetGPSAntennaResult(Notify);
                   SetViewState(ViewStateEnum.GPSAntennaTestSuccess);
                   break;

               case NotifyIDEnum.AntennaStatusCloseFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetGPSAntennaResult(Notify);
                   SetViewState(ViewStateEnum.GPSAntennaTestError);
                   break;

               // The countdown stop and restart notifications for the GPS module test each move to
               // their own view state. Only the final outcomes store the GPS result.
               case NotifyIDEnum.TestingUnitGPSStarted:
                   SetViewState(ViewStateEnum.GPSModuleTestStarted);
                   break;

               case NotifyIDEnum.TestingUnitGPSStopCountdown:
                   SetViewState(ViewStateEnum.GPSModuleTestStopped);
                   break;

               case NotifyIDEnum.TestingUnitGPSRestartCountdown:
                   SetViewState(ViewStateEnum.GPSModuleTestRestarted);
                   break;

               case NotifyIDEnum.TestUnitGPSFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetGPSModuleResult(Notify);
                   SetViewState(ViewStateEnum.GPSModuleTestSuccess);
                  break;

               case NotifyIDEnum.TestUnitGPSFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetGPSModuleResult(Notify);
                   SetViewState(ViewStateEnum.GPSModuleTestError);
                  break;

               // GPRS module test: the result method stores signal, IMEI, CCID and status on
               // success. On errors it stores the error, status and signal, in a different
               // parameter order.
               case NotifyIDEnum.TestingUnitGPRSStarted:
                   SetViewState(ViewStateEnum.GPRSModuleTestStarted);
                   break;

               case NotifyIDEnum.TestUnitGPRSFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetGPRSModuleResult(Notify);
                   SetViewState(ViewStateEnum.GPRSModuleTestSuccess);
                   break;

               case NotifyIDEnum.TestUnitGPRSFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetGPRSModuleResult(Notify);
                   SetViewState(ViewStateEnum.GPRSModuleTestError);
                   break;

               // For external kits the batch Started notification sets a view state. The per-kit
               // notifications (TRFID, TTK, TMDTS) follow further down, each with its own result
               // method.
               case NotifyIDEnum.TestExternalKitsStarted:
                   SetViewState(ViewStateEnum.ExternalKitsTestStarted);
                   break;

               // A serial-number validation request is handed to its handler and no view state is
               // set here.
               case NotifyIDEnum.TestExternalKitsValidateSNRequest:
                   Plugin_LORRATIX2CommManager_GetExtKitValidateSNRequest(Notify);
                   break;
                    
               case NotifyIDEnum.TestExternalKitsFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetExtKitsResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestSuccess);
                   break;

               case NotifyIDEnum.TestExternalKitsFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetExtKitsResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestError);
                  break;

               // TRFID kit test: Started only sets the view state. Both outcomes store the kit
               // result first.
               case NotifyIDEnum.TestExternalKitTRFIDStarted:
                   SetViewState(ViewStateEnum.ExternalKitsTestTRFIDStarted);
                   break;

               case NotifyIDEnum.TestExternalKitTRFIDFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetExtKitTRFIDResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTRFIDSuccess);
                   break;

               case NotifyIDEnum.TestExternalKitTRFIDFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetExtKitTRFIDResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTRFIDError);
                  break;

               // TTK kit test, handled with the same Started and outcome pattern as TRFID.
               case NotifyIDEnum.TestExternalKitTTKStarted:
                   SetViewState(ViewStateEnum.ExternalKitsTestTTKStarted);
                   break;

               case NotifyIDEnum.TestExternalKitTTKFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetExtKitTTKResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTTKSuccess);
                   break;

               case NotifyIDEnum.TestExternalKitTTKFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetExtKitTTKResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTTKError);
                  break;

               // TMDTS kit test, handled with the same pattern as the other kits.
               case NotifyIDEnum.TestExternalKitTMDTSStarted:
                   SetViewState(ViewStateEnum.ExternalKitsTestTMDTSStarted);
                   break;

               case NotifyIDEnum.TestExternalKitTMDTSFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_GetExtKitTMDTSResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTMDTSSuccess);
                   break;

               case NotifyIDEnum.TestExternalKitTMDTSFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_GetExtKitTMDTSResult(Notify);
                   SetViewState(ViewStateEnum.ExternalKitsTestTMDTSError);
                  break;

               // LoadTemplateConfigurationStarted calls the result method but sets no view state.
               // The view changes only on the two outcomes.
               case NotifyIDEnum.LoadTemplateConfigurationStarted:
                   Plugin_LORRATIX2CommManager_LoadTemplateConfigurationResult(Notify);
                   break;

               case NotifyIDEnum.LoadTemplateConfigurationFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_LoadTemplateConfigurationResult(Notify);
                   SetViewState(ViewStateEnum.LoadTemplateConfigurationSuccess);
                   break;

               case NotifyIDEnum.LoadTemplateConfigurationFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_LoadTemplateConfigurationResult(Notify);
                   SetViewState(ViewStateEnum.LoadTemplateConfigurationError);
                   break;

               // Reboot: Started only sets the view state. Both outcomes store the reboot result
               // first.
               case NotifyIDEnum.RebootDeviceStarted:
                   SetViewState(ViewStateEnum.RebootLORRATIX2Started);
                   break;

               case NotifyIDEnum.RebootDeviceFinishedSuccessfully:
                   Plugin_LORRATIX2CommManager_RebootLORRATIX2Result(Notify);
                   SetViewState(ViewStateEnum.RebootLORRATIX2Success);
                   break;

               case NotifyIDEnum.RebootDeviceFinishedWithErrors:
                   Plugin_LORRATIX2CommManager_RebootLORRATIX2Result(Notify);
                   SetViewState(ViewStateEnum.RebootLORRATIX2Error);
                   break;

              // Sending files has two levels. The plural notifications bracket the whole transfer,
              // and the singular ones, progress included, report each file through the result
              // method.
              case NotifyIDEnum.SendFilesToDeviceStarted:
                  SetViewState(ViewStateEnum.SendFilesToDeviceStarted);
                  break;

               case NotifyIDEnum.SendFileToDeviceStarted:
                    Plugin_LORRATIX2CommManager_SendFileToDeviceResult(Notify);
                 SetViewState(ViewStateEnum.SendFileToDeviceStarted);
                   break;

              // Every progress notification stores its payload and sets the same
              // SendFileToDeviceProgress state again, so the view state is re-entered once per
              // progress report.
              case NotifyIDEnum.SendFileToDeviceProgress:
                    Plugin_LORRATIX2CommManager_SendFileToDeviceResult(Notify);
                 SetViewState(ViewStateEnum.SendFileToDeviceProgress);
                   break;

               case NotifyIDEnum.SendFileToDeviceFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_SendFileToDeviceResult(Notify);
                   SetViewState(ViewStateEnum.SendFileToDeviceSuccess);
                   break;

               case NotifyIDEnum.SendFileToDeviceFinishedWithErrors:
                    Plugin_LORRATIX2CommManager_SendFileToDeviceResult(Notify);
                   SetViewState(ViewStateEnum.SendFileToDeviceError);
                   break;

               case NotifyIDEnum.SendFilesToDeviceFinishedSuccessfully:
                   SetViewState(ViewStateEnum.SendFilesToDeviceSuccess);
                   break;

               case NotifyIDEnum.SendFilesToDeviceFinishedWithErrors:
                   SetViewState(ViewStateEnum.SendFilesToDeviceError);
                   break;

               // Receiving files uses the same two levels as sending: the plural notifications
               // mark the batch and the singular ones report each file.
               case NotifyIDEnum.ReceiveFilesFromDeviceStarted:
                   SetViewState(ViewStateEnum.ReceiveFilesFromDeviceStarted);
                   break;

               case NotifyIDEnum.ReceiveFileFromDeviceStarted:
                    Plugin_LORRATIX2CommManager_ReceiveFileFromDeviceResult(Notify);
                 SetViewState(ViewStateEnum.ReceiveFileFromDeviceStarted);
                   break;

               case NotifyIDEnum.ReceiveFileFromDeviceFinishedSuccessfully:
                    Plugin_LORRATIX2CommManager_ReceiveFileFromDeviceResult(Notify);
                 SetViewState(ViewStateEnum.ReceiveFileFromDeviceSuccess);
                   break;

               case NotifyIDEnum.ReceiveFileFromDeviceFinishedWithErrors:
                    Plugin_LORRATIX2CommManager_ReceiveFileFromDeviceResult(Notify);
                  SetViewState(ViewStateEnum.ReceiveFileFromDeviceError);
                   break;

               case NotifyIDEnum.ReceiveFilesFromDeviceFinishedSuccessfully:
                   SetViewState(ViewStateEnum.ReceiveFilesFromDeviceSuccess);
                   break;

               case NotifyIDEnum.ReceiveFilesFromDeviceFinishedWithErrors:
                   SetViewState(ViewStateEnum.ReceiveFilesFromDeviceError);
                   break;

               // A request for user input is forwarded with the whole Notify to
               // PluginManager_MessageBox. No view state is set here.
               case NotifyIDEnum.RequestUserInput:
                   PluginManager_MessageBox(Notify);
                   break;

               // These Started notifications are listed with no action, so they end here rather
               // than in the default branch, where they would be logged as Critical.
               case NotifyIDEnum.TestStarted:
               case NotifyIDEnum.ConnectToDeviceStarted:
               case NotifyIDEnum.GetDeviceInfoStarted:
               case NotifyIDEnum.GetAccelerometerInfoStarted:
               case NotifyIDEnum.DisconnectFromDeviceStarted:
               case NotifyIDEnum.SetDeviceOrientationStarted:
                   break;

                // Any other ID is written to the log with its numeric value and the Critical log
                // type, and the view state stays unchanged.
                default:
                    LogManager.Log(LogManager.GetCurrentMethodName(), " notify ID enumerator type [" + Notify.NotifyID + "] not managed", LogManager.LogTypeEnum.Critical );
                    break;
            }

        }

        /// <summary>
        /// Risultato per la procedura di connessione al LORRATIX2.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_ConnectToLORRATIX2Result(Notify Notify) {

            // The dispatcher calls this only for the connect success and connect error
            // notifications. On success nothing is written to ProcedureResult.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.ConnectToDeviceFinishedSuccessfully:
                    break;

                case NotifyIDEnum.ConnectToDeviceFinishedWithErrors:

                    // The error payload is positional: [0] is a boxed ConnectionErrorEnum value
                    // (or a boxed value of its underlying type) and [1] is the exception text. For
                    // example, a one-element payload updates only Error and leaves Exception with
                    // its earlier value. Casting a non-string to string throws
                    // InvalidCastException, while a null element stores null.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Error = (ProcedureResultHelper.ConnectionErrorEnum)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Exception = (string)Notify.InputParameters[1];

                    break;
            }

        }

        /// <summary>
        /// Risultato per la procedura di disconnessione dal LORRATIX2.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_DisconnectFromLORRATIX2Result(Notify Notify) {

            // Same payload layout as the connect result, but the values go into
            // ProcedureResult.DisconnectionFromLORRATIX2, and the error is still typed as
            // ConnectionErrorEnum.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.DisconnectFromDeviceFinishedSuccessfully:
                    break;

                case NotifyIDEnum.DisconnectFromDeviceFinishedWithErrors:

                    // [0] is unboxed to ConnectionErrorEnum and [1] is cast to string. Each value
                    // is read only when the array reaches that index.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.DisconnectionFromLORRATIX2.Error = (ProcedureResultHelper.ConnectionErrorEnum)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.DisconnectionFromLORRATIX2.Exception = (string)Notify.InputParameters[1];

                    break;
            }

        }

        /// <summary>
        /// Risultato per la procedura di acquisizione degli informazioni del Modulo LORRATIX2.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetDeviceInfoResult(Notify Notify) {

            // The success payload has up to seven positional values. Each guard is Length >= index
            // + 1, so the fields fill in order until the array runs out.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.GetDeviceInfoFinishedSuccessfully:

                    // Example: a five-element payload sets the serial number, firmware version, OS
                    // name, Gx and Gy, and leaves Gz and InvalidAxis with their previous values.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber = (string)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion = (string)Notify.InputParameters[1];

                    if (Notify.InputParameters.Length >= 3)
                        WindowsManager.ProcedureResult.LORRATIX2Module.OSName = (string)Notify.InputParameters[2];

                    // Parameters 3 to 6 are the orientation reading, stored in LORRATIX2Location rather
                    // than LORRATIX2Module. They hold the Gx, Gy and Gz floats and the InvalidAxis
                    // integer.
                    if (Notify.InputParameters.Length >= 4)
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gx = (float)Notify.InputParameters[3];

                    // The (float) cast unboxes and needs a boxed float exactly. A boxed double or
                    // int in this slot throws InvalidCastException.
                    if (Notify.InputParameters.Length >= 5)
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gy = (float)Notify.InputParameters[4];

                    if (Notify.InputParameters.Length >= 6)
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gz = (float)Notify.InputParameters[5];

                    // InvalidAxis is unboxed with (int), so the seventh parameter must be a boxed
                    // int.
                    if (Notify.InputParameters.Length >= 7)
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.InvalidAxis = (int)Notify.InputParameters[6];

                    break;

                case NotifyIDEnum.GetDeviceInfoFinishedWithErrors:

                    // On failure only the first parameter is read, as a DeviceInfoErrorEnum. The
                    // serial number, firmware and orientation keep whatever values they held
                    // before.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.LORRATIX2Module.Error = (ProcedureResultHelper.DeviceInfoErrorEnum)Notify.InputParameters[0];

                    break;
            }
        }

        /// <summary>
        /// Risultato per la procedura di SetDevice to FactoryDefault.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_FactoryDefaultResult(Notify Notify) {

            // The FactoryDefaultStarted label has no statements, so it shares the empty body of
            // the success label. Neither case writes anything.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.FactoryDefaultStarted:

                case NotifyIDEnum.FactoryDefaultFinishedSuccessfully:
                    break;

                case NotifyIDEnum.FactoryDefaultFinishedWithErrors:

                    // Only the error enum at [0] is stored, in
                    // ProcedureResult.LORRATIX2FactoryDefault.Error.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Error = (ProcedureResultHelper.FactoryDefaultErrorEnum)Notify.InputParameters[0];

                    break;
            }
        }

        /// <summary>
        /// Notifiche dal PluginManager di LORRATIX2CommManager per l'acquisizione dei Risultati di Verifica componenti.
        /// Stato Antenna
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetGPSAntennaResult(Notify Notify) {

            // The antenna close result stores nothing on success. On error it takes the
            // AntennaErrorEnum at [0] when the payload has one.
            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.AntennaStatusCloseFinishedSuccessfully:
                    break;

                case NotifyIDEnum.AntennaStatusCloseFinishedWithErrors:

                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.GPSAntenna.Error             = (ProcedureResultHelper.AntennaErrorEnum)Notify.InputParameters[0];

                    break;
            }

        }

        /// <summary>
        /// Notifiche dal PluginManager di LORRATIX2CommManager per l'acquisizione dei Risultati di Verifica componenti.
        /// Modulo GPS
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetGPSModuleResult(Notify Notify) {

            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.TestUnitGPSFinishedSuccessfully:

                    // The success payload is [0] UTC date and time as a boxed DateTime, then [1]
                    // latitude and [2] longitude as strings. The coordinates are stored as text,
                    // not parsed into numbers.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.GPSModule.UTCDateTime        = (DateTime)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.GPSModule.Latitude           = (string)Notify.InputParameters[1];

                    if (Notify.InputParameters.Length >= 3)
                        WindowsManager.ProcedureResult.GPSModule.Longitude          = (string)Notify.InputParameters[2];
                    break;

                case NotifyIDEnum.TestUnitGPSFinishedWithErrors:

                    // On error only the GPSErrorEnum at [0] is stored. The time and coordinates
                    // from an earlier successful test stay in ProcedureResult.GPSModule.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.GPSModule.Error              = (ProcedureResultHelper.GPSErrorEnum)Notify.InputParameters[0];

                    break;
            }

        }

        /// <summary>
        /// Notifiche dal PluginManager di LORRATIX2CommManager per l'acquisizione dei Risultati di Verifica componenti.
        /// Modulo GPRS
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetGPRSModuleResult(Notify Notify) {

            switch ((NotifyIDEnum)Notify.NotifyID) {

                case NotifyIDEnum.TestUnitGPRSFinishedSuccessfully:

                    // LORRATIXStatus is set to VTM_READY before the payload is read, so a success
                    // payload with fewer than four items leaves the status at VTM_READY. The value
                    // at [3] replaces it when present.
                    WindowsManager.ProcedureResult.GPRSModule.LORRATIXStatus             = ProcedureResultHelper.LORRATIXStatusEnum.VTM_READY;


                    // The success order is [0] signal quality (boxed int), [1] IMEI, [2] CCID and
                    // [3] status.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.GPRSModule.SignalQuality     = (int)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.GPRSModule.IMEI              = (string)Notify.InputParameters[1];

                    if (Notify.InputParameters.Length >= 3)
                        WindowsManager.ProcedureResult.GPRSModule.CCID              = (string)Notify.InputParameters[2];

                    if (Notify.InputParameters.Length >= 4)
                        WindowsManager.ProcedureResult.GPRSModule.LORRATIXStatus         = (ProcedureResultHelper.LORRATIXStatusEnum)Notify.InputParameters[3];

                    // SignalLevel is recomputed from SignalQuality whether or not [0] was present.
                    // With an empty payload the level is therefore derived from the quality stored
                    // by an earlier notification.
                    WindowsManager.ProcedureResult.GPRSModule.SignalLevel           = SignalQualityToLevel(WindowsManager.ProcedureResult.GPRSModule.SignalQuality);

                    break;

                case NotifyIDEnum.TestUnitGPRSFinishedWithErrors:

                    // On errors the parameter order differs from the success case: error first,
                    // then LORRATIX status, then signal quality. IMEI and CCID are not updated.
                    if (Notify.InputParameters.Length >= 1)
                        WindowsManager.ProcedureResult.GPRSModule.Error             = (ProcedureResultHelper.GPRSErrorEnum)Notify.InputParameters[0];

                    if (Notify.InputParameters.Length >= 2)
                        WindowsManager.ProcedureResult.GPRSModule.LORRATIXStatus         = (ProcedureResultHelper.LORRATIXStatusEnum)Notify.InputParameters[1];

                    if (Notify.InputParameters.Length >= 3)
                        WindowsManager.ProcedureResult.GPRSModule.SignalQuality     = (int)Notify.InputParameters[2];

                    // As in the success branch, the level is derived from the stored
                    // SignalQuality, which here comes from [2] or remains from before.
                    WindowsManager.ProcedureResult.GPRSModule.SignalLevel           = SignalQualityToLevel(WindowsManager.ProcedureResult.GPRSModule.SignalQuality);

                    break;
            }

        }

    }
}
