/*
 * Holds the view-state handlers for the device configuration step. Each View_ method writes a
 * stage result into the shared WindowsManager.ProcedureResult, calls Icons_Status, adds or updates
 * a log item and picks the next state with SetViewState. The methods that start a device action
 * call pluginLORRATIX2CommManager.Interface.Execute and set no next state, so the flow waits there
 * until a matching Success or Error state is entered. On the success path the flow runs from
 * plugin load through connecting, reading device info, the install angle check, sending the
 * orientation, a factory default, and then diagnosis or a component test. Most failures set
 * Procedure.Result to EndedWithErrors and go to StartShutdownProcedure, and
 * View_PluginsUnloadSuccess later picks the final state from Procedure.Result.
 */
using System;
using System.Windows.Forms;
using System.Data;

using GarreLor.Classes;
using GarreLor.Interfaces;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione: ChildTemplate
    {
        #region Views

        /// <summary>
        /// Marks only the LORRATIX2 warning as user-aborted and moves to UserAbortedProcedure. It does
        /// not go through StartShutdownProcedure like the other failure paths.
        /// </summary>
        private void View_WarningLORRATIX2PoweredOnAborted()
        {
            // Only the warning result changes here. Procedure.Result keeps its value, and
            // Icons_Status is not called on this path.
            WindowsManager.ProcedureResult.Warnings.LORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES02"));

            SetViewState(ViewStateEnum.UserAbortedProcedure);
        }

        private void View_PluginsLoad()
        {
            // Running is stored and Icons_Status is called before Plugins_Initialize runs, so the
            // running state is shown for the whole load.
            WindowsManager.ProcedureResult.PluginsLoad.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();
			
			// The bool returned by Plugins_Initialize is the only input to the choice. A false
			// return goes through View_PluginsLoadError, which marks the whole procedure as failed
			// and starts the shutdown.
			if (Plugins_Initialize())
				SetViewState(ViewStateEnum.PluginsLoadSuccess);
			else
				SetViewState(ViewStateEnum.PluginsLoadError);
		}

        private void View_PluginsLoadSuccess()
        {
            WindowsManager.ProcedureResult.PluginsLoad.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            SetViewState(ViewStateEnum.StartLORRATIX2ManagerPlugin);
        }

        private void View_PluginsLoadError()
        {
            WindowsManager.ProcedureResult.PluginsLoad.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            // View_PluginsUnloadSuccess reads this Procedure.Result value to choose
            // ProcedureFinishedError.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_PluginsUnload()
        {
            WindowsManager.ProcedureResult.PluginsUnload.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            // Works like the load: the bool returned by Plugins_Deinitialize picks the success or
            // error state.
            if (Plugins_Deinitialize())
                SetViewState(ViewStateEnum.PluginsUnloadSuccess);
			else
                SetViewState(ViewStateEnum.PluginsUnloadError);
		}

        private void View_PluginsUnloadSuccess()
        {
            WindowsManager.ProcedureResult.PluginsUnload.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            // The final state depends on the overall Procedure.Result, not on the unload. For
            // example, if a device info error has set EndedWithErrors, a clean unload still ends
            // in ProcedureFinishedError. Any other value, such as Running, reaches the default
            // branch, which writes a Critical log entry and sets no next state.
            switch (WindowsManager.ProcedureResult.Procedure.Result)
            {
                case ProcedureResultHelper.ResultEnum.EndedSuccessfully:
                    SetViewState(ViewStateEnum.ProcedureFinishedSuccess);
                    break;

                case ProcedureResultHelper.ResultEnum.EndedWithErrors:
                    SetViewState(ViewStateEnum.ProcedureFinishedError);
                    break;

                case ProcedureResultHelper.ResultEnum.EndedByUserAbort:
                    SetViewState(ViewStateEnum.ProcedureFinishedAbort);
                    break;

                default:
                    LogManager.Log(LogManager.GetCurrentMethodName(), " procedure .FinalResult.Result enumerator value cannot be [" + currentViewState.ToString() + "]", LogManager.LogTypeEnum.Critical);
                    break;
            }
        }

        private void View_PluginsUnloadError()
        {
            WindowsManager.ProcedureResult.PluginsUnload.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            // PluginsUnload.Result was set to EndedWithErrors on the line above, so this switch
            // always takes the EndedWithErrors case and goes to ProcedureFinishedError, whatever
            // Procedure.Result holds.
            switch (WindowsManager.ProcedureResult.PluginsUnload.Result)
            {
                case ProcedureResultHelper.ResultEnum.EndedSuccessfully:
                    SetViewState(ViewStateEnum.ProcedureFinishedSuccess);
                    break;

                case ProcedureResultHelper.ResultEnum.EndedWithErrors:
                    SetViewState(ViewStateEnum.ProcedureFinishedError);
                    break;

                case ProcedureResultHelper.ResultEnum.EndedByUserAbort:
                    SetViewState(ViewStateEnum.ProcedureFinishedAbort);
                    break;
            }
        }

        private void View_LORRATIX2_StartPlugin()
        {
            // This writes PluginsLoad.Result back to Running. It changes no LORRATIX2 result
            // before moving on to ConnectToLORRATIX2.
            WindowsManager.ProcedureResult.PluginsLoad.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            SetViewState(ViewStateEnum.ConnectToLORRATIX2);
        }

        private void View_LORRATIX2_ConnectToLORRATIX2()
        {
            WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            // The Busy log item added here stays as the last item, and the connect success or
            // error handler updates it in place.
            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES20", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            // The serial port name from COMPortManager is the only input. OutputParameters is a
            // field reused by every Execute call in this file. No next state is set here, so the
            // flow stays in ConnectToLORRATIX2 until a connect outcome state is entered.
            pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.ConnectToDevice, new object[] { COMPortManager.SerialPortName }, out OutputParameters);
        }

        private void View_LORRATIX2_ConnectToLORRATIX2Success()
        {
            WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES23"));

            SetViewState(ViewStateEnum.GetLORRATIX2DeviceInfo);
        }

        /// <summary>
        /// Unlike the other connection failures, this also marks LORRATIX2Module as failed, because
        /// device info was never read.
        /// </summary>
        private void View_LORRATIX2_ConnectToLORRATIX2Error()
        {
            WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES24"));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_LORRATIX2_DisconnectFromLORRATIX2()
        {
            WindowsManager.ProcedureResult.DisconnectionFromLORRATIX2.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES40", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            // A disconnect takes no input parameters, so null is passed.
            this.pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.DisconnectFromDevice, null, out this.OutputParameters);
        }
        /// <summary>
        /// After a disconnect succeeds, the flow goes back to ConnectToLORRATIX2, so this path
        /// reconnects rather than ending.
        /// </summary>
        private void View_LORRATIX2_DisconnectFromLORRATIX2Success()
        {
            WindowsManager.ProcedureResult.DisconnectionFromLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES41", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.ConnectToLORRATIX2);
        }
        private void View_LORRATIX2_DisconnectFromLORRATIX2Error()
        {
            WindowsManager.ProcedureResult.DisconnectionFromLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            // A failed disconnect ends the procedure, while a successful one leads to a reconnect.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES42", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_LORRATIX2_GetLORRATIX2DeviceInfo()
        {
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES27", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            // GetDeviceInfo takes no input. The success handler reads DetectedSerialNumber,
            // DetectedFWVersion, OSName and PraticeSerialNumber from LORRATIX2Module, so those
            // must hold values before it runs.
            pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.GetDeviceInfo, null, out OutputParameters);
        }

        private void View_LORRATIX2_GetLORRATIX2DeviceInfoSuccess()
        {
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            // The label and both tooltips are filled before the checks below. They therefore show
            // the detected serial and firmware even when a check then fails.
            lblLORRATIX2.Text = GlobalizationManager.GetString("STP06_CTL_LBLTMD2_2", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion);

            ttipTooltip.SetToolTip(picLORRATIX2, GlobalizationManager.GetString("STP06_LOG_RES29", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.OSName));
            ttipTooltip.SetToolTip(lblLORRATIX2, GlobalizationManager.GetString("STP06_IDS_RES29", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.OSName));

            // The serial numbers are compared without regard to case, so "AB12" and "ab12" match.
            // Both values must be non-null, or ToLowerInvariant throws. The serial check comes
            // first. When a mismatch is bypassed, SNNotMatch goes straight to
            // StartInstallAngleCheck, so the firmware comparison never runs for that device. On
            // both failure branches the Busy log item is left for the target handler to update.
            if (WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber.ToLowerInvariant() != WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber.ToLowerInvariant())
                SetViewState(ViewStateEnum.GetLORRATIX2DeviceInfoSNNotMatch);

            else if (WindowsManager.ProcedureResult.LORRATIX2Module.MinimumRequiredFWVersion != null && WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion.CompareTo(WindowsManager.ProcedureResult.LORRATIX2Module.MinimumRequiredFWVersion) < 0)
                SetViewState(ViewStateEnum.GetLORRATIX2DeviceInfoFirmwareOutOfDate);

            else
            {
                // This updates the log item added by View_LORRATIX2_GetLORRATIX2DeviceInfo. The same
                // add-then-update pairing is used for every stage here.
                Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES28", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.OSName));
                // This is reached only when the serials match, and either MinimumRequiredFWVersion
                // is null (which skips the firmware check) or CompareTo does not rank the detected
                // version below the minimum.
                SetViewState(ViewStateEnum.StartInstallAngleCheck);
            }
        }
        private void View_LORRATIX2_GetLORRATIX2DeviceInfoError()
        {
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES30", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }
        private void View_LORRATIX2_GetLORRATIX2DeviceInfoFirmwareOutOfDate()
        {
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.LORRATIX2Module.Error = ProcedureResultHelper.DeviceInfoErrorEnum.FirmwareVersionOutOfDate;
            // Exception holds the enum name as text, here "FirmwareVersionOutOfDate", so it can be
            // read even where only the text is kept.
            WindowsManager.ProcedureResult.LORRATIX2Module.Exception = WindowsManager.ProcedureResult.LORRATIX2Module.Error.ToString();
            Icons_Status();

            // The log item names both the detected and the minimum firmware version, so the gap
            // shows without opening the message box.
            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES116", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.MinimumRequiredFWVersion));

            // At the DebugJALVEFEN log level an old firmware is tolerated. The results are put back
            // to success and Running and the procedure continues. Error and Exception keep the
            // FirmwareVersionOutOfDate value that was set above.
            if (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)
            {
                WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.Running;
                SetViewState(ViewStateEnum.StartInstallAngleCheck);
            }
            else
            {
                // The message box is shown before the move to shutdown. LORRATIX2Module.Result and
                // Procedure.Result keep the EndedWithErrors values set above.
                Common.MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX10_DESCRIPTION", WindowsManager.ProcedureResult.LORRATIX2Module.Description, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.MinimumRequiredFWVersion), GlobalizationManager.GetString("STP06_MBOX10_TITLE", WindowsManager.ProcedureResult.LORRATIX2Module.Description), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES05"));
                SetViewState(ViewStateEnum.StartShutdownProcedure);
            }
        }
        private void View_LORRATIX2_GetLORRATIX2DeviceInfoSNNotMatch()
        {
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.LORRATIX2Module.Error = ProcedureResultHelper.DeviceInfoErrorEnum.SerialNumberNotMatch;
            // As in the firmware case, Exception becomes the enum name, here
            // "SerialNumberNotMatch".
            WindowsManager.ProcedureResult.LORRATIX2Module.Exception = WindowsManager.ProcedureResult.LORRATIX2Module.Error.ToString();
            Icons_Status();

            // A serial mismatch is let through at the DebugJALVEFEN level, or when the selected
            // pratica does not have its serial numbers locked. Only a locked pratica in a
            // non-debug run ends the procedure.
            bool checkBypass = (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN || !DataManager.Pratiche.HasSerialNumbersLocked(WindowsManager.SelectedPratica));

            if (checkBypass)
            {
                // Both branches use the same STP06_LOG_RES137 text with the detected and expected
                // serials. Only the icon differs: Warning when bypassed, Error when it ends the
                // procedure.
                Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES137", WindowsManager.ProcedureResult.LORRATIX2Module.Description, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber));
                WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                // Procedure.Result goes back to Running so that later stages do not start from the
                // EndedWithErrors set above. LORRATIX2Module.Error is left as SerialNumberNotMatch.
                WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.Running;
                SetViewState(ViewStateEnum.StartInstallAngleCheck);
            }
            else
            {
                Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES137", WindowsManager.ProcedureResult.LORRATIX2Module.Description, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber));
                // The description is passed three times, in positions one, three and five of the
                // format arguments, around the expected and detected serials.
                Common.MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX14_DESCRIPTION", WindowsManager.ProcedureResult.LORRATIX2Module.Description, WindowsManager.ProcedureResult.LORRATIX2Module.PraticeSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.Description, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.Description), GlobalizationManager.GetString("STP06_MBOX14_TITLE", WindowsManager.ProcedureResult.LORRATIX2Module.Description), CustomMessageBox.IconEnum.Error, GlobalizationManager.GetString("MBOX_IDS_RES05"));
                SetViewState(ViewStateEnum.StartShutdownProcedure);
            }
        }

        private void View_LORRATIX2_StartInstallAngleCheck()
        {
            // Orientation is the result tracked for the angle check. LORRATIX2Module.Result is
            // changed only if the check fails or is aborted.
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES121", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);
            // The accelerometer requests started here are stopped by each of the Success, Error
            // and Aborted handlers. Any new exit from the angle check must also call
            // Plugin_LORRATIX2CommManager_StopAccelerometerDataRequest.
            Plugin_LORRATIX2CommManager_StartAccelerometerDataRequest();

            // The view switches to the AngoloInstallazione step and hides ConfigurazioneSistema.
            // All three exit handlers show ConfigurazioneSistema again. No next state is set here.
            On_Step(WindowsManager.StepEnum.AngoloInstallazione);
            On_Hide(WindowsManager.StepEnum.ConfigurazioneSistema);
        }
        private void View_LORRATIX2_InstallAngleCheckNewData()
        {
            // Each new accelerometer sample passes accelDataNotify to the shown step through
            // On_Notify. The view state and the results stay as they are.
            On_Notify(accelDataNotify);
        }
        private void View_LORRATIX2_InstallAngleCheckSuccess()
        {
            // Orientation stays Running because the orientation has not been sent yet. Only
            // View_LORRATIX2_InstallAngleSendConfToLORRATIX2Success sets it to EndedSuccessfully.
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.Running;

            Plugin_LORRATIX2CommManager_StopAccelerometerDataRequest();

            // ConfigurazioneSistema is shown again before Icons_Status and NavigationBar_Refresh,
            // so both act on the restored step.
            On_Show(WindowsManager.StepEnum.ConfigurazioneSistema);
            Icons_Status();
            NavigationBar_Refresh();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES122", WindowsManager.ProcedureResult.LORRATIX2Module.Description));
            SetViewState(ViewStateEnum.InstallAngleSendConfToLORRATIX2);
        }
        private void View_LORRATIX2_InstallAngleCheckError()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

            Plugin_LORRATIX2CommManager_StopAccelerometerDataRequest();

            // Only the error path sends the AngoloInstallazione step to idle. The abort path also
            // skips NavigationBar_Refresh.
            On_SendToIdle(WindowsManager.StepEnum.AngoloInstallazione);
            On_Show(WindowsManager.StepEnum.ConfigurazioneSistema);
            Icons_Status();
            NavigationBar_Refresh();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES135", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }
        private void View_LORRATIX2_InstallAngleCheckAborted()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            WindowsManager.ProcedureResult.LORRATIX2Module.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
            // EndedByUserAbort in Procedure.Result is the value View_PluginsUnloadSuccess maps to
            // ProcedureFinishedAbort. Unlike View_WarningLORRATIX2PoweredOnAborted, this abort
            // still goes through StartShutdownProcedure.
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

            Plugin_LORRATIX2CommManager_StopAccelerometerDataRequest();

            On_Show(WindowsManager.StepEnum.ConfigurazioneSistema);
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES127", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_LORRATIX2_InstallAngleSendConfToLORRATIX2()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES144", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);
            // The three vehicle axes are sent as an object array in the order 1, 2, 3, and the
            // order matters to the SetDeviceOrientation action.
            object[] inputParams = new object[] {WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis1,
                                                 WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis2,
                                                 WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.VehicleAxis3};
            // No next state is set here. The send success or error state decides whether the flow
            // goes on to the factory default or to shutdown.
            pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.SetDeviceOrientation, inputParams, out OutputParameters);
        }
        private void View_LORRATIX2_InstallAngleSendConfToLORRATIX2Success()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES145", WindowsManager.ProcedureResult.LORRATIX2Module.DetectedSerialNumber, WindowsManager.ProcedureResult.LORRATIX2Module.DetectedFWVersion, WindowsManager.ProcedureResult.LORRATIX2Module.OSName));

            // Only after the orientation is stored does the flow reset the device to factory
            // default.
            SetViewState(ViewStateEnum.SetLORRATIX2ToFactoryDefault);
        }
        private void View_LORRATIX2_InstallAngleSendConfToLORRATIX2Error()
        {
            WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES146", WindowsManager.ProcedureResult.LORRATIX2Module.Description));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_LORRATIX2_SetLORRATIX2ToFactoryDefault()
        {
            WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES31", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            int timeout;
            // The countdown covers all three device phases. For example, settings of 10, 20 and 30
            // start the countdown at 60, in whatever unit these settings use.
            timeout = SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout
                + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout
                + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.FormatFileSystem;

            // Both View_LORRATIX2_SetLORRATIX2ToFactoryDefaultSuccess and
            // View_LORRATIX2_SetLORRATIX2ToFactoryDefaultError call Countdown_Stop, so any new exit from
            // this state must call it too.
            Countdown_Start(timeout);

            // The three timeouts are passed separately, in the same order as they are summed
            // above. The fourth value is true only on a diagnosis retry (diagnosisRetryCounter
            // above zero) at the DebugJALVEFEN log level.
            InputParameters = new object[] { SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout,
                                             SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout,
                                             SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.FormatFileSystem,
                                             (this.diagnosisRetryCounter > 0) && (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)};
            // No next state is set here. The flow waits in this state, with the countdown running,
            // until a factory default outcome state is entered.
            pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.FactoryDefault, InputParameters, out OutputParameters);
        }
        private void View_LORRATIX2_SetLORRATIX2ToFactoryDefaultSuccess()
        {
            WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            Countdown_Stop();
            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES32"));

            // The diagnosis configuration decides the branch. With diagnosis enabled the flow
            // starts diagnosis; otherwise it goes straight to the component test.
            if (WindowsManager.DiagConfiguration.HasDiagnosisEnabled)
                SetViewState(ViewStateEnum.StartDiagnosisProcess);
            else
                SetViewState(ViewStateEnum.ComponentsTestStart);
        }
        private void View_LORRATIX2_SetLORRATIX2ToFactoryDefaultError()
        {
            WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            Countdown_Stop();
            Icons_Status();

            // The log text includes LORRATIX2FactoryDefault.Error, so that value should be set before
            // this state is entered.
            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES33", WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Error.ToString()));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        private void View_LORRATIX2_StartDiagnosisProcess()
        {
            // Diagnosis.Result is set to Running here, and the following stages carry it on from
            // DiagnosisProcessStart.
            WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.Running;
            Icons_Status();

            // The retry counter is logged at Debug level. The same counter also sets the fourth
            // factory default parameter, so the value logged here shows whether that flag could
            // have been true.
            LogManager.Log(LogManager.GetCurrentMethodName(), "diagnosis retry counter: " + this.diagnosisRetryCounter.ToString(), LogManager.LogTypeEnum.Debug);
            // Unlike the other stage starts, this log item is added with a Success icon rather
            // than Busy. It is a finished entry, not one waiting for an update.
            Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES71"), null);

            // Moving to DiagnosisProcessStart ends the work of these handlers. The diagnosis
            // process takes over from there.
            SetViewState(ViewStateEnum.DiagnosisProcessStart);
        }
        #endregion
    }
}
