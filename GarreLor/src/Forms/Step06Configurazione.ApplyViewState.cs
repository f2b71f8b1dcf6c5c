/*
 * Part of the Step06Configurazione form that turns view-state changes into screen updates, answers
 * the navigation buttons and refreshes the step icons. ApplyViewState moves itself onto the UI
 * thread if needed, calls the one View_ handler for the state, then signals viewStateApplied.
 * On_Exit, On_Pratices, On_Next and On_Previous choose what to do from currentViewState and, while
 * waiting for the user, from WindowsManager.ProcedureResult.Procedure.Result. They move the view
 * with SetViewState or hand off to the ChildTemplate base method. Exit ends in On_SignalAndExit or
 * On_StopTestAndExit, which both set exitRequest and write the audit log, while Icons_Status
 * redraws every step icon and arrow from its step result and turns the blink timer on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarreLor.Classes;
using GarreLor.Properties;

namespace GarreLor.Forms
{
public partial class Step06Configurazione : GarreLor.Forms.ChildTemplate
{

#region Private methods


    /// <summary>
    /// Applies one view state and then signals viewStateApplied. stateInfo is typed as object so
    /// the method fits ChildTemplate.SafeViewStateEventHandler and can be invoked through it. It
    /// must hold a boxed ViewStateEnum. A null or any other boxed type makes the cast below throw
    /// before viewStateApplied is set.
    /// </summary>
    private void ApplyViewState(object stateInfo)
    {

        // Check if marshalling method call is needed
        if (this.InvokeRequired)
        {
            // When called from a worker thread, the same method is wrapped in the delegate and run
            // synchronously on the control's thread through Invoke. That nested call does the
            // dispatch and the Set.
            ChildTemplate.SafeViewStateEventHandler handler = new ChildTemplate.SafeViewStateEventHandler(ApplyViewState);
            this.Invoke(handler, new object[] {stateInfo});
            // Returning here keeps the worker-thread call from dispatching a second time and from
            // setting viewStateApplied twice.
            return;
        }

        // Process the new view state
        switch ((ViewStateEnum) stateInfo)
        {

            // Each state maps to exactly one View_ handler, and all UI changes for that state live
            // in the handler. Adding a value to ViewStateEnum also needs a case here, or it falls
            // to the default branch and is only logged.
            case ViewStateEnum.Idle:
                View_Idle();
                break;

            case ViewStateEnum.WaitingForUserStart:
                View_WaitingForUserStart();
                break;

            // RequestForPrevious and RequestForPratices are the confirmation states that
            // On_Previous and On_Pratices enter when the step has already produced a result. A
            // second press of the same button while in them leaves the step.
            case ViewStateEnum.RequestForPrevious:
                View_RequestForPrevious();
                break;

            case ViewStateEnum.RequestForPratices:
                View_RequestForPratices();
                break;

            // The state name and the handler name differ here: UserStartedProcedure shows
            // View_ProcedureStarted. On_Next sets this state when the user starts the step.
            case ViewStateEnum.UserStartedProcedure:
                View_ProcedureStarted();
                break;


            // Most operations below come as a triple: a starting state, then a Success or an Error
            // state, each with its own handler. Some groups also add an Aborted, Confirmed or
            // progress state.
            case ViewStateEnum.PreparePraticeData:
                View_PreparePraticeData();
                break;

            case ViewStateEnum.PreparePraticeDataSuccess:
                View_PreparePraticeDataSuccess();
                break;

            case ViewStateEnum.PreparePraticeDataError:
                View_PreparePraticeDataError();
                break;


            case ViewStateEnum.PrepareDiagSystems:
                View_PrepareDiagSystems();
                break;

            case ViewStateEnum.PrepareDiagSystemsSuccess:
                View_PrepareDiagSystemsSuccess();
                break;

            case ViewStateEnum.PrepareDiagSystemsError:
                View_PrepareDiagSystemsError();
                break;


            // The Warning states put a question to the user. Each has a Confirmed and an Aborted
            // outcome, so the handler for the warning itself only presents it.
            case ViewStateEnum.WarningUserSafety:
                View_WarningUserSafety();
                break;

            case ViewStateEnum.WarningUserSafetyConfirmed:
                View_WarningUserSafetyConfirmed();
                break;

            case ViewStateEnum.WarningUserSafetyAborted:
                View_WarningUserSafetyAborted();
                break;


            case ViewStateEnum.CheckForSerialPortAvailable:
                View_CheckForSerialPortAvailable();
                break;

            // The serial-port success, error and abort states map to handlers whose names contain
            // "Available", unlike the state names.
            case ViewStateEnum.CheckForSerialPortSuccess:
                View_CheckForSerialPortAvailableSuccess();
                break;

            case ViewStateEnum.CheckForSerialPortError:
                View_CheckForSerialPortAvailableError();
                break;

            case ViewStateEnum.CheckForSerialPortAborted:
                View_CheckForSerialPortAvailableAbort();
                break;


            case ViewStateEnum.WarningLORRATIX2PoweredOn:
                View_WarningLORRATIX2PoweredOn();
                break;

            case ViewStateEnum.WarningLORRATIX2PoweredOnConfirmed:
                View_WarningLORRATIX2PoweredOnConfirmed();
                break;

            case ViewStateEnum.WarningLORRATIX2PoweredOnAborted:
                View_WarningLORRATIX2PoweredOnAborted();
                break;


            // LoadPlugins and UnloadPlugins map to View_PluginsLoad and View_PluginsUnload, with
            // the verb placed after "Plugins" in the handler names.
            case ViewStateEnum.LoadPlugins:
                View_PluginsLoad();
                break;

            case ViewStateEnum.PluginsLoadSuccess:
                View_PluginsLoadSuccess();
                break;

            case ViewStateEnum.PluginsLoadError:
                View_PluginsLoadError();
                break;

            case ViewStateEnum.UnloadPlugins:
                View_PluginsUnload();
                break;

            case ViewStateEnum.PluginsUnloadSuccess:
                View_PluginsUnloadSuccess();
                break;

            case ViewStateEnum.PluginsUnloadError:
                View_PluginsUnloadError();
                break;


            // Starting the LORRATIX2 manager plugin has a single state here, with no Success or
            // Error partner in this switch.
            case ViewStateEnum.StartLORRATIX2ManagerPlugin:
                View_LORRATIX2_StartPlugin();
                break;


            case ViewStateEnum.WarningTMDnanoPoweredOn:
                View_WarningTMDnanoPoweredOn();
                break;

            case ViewStateEnum.WarningTMDnanoPoweredOnConfirmed:
                View_WarningTMDnanoPoweredOnConfirmed();
                break;

            case ViewStateEnum.WarningTMDnanoPoweredOnAborted:
                View_WarningTMDnanoPoweredOnAborted();
                break;


            // Connecting, disconnecting and reading device info each follow the start, Success,
            // Error pattern. Device info also has two more outcomes handled further down.
            case ViewStateEnum.ConnectToLORRATIX2:
                View_LORRATIX2_ConnectToLORRATIX2();
                break;

            case ViewStateEnum.ConnectToLORRATIX2Success:
                View_LORRATIX2_ConnectToLORRATIX2Success();
                break;

            case ViewStateEnum.ConnectToLORRATIX2Error:
                View_LORRATIX2_ConnectToLORRATIX2Error();
                break;


            case ViewStateEnum.DisconnectFromLORRATIX2:
                View_LORRATIX2_DisconnectFromLORRATIX2();
                break;

            case ViewStateEnum.DisconnectFromLORRATIX2Success:
                View_LORRATIX2_DisconnectFromLORRATIX2Success();
                break;

            case ViewStateEnum.DisconnectFromLORRATIX2Error:
                View_LORRATIX2_DisconnectFromLORRATIX2Error();
                break;


            case ViewStateEnum.GetLORRATIX2DeviceInfo:
                View_LORRATIX2_GetLORRATIX2DeviceInfo();
                break;

            case ViewStateEnum.GetLORRATIX2DeviceInfoSuccess:
                View_LORRATIX2_GetLORRATIX2DeviceInfoSuccess();
                break;

            case ViewStateEnum.GetLORRATIX2DeviceInfoError:
                View_LORRATIX2_GetLORRATIX2DeviceInfoError();
                break;

            // Beyond plain success or error, reading device info can end in two separate outcomes,
            // FirmwareOutOfDate and SNNotMatch. Each is shown by its own handler.
            case ViewStateEnum.GetLORRATIX2DeviceInfoFirmwareOutOfDate:
                View_LORRATIX2_GetLORRATIX2DeviceInfoFirmwareOutOfDate();
                break;

            case ViewStateEnum.GetLORRATIX2DeviceInfoSNNotMatch:
                View_LORRATIX2_GetLORRATIX2DeviceInfoSNNotMatch();
                break;


            // InstallAngleCheckNewData can arrive repeatedly between the start and the final
            // Success, Error or Aborted state, one call per new reading.
            case ViewStateEnum.StartInstallAngleCheck:
                View_LORRATIX2_StartInstallAngleCheck();
                break;

            case ViewStateEnum.InstallAngleCheckNewData:
                View_LORRATIX2_InstallAngleCheckNewData();
                break;

            case ViewStateEnum.InstallAngleCheckSuccess:
                View_LORRATIX2_InstallAngleCheckSuccess();
                break;

            case ViewStateEnum.InstallAngleCheckError:
                View_LORRATIX2_InstallAngleCheckError();
                break;

            case ViewStateEnum.InstallAngleCheckAborted:
                View_LORRATIX2_InstallAngleCheckAborted();
                break;


            case ViewStateEnum.InstallAngleSendConfToLORRATIX2:
                View_LORRATIX2_InstallAngleSendConfToLORRATIX2();
                break;

            case ViewStateEnum.InstallAngleSendConfToLORRATIX2Success:
                View_LORRATIX2_InstallAngleSendConfToLORRATIX2Success();
                break;

            case ViewStateEnum.InstallAngleSendConfToLORRATIX2Error:
                View_LORRATIX2_InstallAngleSendConfToLORRATIX2Error();
                break;


            case ViewStateEnum.SetLORRATIX2ToFactoryDefault:
                View_LORRATIX2_SetLORRATIX2ToFactoryDefault();
                break;

            case ViewStateEnum.SetLORRATIX2ToFactoryDefaultSuccess:
                View_LORRATIX2_SetLORRATIX2ToFactoryDefaultSuccess();
                break;

            case ViewStateEnum.SetLORRATIX2ToFactoryDefaultError:
                View_LORRATIX2_SetLORRATIX2ToFactoryDefaultError();
                break;


            // StartDiagnosisProcess, DiagnosisProcessStart and DiagnosisProcessStarted are three
            // distinct states with three distinct handlers. Renaming one needs care not to merge
            // them.
            case ViewStateEnum.StartDiagnosisProcess:
                View_LORRATIX2_StartDiagnosisProcess();
                break;

            case ViewStateEnum.DiagnosisProcessStart:
                View_LORRATIX2_DiagnosisProcessStart();
                break;

            case ViewStateEnum.DiagnosisProcessStarted:
                View_LORRATIX2_DiagnosisProcessStarted();
                break;

            case ViewStateEnum.DiagnosisProcessSuccess:
                View_LORRATIX2_DiagnosisProcessSuccess();
                break;

            case ViewStateEnum.DiagnosisProcessError:
                View_LORRATIX2_DiagnosisProcessError();
                break;

            case ViewStateEnum.DiagnosisProcessAbortedByUser:
                View_LORRATIX2_DiagnosisProcessAbortedByUser();
                break;


            // The plural "Files" states wrap the whole transfer. The singular "File" states,
            // including Progress, repeat for each diag system file inside it.
            case ViewStateEnum.SendDiagSystemFilesToDeviceStarted:
                View_LORRATIX2_SendDiagSystemFilesToDeviceStarted();
                break;

            case ViewStateEnum.SendDiagSystemFileToDeviceStarted:
                View_LORRATIX2_SendDiagSystemFileToDeviceStarted();
                break;

            case ViewStateEnum.SendDiagSystemFileToDeviceProgress:
                View_LORRATIX2_SendDiagSystemFileToDeviceProgress();
                break;

            case ViewStateEnum.SendDiagSystemFileToDeviceSuccess:
                View_LORRATIX2_SendDiagSystemFileToDeviceSuccess();
                break;

            case ViewStateEnum.SendDiagSystemFileToDeviceError:
                View_LORRATIX2_SendDiagSystemFileToDeviceError();
                break;

            case ViewStateEnum.SendDiagSystemFilesToDeviceSuccess:
                View_LORRATIX2_SendDiagSystemFilesToDeviceSuccess();
                break;

            case ViewStateEnum.SendDiagSystemFilesToDeviceError:
                View_LORRATIX2_SendDiagSystemFilesToDeviceError();
                break;


            // The ConnectToLORRATIXNano states are shown by handlers named ConnectToTMDnano.
            case ViewStateEnum.ConnectToLORRATIXNano:
                View_LORRATIX2_ConnectToTMDnano();
                break;

            case ViewStateEnum.ConnectToLORRATIXNanoSuccess:
                View_LORRATIX2_ConnectToTMDnanoSuccess();
                break;

            case ViewStateEnum.ConnectToLORRATIXNanoError:
                View_LORRATIX2_ConnectToTMDnanoError();
                break;


            // CreateMAPFilesStarted and CreateMAPFilesSuccess or Error bracket the whole run. The
            // per-file Create, Receive and MatchResult states arrive in between.
            case ViewStateEnum.CreateMAPFilesStarted:
                View_LORRATIX2_CreateMAPFilesStarted();
                break;

            case ViewStateEnum.CreateMAPFileStarted:
                View_LORRATIX2_CreateMAPFileStarted();
                break;

            case ViewStateEnum.CreateMAPFileSuccess:
                View_LORRATIX2_CreateMAPFileSuccess();
                break;

            case ViewStateEnum.CreateMAPFileError:
                View_LORRATIX2_CreateMAPFileError();
                break;

            case ViewStateEnum.ReceiveMAPFileStarted:
                View_LORRATIX2_ReceiveMAPFileStarted();
                break;

            case ViewStateEnum.ReceiveMAPFileSuccess:
                View_LORRATIX2_ReceiveMAPFileSuccess();
                break;

            case ViewStateEnum.ReceiveMAPFileError:
                View_LORRATIX2_ReceiveMAPFileError();
                break;

            case ViewStateEnum.CreateMAPFileMatchResult:
                View_LORRATIX2_CreateMAPFileMatchResult();
                break;

            case ViewStateEnum.CreateMAPFilesSuccess:
                View_LORRATIX2_CreateMAPFilesSuccess();
                break;

            case ViewStateEnum.CreateMAPFilesError:
                View_LORRATIX2_CreateMAPFilesError();
                break;


            // Creating the DIAG file wraps the SendDIAGFile states. The send outcome arrives
            // before CreateDIAGFileSuccess or CreateDIAGFileError.
            case ViewStateEnum.CreateDIAGFileStarted:
                View_LORRATIX2_CreateDIAGFileStarted();
                break;

            case ViewStateEnum.SendDIAGFileStarted:
                View_LORRATIX2_SendDIAGFileStarted();
                break;

            case ViewStateEnum.SendDIAGFileSuccess:
                View_LORRATIX2_SendDIAGFileSuccess();
                break;

            case ViewStateEnum.SendDIAGFileError:
                View_LORRATIX2_SendDIAGFileError();
                break;

            case ViewStateEnum.CreateDIAGFileSuccess:
                View_LORRATIX2_CreateDIAGFileSuccess();
                break;

            case ViewStateEnum.CreateDIAGFileError:
                View_LORRATIX2_CreateDIAGFileError();
                break;


            // The components test covers a GPS and GPRS warning, the GPS antenna, GPS module and
            // GPRS module tests, and ends with ComponentsTestSuccess, Error or AbortedByUser.
            case ViewStateEnum.ComponentsTestStart:
                View_LORRATIX2_ComponentsTestStart();
                break;

            case ViewStateEnum.WarningGPSGPRS:
                View_WarningGPSGPRS();
                break;

            case ViewStateEnum.WarningGPSGPRSConfirmed:
                View_WarningGPSGPRSConfirmed();
                break;

            case ViewStateEnum.WarningGPSGPRSAborted:
                View_WarningGPSGPRSAborted();
                break;


            case ViewStateEnum.GPSAntennaTestStarted:
                View_LORRATIX2_DeviceGPSAntennaTestStarted();
                break;

            case ViewStateEnum.GPSAntennaTestSuccess:
                View_LORRATIX2_DeviceGPSAntennaTestSuccess();
                break;

            case ViewStateEnum.GPSAntennaTestError:
                View_LORRATIX2_DeviceGPSAntennaTestError();
                break;


            // The GPS module test has two extra states, Stopped and Restarted, besides Started,
            // Success and Error.
            case ViewStateEnum.GPSModuleTestStarted:
                View_LORRATIX2_DeviceGPSModuleTestStarted();
                break;

            case ViewStateEnum.GPSModuleTestStopped:
                View_LORRATIX2_DeviceGPSModuleTestStopped();
                break;

            case ViewStateEnum.GPSModuleTestRestarted:
                View_LORRATIX2_DeviceGPSModuleTestRestarted();
                break;

            case ViewStateEnum.GPSModuleTestSuccess:
                View_LORRATIX2_DeviceGPSModuleTestSuccess();
                break;

            case ViewStateEnum.GPSModuleTestError:
                View_LORRATIX2_DeviceGPSModuleTestError();
                break;


            case ViewStateEnum.GPRSModuleTestStarted:
                View_LORRATIX2_DeviceGPRSModuleTestStarted();
                break;

            case ViewStateEnum.GPRSModuleTestSuccess:
                View_LORRATIX2_DeviceGPRSModuleTestSuccess();
                break;

            case ViewStateEnum.GPRSModuleTestError:
                View_LORRATIX2_DeviceGPRSModuleTestError();
                break;


            case ViewStateEnum.ComponentsTestSuccess:
                View_LORRATIX2_ComponentsTestSuccess();
                break;

            case ViewStateEnum.ComponentsTestError:
                View_LORRATIX2_ComponentsTestError();
                break;

            case ViewStateEnum.ComponentsTestAbortedByUser:
                View_LORRATIX2_ComponentsTestAbortedByUser();
                break;


            // The external kits test has an overall Start, Started, Success, Error and
            // AbortedByUser. The TRFID, TTK and TMDTS kits each report their own Started, Success
            // and Error in between.
            case ViewStateEnum.ExternalKitsTestStart:
                View_LORRATIX2_ExternalKitsTestStart();
                break;

            case ViewStateEnum.ExternalKitsTestStarted:
                View_LORRATIX2_ExternalKitsTestStarted();
                break;

            case ViewStateEnum.ExternalKitsTestSuccess:
                View_LORRATIX2_ExternalKitsTestSuccess();
                break;

            case ViewStateEnum.ExternalKitsTestError:
                View_LORRATIX2_ExternalKitsTestError();
                break;

            case ViewStateEnum.ExternalKitsTestAbortedByUser:
                View_LORRATIX2_ExternalKitsTestAbortedByUser();
                break;


            case ViewStateEnum.ExternalKitsTestTRFIDStarted:
                View_LORRATIX2_ExternalKitsTestTRFIDStarted();
                break;

            case ViewStateEnum.ExternalKitsTestTRFIDSuccess:
                View_LORRATIX2_ExternalKitsTestTRFIDSuccess();
                break;

            case ViewStateEnum.ExternalKitsTestTRFIDError:
                View_LORRATIX2_ExternalKitsTestTRFIDError();
                break;


            case ViewStateEnum.ExternalKitsTestTTKStarted:
                View_LORRATIX2_ExternalKitsTestTTKStarted();
                break;

            case ViewStateEnum.ExternalKitsTestTTKSuccess:
                View_LORRATIX2_ExternalKitsTestTTKSuccess();
                break;

            case ViewStateEnum.ExternalKitsTestTTKError:
                View_LORRATIX2_ExternalKitsTestTTKError();
                break;


            case ViewStateEnum.ExternalKitsTestTMDTSStarted:
                View_LORRATIX2_ExternalKitsTestTMDTSStarted();
                break;

            case ViewStateEnum.ExternalKitsTestTMDTSSuccess:
                View_LORRATIX2_ExternalKitsTestTMDTSSuccess();
                break;

            case ViewStateEnum.ExternalKitsTestTMDTSError:
                View_LORRATIX2_ExternalKitsTestTMDTSError();
                break;


            // Loading the template configuration wraps the SendCONFFile states. The send outcome
            // arrives before LoadTemplateConfigurationSuccess or LoadTemplateConfigurationError.
            case ViewStateEnum.LoadTemplateConfiguration:
                View_LORRATIX2_LoadTemplateConfiguration();
                break;

            case ViewStateEnum.SendCONFFileStarted:
                View_LORRATIX2_SendCONFFileStarted();
                break;

            case ViewStateEnum.SendCONFFileSuccess:
                View_LORRATIX2_SendCONFFileSuccess();
                break;

            case ViewStateEnum.SendCONFFileError:
                View_LORRATIX2_SendCONFFileError();
                break;

            case ViewStateEnum.LoadTemplateConfigurationSuccess:
                View_LORRATIX2_LoadTemplateConfigurationSuccess();
                break;

            case ViewStateEnum.LoadTemplateConfigurationError:
                View_LORRATIX2_LoadTemplateConfigurationError();
                break;


            case ViewStateEnum.RebootLORRATIX2:
                View_LORRATIX2_RebootLORRATIX2();
                break;

            case ViewStateEnum.RebootLORRATIX2Success:
                View_LORRATIX2_RebootLORRATIX2Success();
                break;

            case ViewStateEnum.RebootLORRATIX2Error:
                View_LORRATIX2_RebootLORRATIX2Error();
                break;


            // Shutdown procedure

            case ViewStateEnum.StartShutdownProcedure:
                // The shutdown and procedure-end states close the step. UserAbortedProcedure maps
                // to View_ProcedureAborted.
                View_StartShutdownProcedure();
                break;

            case ViewStateEnum.UserAbortedProcedure:
                View_ProcedureAborted();
                break;

            case ViewStateEnum.ProcedureFinishedSuccess:
                View_ProcedureFinishedSuccess();
                break;

            case ViewStateEnum.ProcedureFinishedError:
                View_ProcedureFinishedError();
                break;

            case ViewStateEnum.ProcedureFinishedAbort:
                View_ProcedureFinishedAbort();
                break;

            case ViewStateEnum.ProcedureFinished:
                View_ProcedureFinished();
                break;

            // TASKS

            case ViewStateEnum.SetLORRATIX2ToFactoryDefaultStarted:
                // These task states are accepted on purpose with no screen change. They still
                // reach the viewStateApplied.Set below, so a caller that sets them is not left
                // waiting.
                break;


            case ViewStateEnum.RebootLORRATIX2Started:
                break;


            case ViewStateEnum.SendFilesToDeviceStarted:
                break;

            case ViewStateEnum.SendFileToDeviceStarted:
                break;

            case ViewStateEnum.SendFileToDeviceProgress:
                break;

            case ViewStateEnum.SendFileToDeviceSuccess:
                break;

            case ViewStateEnum.SendFileToDeviceError:
                break;

            case ViewStateEnum.SendFilesToDeviceSuccess:
                break;

            case ViewStateEnum.SendFilesToDeviceError:
                break;


            case ViewStateEnum.ReceiveFilesFromDeviceStarted:
                break;

            case ViewStateEnum.ReceiveFileFromDeviceStarted:
                break;

            case ViewStateEnum.ReceiveFileFromDeviceSuccess:
                break;

            case ViewStateEnum.ReceiveFileFromDeviceError:
                break;

            case ViewStateEnum.ReceiveFilesFromDeviceSuccess:
                break;

            case ViewStateEnum.ReceiveFilesFromDeviceError:
                break;

            // Any value without a case is only written to the log as Critical. The view is left as
            // it was, and viewStateApplied is still signalled.
            default:
                LogManager.Log(LogManager.GetCurrentMethodName(), String.Format("requested view state enum {0} not handled", this.currentViewState.ToString()), LogManager.LogTypeEnum.Critical);
                break;
        }

        // Signal the end of the process
        viewStateApplied.Set();

    }


    /// <summary>
    /// Handles an exit request according to the current view state.
    /// </summary>
    private void On_Exit()
    {

        switch (this.currentViewState)
        {

            // In Idle or WaitingForUserStart no operation of this step is running, so the base
            // class handles the exit directly.
            case ViewStateEnum.Idle:
            case ViewStateEnum.WaitingForUserStart:
                {
                    base.On_Exit();
                    break;
                }


            // In these component and external kit test states, a device test may be running. It is
            // stopped through the plugin before exiting.
            case ViewStateEnum.ComponentsTestStart:
            case ViewStateEnum.ComponentsTestAbortedByUser:
            case ViewStateEnum.ComponentsTestError:
            case ViewStateEnum.ComponentsTestSuccess:
            case ViewStateEnum.ExternalKitsTestStart:
            case ViewStateEnum.ExternalKitsTestAbortedByUser:
            case ViewStateEnum.ExternalKitsTestError:
            case ViewStateEnum.ExternalKitsTestStarted:
            case ViewStateEnum.ExternalKitsTestSuccess:
                {
                    this.On_StopTestAndExit();
                    break;
                }


            // Every other state, including those in the middle of device operations, marks the
            // procedure as aborted by the user and logs it.
            default:
                {
                    this.On_SignalAndExit();
                    break;
                }

        }

    }


    /// <summary>
    /// Handles the Pratices button. Only WaitingForUserStart and RequestForPratices react, and in
    /// any other state the press is ignored.
    /// </summary>
    private void On_Pratices()
    {

        switch (this.currentViewState)
        {

            case ViewStateEnum.WaitingForUserStart:
                {

                    // A result other than Unknown (not started) means this step has already run. The view
                    // therefore asks the user first instead of leaving.
                    switch (WindowsManager.ProcedureResult.Procedure.Result)
                    {
                        // Do not exit procedure
                        case (ProcedureResultHelper.ResultEnum.Unknown):
                            {
                                // The view is set to Idle before the base method runs, so this
                                // step is not left in a waiting state when it hands off.
                                SetViewState(ViewStateEnum.Idle);
                                base.On_Pratices();
                                break;
                            }
                        // Ask user
                        default:
                            {
                                // Only the confirmation state is set here. The base method is not
                                // called until the user presses the button again, which reaches
                                // the RequestForPratices case below.
                                SetViewState(ViewStateEnum.RequestForPratices);
                                break;
                            }
                    }

                    break;

                }


            // A second press while confirming is taken as the user's consent and leaves the step
            // the same way as the Unknown case above.
            case ViewStateEnum.RequestForPratices:
                {
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Pratices();
                    break;
                }

        }

    }


    /// <summary>
    /// Handles the Next button, which both starts the step and, after a successful run, moves past
    /// it. It reacts only in WaitingForUserStart.
    /// </summary>
    private void On_Next()
    {

        switch (this.currentViewState)
        {

            case ViewStateEnum.WaitingForUserStart:
                {

                    switch (WindowsManager.ProcedureResult.Procedure.Result)
                    {
                        // Move to next view
                        case (ProcedureResultHelper.ResultEnum.EndedSuccessfully):
                            {
                                // The view only advances when the step has EndedSuccessfully. In
                                // that case the view is reset to Idle and the base method moves to
                                // the next view.
                                SetViewState(ViewStateEnum.Idle);
                                base.On_Next();
                                break;
                            }
                        // Start procedure
                        default:
                            {
                                // Any other result starts or restarts the procedure, for example
                                // Unknown on a first run or EndedByUserAbort after an abort.
                                SetViewState(ViewStateEnum.UserStartedProcedure);
                                break;
                            }
                    }

                    break;

                }

        }

    }


    /// <summary>
    /// Handles the Previous button. It follows the same two-press pattern as On_Pratices, using
    /// RequestForPrevious for the confirmation.
    /// </summary>
    private void On_Previous()
    {

        switch (this.currentViewState)
        {

            case ViewStateEnum.WaitingForUserStart:
                {

                    switch (WindowsManager.ProcedureResult.Procedure.Result)
                    {
                        // Do not exit procedure
                        case (ProcedureResultHelper.ResultEnum.Unknown):
                            {
                                // With no result yet recorded, going back needs no confirmation.
                                SetViewState(ViewStateEnum.Idle);
                                base.On_Previous();
                                break;
                            }
                        // Ask user
                        default:
                            {
                                // A recorded result, such as EndedSuccessfully or
                                // EndedByUserAbort, makes the view ask first. The base method is
                                // called only on the second press.
                                SetViewState(ViewStateEnum.RequestForPrevious);
                                break;
                            }
                    }

                    break;

                }


            // The second press confirms. The view is set to Idle, then the base method goes back.
            case ViewStateEnum.RequestForPrevious:
                {
                    SetViewState(ViewStateEnum.Idle);
                    base.On_Previous();
                    break;
                }

        }

    }


    /// <summary>
    /// Exit path for states without a running device test. It sets exitRequest and records
    /// EndedByUserAbort as the step result, then refreshes the navigation bar and closes the last
    /// log item with two warning entries.
    /// </summary>
    private void On_SignalAndExit()
    {

        // Signal the exit request
        this.exitRequest = true;

        // Set outcoming result: aborted procedure
        WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

        // Signal the audit trail result
        this.NavigationBar_Refresh();
        this.Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES02"));
        this.Log_AddNewItem(LogIconEnum.Warning, GlobalizationManager.GetString("STP06_LOG_RES60"));

    }


    /// <summary>
    /// Exit path for the test states. It sets exitRequest, sends StopDeviceTest to the LORRATIX2
    /// communications plugin, refreshes the navigation bar and writes the same warning entries as
    /// On_SignalAndExit. Unlike On_SignalAndExit, it leaves Procedure.Result unchanged.
    /// </summary>
    private void On_StopTestAndExit()
    {

        // Signal the exit request
        this.exitRequest = true;

        // Notify the communications layer
        this.pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.StopDeviceTest, null, out OutputParameters);

        // Signal the audit trail result
        this.NavigationBar_Refresh();
        // The last log item is updated first and a new one is appended after it, so the exit
        // notice follows the entry that was open.
        this.Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES02"));
        this.Log_AddNewItem(LogIconEnum.Warning, GlobalizationManager.GetString("STP06_LOG_RES60"));

    }


    /// <summary>
    /// Redraws the eight step icons and seven arrows from each step's result, then decides whether
    /// the blink timer runs for the current view state.
    /// </summary>
    private void Icons_Status()
    {


        // Reset the blinking timer
        this.tmrBlink.Enabled = false;

        // Make all icons visible
        if (!this.picNotebook.Visible)
        {
            // The blink timer is already stopped at this point, so an icon it left hidden is shown
            // again and stays visible while its image is set.
            this.picNotebook.Visible = true;
        }

        if (!this.picLORRATIX2.Visible)
        {
            this.picLORRATIX2.Visible = true;
        }
        if (!this.picConfLORRATIX2.Visible)
        {
            this.picConfLORRATIX2.Visible = true;
        }
        if (!this.picDiagnosis.Visible)
        {
            this.picDiagnosis.Visible = true;
        }
        if (!this.picTestGPS.Visible)
        {
            this.picTestGPS.Visible = true;
        }
        if (!this.picTestGSM.Visible)
        {
            this.picTestGSM.Visible = true;
        }
        if (!this.picTestKitExt.Visible)
        {
            this.picTestKitExt.Visible = true;
        }
        if (!this.picFine.Visible)
        {
            this.picFine.Visible = true;
        }


        // Set the icons status
        this.picNotebook.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.Notebook), Resources.conf_netbook_enabled, Resources.conf_netbook_disabled, Resources.conf_netbook_error);
        // Each step icon gets one of three images, enabled, disabled or error, chosen by
        // Icon_SetImage from that step's result returned by Icon_GetStepResult.
        this.picLORRATIX2.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.LORRATIX2), Resources.conf_lorratix2_enabled, Resources.conf_lorratix2_disabled, Resources.conf_lorratix2_error);
        this.picConfLORRATIX2.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.BinaryData), Resources.conf_upload_data_enabled, Resources.conf_upload_data_disabled, Resources.conf_upload_data_error);
        this.picDiagnosis.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.Diagnosis), Resources.conf_diagnosis_enabled, Resources.conf_diagnosis_disabled, Resources.conf_diagnosis_error);
        this.picTestGPS.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.TestGPS), Resources.conf_gps_enabled, Resources.conf_gps_disabled, Resources.conf_gps_error);
        this.picTestGSM.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.TestGPRS), Resources.conf_gsm_enabled, Resources.conf_gsm_disabled, Resources.conf_gsm_error);
        this.picTestKitExt.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.ExternalKits), Resources.conf_checklist_enabled, Resources.conf_checklist_disabled, Resources.conf_checklist_error);
        this.picFine.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.Finish), Resources.conf_finish_enabled, Resources.conf_finish_disabled, Resources.conf_finish_error);

        // Each arrow takes the result of the step it leads into, for example picNext1 follows LORRATIX2
        // and picNext7 follows Finish. Arrows pass null for the error image, unlike the step
        // icons. picNext4 uses the down image and picNext5 to picNext7 the previous image, so the
        // chain turns down into TestGPS and then runs back toward Finish.
        this.picNext1.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.LORRATIX2), Resources.conf_next_enabled, Resources.conf_next_disabled, null);
        this.picNext2.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.BinaryData), Resources.conf_next_enabled, Resources.conf_next_disabled, null);
        this.picNext3.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.Diagnosis), Resources.conf_next_enabled, Resources.conf_next_disabled, null);
        this.picNext4.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.TestGPS), Resources.conf_down_enabled, Resources.conf_down_disabled, null);
        this.picNext5.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.TestGPRS), Resources.conf_previous_enabled, Resources.conf_previous_disabled, null);
        this.picNext6.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.ExternalKits), Resources.conf_previous_enabled, Resources.conf_previous_disabled, null);
        this.picNext7.Image = (Image)this.Icon_SetImage(this.Icon_GetStepResult(StepIconEnum.Finish), Resources.conf_previous_enabled, Resources.conf_previous_disabled, null);


        // The timer is turned on again only after all images are set.
        switch (this.currentViewState)
        {
            // In WaitingForUserStart and the three ProcedureFinished outcomes nothing is in
            // progress, so the icons stay steady.
            case ViewStateEnum.WaitingForUserStart:
            case ViewStateEnum.ProcedureFinishedSuccess:
            case ViewStateEnum.ProcedureFinishedError:
            case ViewStateEnum.ProcedureFinishedAbort:
                {
                    this.tmrBlink.Enabled = false;
                    break;
                }

            // Every other state, Idle included, turns blinking on.
            default:
                {
                    this.tmrBlink.Enabled = true;
                    break;
                }
        }

    }

#endregion
}
}
