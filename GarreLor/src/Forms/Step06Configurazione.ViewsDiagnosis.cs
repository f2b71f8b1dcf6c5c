/*
 * Handles each stage event that the LORRATIX2 communication plugin raises while a diagnosis runs:
 * start, sending diagnostic system files, the TMDnano power prompt, connection, MAP file creation
 * and receipt, DIAG file creation and the components test. Each handler first writes a stage
 * result into the shared WindowsManager.ProcedureResult, then calls Icons_Status, then adds or
 * rewrites a line in the on-screen log. A Started handler usually adds a new log item, and the
 * Progress, Success and Error handlers that follow overwrite that same last item, so the events
 * must arrive in that order. Countdown_Start and Countdown_Stop bracket the connection and each
 * MAP file. Only a few handlers move the form to another view state through SetViewState.
 */
namespace GarreLor.Forms
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.ComponentModel;

	using GarreLor.Classes;
	using static GarreLor.Classes.Common;
	using static GarreLor.Classes.PluginManager;
	using static GarreLor.Classes.SettingsManager;

	using GarreLor.Database;

	public partial class Step06Configurazione : ChildTemplate
	{
		//####################################################################################################
		#region LORRATIX2 EVENTS - View_<Plugin name>_<Event name> ...
		//####################################################################################################
		#region DIAGNOSIS PROCESS

		private void View_LORRATIX2_DiagnosisProcessStart()
		{
			Icons_Status();

			// The position of each entry is the contract with the plugin, so reordering breaks how
			// the command reads it. The last entry is true only from a second pass onward, because
			// diagnosisRetryCounter is raised only when a whole batch of diagnostic system files
			// was sent successfully, and only at the DebugJALVEFEN log level.
			InputParameters = new object[] { 
				WindowsManager.DiagConfiguration,
				ApplicationSettings.LORRATIX2CommManagerSettings.StartDiagnosisTimeout,
				ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout,
				ApplicationSettings.LORRATIX2CommManagerSettings.ConnectToLORRATIXNanoTimeout,
				ApplicationSettings.LORRATIX2CommManagerSettings.CreateMAPFileTimeout,
				WindowsManager.ProcedureResult.TMDnanoModule.MinimumRequiredFWVersion,
				diagnosisRetryCounter > 0 && LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN
			};

			// The action ID is the enum cast to int. OutputParameters is a shared field that this
			// call fills, and nothing here reads it.
			pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.StartDiagnosis, InputParameters, out OutputParameters);
		}

		/// <summary>
		/// This handler takes the event without changing any result or log line.
		/// </summary>
		private void View_LORRATIX2_DiagnosisProcessStarted()
		{
		}

		private void View_LORRATIX2_DiagnosisProcessSuccess()
		{
			// Only the Diagnosis result is set on success. The overall Procedure result is left as
			// it is, while the error and abort handlers also mark Procedure.
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			Icons_Status();
			Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES72"));

			// On success the flow continues to the components test. The error and abort paths
			// below go to shutdown instead.
			SetViewState(ViewStateEnum.ComponentsTestStart);
		}

		private void View_LORRATIX2_DiagnosisProcessError()
		{
			// A failed diagnosis marks both the Diagnosis stage and the whole Procedure as ended
			// with errors.
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES73"));

			SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		private void View_LORRATIX2_DiagnosisProcessAbortedByUser()
		{
			// A user abort is recorded on both Diagnosis and Procedure, in the same way as the
			// error path but with the abort value.
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

			Icons_Status();
			Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES74"));

			SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		#endregion

		#region SENDING DIAGNOSIS FILES

		private void View_LORRATIX2_SendDiagSystemFilesToDeviceStarted()
		{
			// Only the SendDiagSystemFiles sub-result changes here. The log line names the
			// LORRATIX2 module by its description.
			WindowsManager.ProcedureResult.Diagnosis.SendDiagSystemFiles.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES75", WindowsManager.ProcedureResult.LORRATIX2Module.Description));
		}

		private void View_LORRATIX2_SendDiagSystemFileToDeviceStarted()
		{
			string message = null;

			Icons_Status();

			// FileInfo throws if CurrentFile.FileName is null or empty, so the plugin must set the
			// current file before raising this event.
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(WindowsManager.ProcedureResult.SendedFiles.CurrentFile.FileName);
			// This strips the extension: for "abc.bin", Name is "abc.bin" and Extension is ".bin",
			// so Substring(0, 7 - 4) gives "abc". A name without an extension is kept whole,
			// because Extension is then empty.
			string fileName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);

			// Index 1 gets its own message. Every later file shows its index and the total each
			// minus one, so index 3 of 5 is logged as "2" of "4" and the first file is left out of
			// the count.
			if (WindowsManager.ProcedureResult.SendedFiles.CurrentFile.CurrentIndex == 1)
				message = GlobalizationManager.GetString("STP06_LOG_RES156");
			else
				message = GlobalizationManager.GetString("STP06_LOG_RES78", (WindowsManager.ProcedureResult.SendedFiles.CurrentFile.CurrentIndex - 1).ToString(), 
																		(WindowsManager.ProcedureResult.SendedFiles.CurrentFile.TotalIndex - 1).ToString(), 
																		 fileName);

			Log_AddNewItem(LogIconEnum.Current, message);
		}

		private void View_LORRATIX2_SendDiagSystemFileToDeviceProgress()
		{
			Icons_Status();
			// The "0" format rounds the progress to a whole number, for example 42.6 becomes "43".
			// The result is put into sendFileProgressLabel, which overwrites the line that the
			// per-file Started handler added.
			Log_UpdateLastItem(LogIconEnum.Busy, null, string.Format(sendFileProgressLabel, WindowsManager.ProcedureResult.SendedFiles.CurrentFile.Progress.ToString("0")));
		}

		private void View_LORRATIX2_SendDiagSystemFileToDeviceSuccess()
		{
			Icons_Status();
			// Replaces the progress line for the current file with its success text.
			Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES80"));
		}

		private void View_LORRATIX2_SendDiagSystemFileToDeviceError()
		{
			// A single file failure marks Diagnosis and Procedure but leaves the
			// SendDiagSystemFiles sub-result unchanged. That sub-result is set by the batch
			// handlers below, and this handler changes no view state.
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES81"));
		}

		private void View_LORRATIX2_SendDiagSystemFilesToDeviceSuccess()
		{
			WindowsManager.ProcedureResult.Diagnosis.SendDiagSystemFiles.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			// This is the only place in this file where the counter is raised, and it happens only
			// after a whole batch has been sent successfully.
			diagnosisRetryCounter++;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES76"));
		}

		private void View_LORRATIX2_SendDiagSystemFilesToDeviceError()
		{
			// A batch failure marks the sub-result, the Diagnosis stage and the whole Procedure.
			WindowsManager.ProcedureResult.Diagnosis.SendDiagSystemFiles.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Error, GlobalizationManager.GetString("STP06_LOG_RES77"));
		}

		#endregion

		#region WARNINGS

		private void View_WarningTMDnanoPoweredOn()
		{
			CustomMessageBox.DialogResultEnum dialogResult = CustomMessageBox.DialogResultEnum.NoButton;
			bool powerLORRATIXNano = false;

			WindowsManager.ProcedureResult.Warnings.TMDnano.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			// Adds a Current log item that the Confirmed or Aborted handler later overwrites with
			// the outcome.
			Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES04", (WindowsManager.ProcedureResult.TMDnanoModule.Description)));

			CustomMessageBox.IconEnum iconType = CustomMessageBox.IconEnum.None;

			// The dialog icon comes from the articles of the current file. If diagnosis is not
			// enabled, the error icon is shown. Otherwise the 12V family is checked first, so it
			// wins when both families are present, and None stays when neither is present.
			if (!DataManager.Pratiche.HasDiagnosisEnabled(WindowsManager.ArticoliPratica))
				iconType = CustomMessageBox.IconEnum.Error;
			else
			{
				if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano12v))
					iconType = CustomMessageBox.IconEnum.TMDnano12V;
				else if (DataManager.Pratiche.HasArticlesFamilyType(WindowsManager.ArticoliPratica, IDFamiglieArticoliEnum.LORRATIX2nano24v))
					iconType = CustomMessageBox.IconEnum.TMDnano24V;
			}

			dialogResult = Common.MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX03_DESCRIPTION", WindowsManager.ProcedureResult.TMDnanoModule.Description, GlobalizationManager.GetString("STP06_IDS_RES01")),
											GlobalizationManager.GetString("STP06_MBOX03_TITLE", WindowsManager.ProcedureResult.TMDnanoModule.Description),
											iconType,
											GlobalizationManager.GetString("MBOX_IDS_RES03"),
											GlobalizationManager.GetString("MBOX_IDS_RES05"));

			// Bypassed is treated the same as the first button. Every other result, including
			// NoButton, sends false.
			if (dialogResult == CustomMessageBox.DialogResultEnum.FirstButton || dialogResult == CustomMessageBox.DialogResultEnum.Bypassed)
				powerLORRATIXNano = true;
			else
				powerLORRATIXNano = false;

			// The user's choice goes back to the plugin as a single bool in a new parameter array.
			pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.LORRATIXNanoUserConfirmSelection, new object[] { powerLORRATIXNano }, out OutputParameters);
		}

		private void View_WarningTMDnanoPoweredOnConfirmed()
		{
			WindowsManager.ProcedureResult.Warnings.TMDnano.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			// Rewrites the item added by View_WarningTMDnanoPoweredOn and marks the warning stage
			// as passed.
			Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES08"));
		}

		private void View_WarningTMDnanoPoweredOnAborted()
		{
			WindowsManager.ProcedureResult.Warnings.TMDnano.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

			// A refusal is logged with a warning icon, and the warning stage is recorded as a user
			// abort.
			Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES02"));
		}

		#endregion

		#region CONNECTION TO TMDnano

		private void View_LORRATIX2_ConnectToTMDnano()
		{
			int totalTimeout;

			// Connecting to the TMDnano is tracked on two results at once: the CreateDiagConf
			// stage of Diagnosis and the TMDnano module itself.
			WindowsManager.ProcedureResult.Diagnosis.CreateDiagConf.Result = ProcedureResultHelper.ResultEnum.Running;
			WindowsManager.ProcedureResult.TMDnanoModule.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES82", (WindowsManager.ProcedureResult.TMDnanoModule.Description)));

			// One countdown covers connecting, loading the configuration and starting the
			// diagnosis, so the three timeouts are added together: for example 30 + 20 + 10 gives
			// 60. Either the success or the error handler stops it.
			totalTimeout = ApplicationSettings.LORRATIX2CommManagerSettings.ConnectToLORRATIXNanoTimeout + ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout + ApplicationSettings.LORRATIX2CommManagerSettings.StartDiagnosisTimeout;
			Countdown_Start(totalTimeout);
		}

		private void View_LORRATIX2_ConnectToTMDnanoSuccess()
		{
			WindowsManager.ProcedureResult.Diagnosis.CreateDiagConf.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			WindowsManager.ProcedureResult.TMDnanoModule.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			Countdown_Stop();
			Icons_Status();
			// The icon stays Busy even on success, because more stages follow. The serial number,
			// MAC address and detected firmware version fill the message in that order.
			Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES83", new string[] {	WindowsManager.ProcedureResult.TMDnanoModule.SerialNumber,
																														WindowsManager.ProcedureResult.TMDnanoModule.MACAddress, 
																														WindowsManager.ProcedureResult.TMDnanoModule.DetectedFWVersion } ));
		}

		private void View_LORRATIX2_ConnectToTMDnanoError()
		{
			WindowsManager.ProcedureResult.Diagnosis.CreateDiagConf.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.TMDnanoModule.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Countdown_Stop();
			Icons_Status();

			// Each failing stage has its own message. Some use the LORRATIX2 description and others the
			// TMDnano description, so check which module a new message names.
			switch (WindowsManager.ProcedureResult.TMDnanoModule.Error)
			{
				// Each case rewrites the Current item that View_LORRATIX2_ConnectToTMDnano added.
				case ProcedureResultHelper.DiagnosisErrorEnum.StopDiag:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES138"));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.CreateCFG:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES139"));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.SendCFGFile:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES140", WindowsManager.ProcedureResult.LORRATIX2Module.Description));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.LoadCFG:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES141"));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.StartDiag:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES142"));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.VerifyConnection:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES129", WindowsManager.ProcedureResult.TMDnanoModule.Description));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.ConnectionTimeout:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES130", WindowsManager.ProcedureResult.LORRATIX2Module.Description));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.GetLORRATIXNanoFwVersion:
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES143", WindowsManager.ProcedureResult.TMDnanoModule.Description));
					break;
				case ProcedureResultHelper.DiagnosisErrorEnum.LORRATIXNanoFwVersionOutOfDate:
					// The detected firmware version comes first and the minimum required version
					// second, matching the order of the message arguments.
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES116", new string[] {	WindowsManager.ProcedureResult.TMDnanoModule.DetectedFWVersion, 
																																	WindowsManager.ProcedureResult.TMDnanoModule.MinimumRequiredFWVersion }));
					break;
				default:
					// Any error value without its own case, including enum members added later, is
					// logged by its enum name from ToString.
					Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES84", WindowsManager.ProcedureResult.TMDnanoModule.Error.ToString()));
					break;
			}
		}

		#endregion

		#region CREATE AND RECEIVE MAP FILES

		private void View_LORRATIX2_CreateMAPFilesStarted()
		{
			// Marks the MAP files stage as running for the whole batch. The per-file handlers
			// below do not change this result.
			WindowsManager.ProcedureResult.MAPFiles.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			LogManager.Log(LogManager.GetCurrentMethodName(), "starting create MAP files for given diagnostic systems",LogManager.LogTypeEnum.Debug);
			Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES86", (WindowsManager.ProcedureResult.LORRATIX2Module.Description)));
		}

		private void View_LORRATIX2_CreateMAPFileStarted()
		{
			Icons_Status();

			// The file name comes from the path held in Sistema.Sistema. The extension is stripped
			// in the same way as for the sent files.
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(WindowsManager.ProcedureResult.MAPFiles.CurrentFile.Sistema.Sistema);
			string fileName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);
			// Unlike the sent files, the MAP file index and total are shown as they are, so file 2
			// of 5 reads "2" and "5".
			Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES89", WindowsManager.ProcedureResult.MAPFiles.CurrentFile.CurrentIndex.ToString(), WindowsManager.ProcedureResult.MAPFiles.CurrentFile.TotalIndex.ToString(), fileName));

			// This countdown is not stopped when creation succeeds. It keeps running through the
			// receive step and is stopped only by the receive handlers or by a creation error.
			Countdown_Start(ApplicationSettings.LORRATIX2CommManagerSettings.CreateMAPFileTimeout);
		}

		private void View_LORRATIX2_CreateMAPFileSuccess()
		{
			Icons_Status();
			LogManager.Log(LogManager.GetCurrentMethodName(),"MAP file created successfully",LogManager.LogTypeEnum.Debug);
			Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES90"));
		}

		private void View_LORRATIX2_CreateMAPFileError()
		{
			string message = null;

			Countdown_Stop();
			Icons_Status();
			// Error is a string, so "0x" is joined to it as text with no number conversion.
			LogManager.Log(LogManager.GetCurrentMethodName(), "error creating MAP file on diag system: 0x" + WindowsManager.ProcedureResult.MAPFiles.CurrentFile.Error.ToString(), LogManager.LogTypeEnum.Debug);

			// The message is a general failure line, then a line break, then the specific cause
			// chosen below.
			message = GlobalizationManager.GetString("STP06_LOG_RES91") + "\n";

			switch (WindowsManager.ProcedureResult.MAPFiles.CurrentFile.Error)
			{
				// The codes are matched as exact strings. "-4" reuses the message for the
				// connection timeout naming the LORRATIX2 module, and "-5" reuses the message for
				// the connection check naming the TMDnano.
				case "-3":
					message += GlobalizationManager.GetString("STP06_LOG_RES128");
					break;
				case "-4":
					message += GlobalizationManager.GetString("STP06_LOG_RES130", WindowsManager.ProcedureResult.LORRATIX2Module.Description);
					break;
				case "-5":
					message += GlobalizationManager.GetString("STP06_LOG_RES129", WindowsManager.ProcedureResult.TMDnanoModule.Description);
					break;
				default:
					// Any other code is shown as text after "0x", so "1F" appears as "0x1F".
					message += GlobalizationManager.GetString("STP06_LOG_RES131", "0x" + WindowsManager.ProcedureResult.MAPFiles.CurrentFile.Error);
					break;
			}

			Log_UpdateLastItem(LogIconEnum.Error, null, message);
		}

		private void View_LORRATIX2_ReceiveMAPFileStarted()
		{
			Icons_Status();
			// Rewrites the per-file line while the countdown started at creation is still running.
			Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES101"));
		}

		private void View_LORRATIX2_ReceiveMAPFileSuccess()
		{
			Countdown_Stop();
			Icons_Status();
			Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES102"));
		}

		private void View_LORRATIX2_ReceiveMAPFileError()
		{
			Countdown_Stop();
			Icons_Status();
			Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES103"));
		}

		private void View_LORRATIX2_CreateMAPFileMatchResult()
		{
			DiagManager.MAPResultEnum result = DiagManager.MAPResultEnum.DiagFileMAPNotFound;
			string message = null;
			LogIconEnum logIconEnum = LogIconEnum.Success;

			// The starting values are only placeholders, because the helper sets all three out
			// values. Only the message and icon are used here, and the result code is ignored.
			DiagConfiguration_GetMAPFileResult(WindowsManager.ProcedureResult.MAPFiles.CurrentFile.Sistema, out result, out message, out logIconEnum);

			Icons_Status();
			Log_UpdateLastItem(logIconEnum, null, message);
		}

		private void View_LORRATIX2_CreateMAPFilesSuccess()
		{
			// The stage is recorded as successful before the match is checked, so a mismatch
			// between MAP and diagnostic files only changes the icon and text and not this result.
			WindowsManager.ProcedureResult.MAPFiles.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			DiagManager.MAPResultEnum result = DiagManager.MAPResultEnum.DiagFileMAPNotFound;
			string overrideMessage = null;
			string requireMessage = null;
			LogIconEnum logIconEnum = LogIconEnum.Success;

			// The combined result is taken over the whole diagnostic configuration. requireMessage
			// from this call becomes the third argument of the log item added below.
			DiagConfiguration_GetMAPFilesResult(WindowsManager.DiagConfiguration, out result, out requireMessage, out logIconEnum);

			Icons_Status();
			LogManager.Log(LogManager.GetCurrentMethodName(), "finished creating MAP files for given diagnostic systems", LogManager.LogTypeEnum.Debug);
			Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES87"));

			// STP06_LOG_RES104 is used as a format template. The switch fills its placeholder with
			// a phrase for the result, and a result outside the four cases leaves the template
			// text as fetched.
			overrideMessage = GlobalizationManager.GetString("STP06_LOG_RES104");

			switch (result)
			{
				case DiagManager.MAPResultEnum.MAPAndDiagFileMatch:
					overrideMessage = string.Format(overrideMessage, GlobalizationManager.GetString("STP06_LOG_RES105"));
					break;
				case DiagManager.MAPResultEnum.MAPAndDiagFileDoNotMatch:
					overrideMessage = string.Format(overrideMessage, GlobalizationManager.GetString("STP06_LOG_RES106"));
					break;
				case DiagManager.MAPResultEnum.MAPFileNotFound:
					overrideMessage = string.Format(overrideMessage, GlobalizationManager.GetString("STP06_LOG_RES107"));
					break;
				case DiagManager.MAPResultEnum.DiagFileMAPNotFound:
					overrideMessage = string.Format(overrideMessage, GlobalizationManager.GetString("STP06_LOG_RES108"));
					break;
			}

			Log_AddNewItem(logIconEnum, overrideMessage, requireMessage);
		}

		private void View_LORRATIX2_CreateMAPFilesError()
		{
			// A batch failure marks the MAP stage, the Diagnosis stage and the whole Procedure.
			WindowsManager.ProcedureResult.MAPFiles.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			LogManager.Log(LogManager.GetCurrentMethodName(), "error creating MAP files for given diagnostic systems", LogManager.LogTypeEnum.Debug);
			Log_AddNewItem(LogIconEnum.Error, GlobalizationManager.GetString("STP06_LOG_RES88"));
		}

		#endregion

		#region CREATE AND RECEIVE DIAGNOSIS FILE

		private void View_LORRATIX2_CreateDIAGFileStarted()
		{
			// The Current item added here is rewritten in turn by the send and create handlers
			// until the final success or error.
			WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES93"));
		}

		private void View_LORRATIX2_SendDIAGFileStarted()
		{
			Icons_Status();
			Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES109"));
		}

		private void View_LORRATIX2_SendDIAGFileSuccess()
		{
			Countdown_Stop();
			Icons_Status();
			// The icon stays Busy after the send, because only
			// View_LORRATIX2_CreateDIAGFileSuccess sets the final Success icon.
			Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES110"));
		}

		private void View_LORRATIX2_SendDIAGFileError()
		{
			Countdown_Stop();
			Icons_Status();
			// A send error only logs the failure. The DIAGFile, Diagnosis and Procedure results
			// are set by View_LORRATIX2_CreateDIAGFileError.
			Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES111", WindowsManager.ProcedureResult.DIAGFile.Error.ToString()));
		}

		private void View_LORRATIX2_CreateDIAGFileSuccess()
		{
			WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			Icons_Status();
			Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES94"));
		}

		private void View_LORRATIX2_CreateDIAGFileError()
		{
			WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Diagnosis.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			// The same DIAGFile.Error value fills this message as in the send error handler.
			Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES95", WindowsManager.ProcedureResult.DIAGFile.Error.ToString()));
		}

		#endregion

		#region COMPONENTS TEST

		private void View_LORRATIX2_ComponentsTestStart()
		{
			// The start is logged with a Success icon, and the form moves straight on to the
			// GPS/GPRS warning view.
			WindowsManager.ProcedureResult.TestComponents.Result = ProcedureResultHelper.ResultEnum.Running;

			Icons_Status();
			Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES46"));

			SetViewState(ViewStateEnum.WarningGPSGPRS);
		}

		private void View_LORRATIX2_ComponentsTestSuccess()
		{
			WindowsManager.ProcedureResult.TestComponents.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

			Icons_Status();
			Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES47"));

			// After success, the external kits test runs only when the file's articles include
			// external kits. Otherwise the form goes to LoadTemplateConfiguration, passing true as
			// the second argument.
			if (DataManager.Pratiche.HasExternalKits(WindowsManager.ArticoliPratica))
				SetViewState(ViewStateEnum.ExternalKitsTestStart);
			else
				SetViewState(ViewStateEnum.LoadTemplateConfiguration, true);
		}

		private void View_LORRATIX2_ComponentsTestError()
		{
			WindowsManager.ProcedureResult.TestComponents.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			// A components test failure marks the whole Procedure and goes to shutdown, and the
			// external kits test is skipped.
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

			Icons_Status();
			Log_AddNewItem(GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES48"));

			SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		#endregion
		#endregion
	}
}
