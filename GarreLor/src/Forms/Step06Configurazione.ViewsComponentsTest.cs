/*
 * Handles each view state of the configuration step's components-test phase, using the shared
 * WindowsManager.ProcedureResult record, status icons, a log list, a countdown and the LORRATIX2
 * communication plugin. A GPS/GPRS warning dialog comes first; confirming it asks the plugin to
 * run the device tests, and separate handlers record the start, success or error of the GPS
 * antenna, GPS module and GPRS module tests. The external kits test then builds the list of
 * expected kits, sends it to the plugin and gets per-kit result handlers for TRFID, keypad and
 * temperature sensors. Success moves on to LoadTemplateConfiguration, while an error or user abort
 * marks the whole procedure and moves to StartShutdownProcedure. "Started" handlers add a log
 * entry with Log_AddNewItem, and the matching result handlers rewrite it with Log_UpdateLastItem.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using GarreLor.Classes;
using static GarreLor.Classes.Common;
using static GarreLor.Classes.PluginManager;

namespace GarreLor.Forms
{
	public partial class Step06Configurazione : ChildTemplate
	{
		/// <summary>
		/// Records a user abort during the components test. previousViewState decides which
		/// sub-results change: either GPS state marks both GPS results, the GPRS state marks only
		/// GPRS, and WarningGPSGPRS or any other state leaves the sub-results as they are.
		/// </summary>
		private void View_LORRATIX2_ComponentsTestAbortedByUser()
		{
			switch (this.previousViewState)
			{
				case ViewStateEnum.GPSAntennaTestStarted:
				case ViewStateEnum.GPSModuleTestStarted:

					// Both GPS entries are set whichever of the two GPS tests was running, and the
					// running test's log entry gets the abort text.
					WindowsManager.ProcedureResult.GPSAntenna.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
					WindowsManager.ProcedureResult.GPSModule.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
					this.Log_UpdateLastItem(this.GetProcedureResultLogIcon(), null, GlobalizationManager.GetString("STP06_LOG_RES59"));
					break;

				case ViewStateEnum.GPRSModuleTestStarted:

					WindowsManager.ProcedureResult.GPRSModule.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;					
					this.Log_UpdateLastItem(this.GetProcedureResultLogIcon(), null, GlobalizationManager.GetString("STP06_LOG_RES59"));
					break;

				case ViewStateEnum.WarningGPSGPRS:

					break;
			}

			// These two results are set for every previous state, and before Icons_Status and
			// GetProcedureResultLogIcon, so the icons and the new log entry show the aborted
			// outcome.
			WindowsManager.ProcedureResult.TestComponents.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;

			this.Icons_Status();
			this.Log_AddNewItem(this.GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES49"), null);
			// The abort always ends in the shutdown state rather than returning to an earlier
			// step.
			this.SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		/// <summary>
		/// Asks the user to confirm before the GPS/GPRS device tests run. The warning result is set
		/// to Running and a Current log entry is added first, so the icons show the pending
		/// question while the modal box is open.
		/// </summary>
		private void View_WarningGPSGPRS()
		{
			// Starts as NoButton; Show overwrites it, and anything other than the two accepted
			// values below counts as a refusal.
			CustomMessageBox.DialogResultEnum result = CustomMessageBox.DialogResultEnum.NoButton;

			WindowsManager.ProcedureResult.Warnings.GPSGPRS.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES157"), null);
			
			result = GarreLor.Classes.Common.MessageBox.Show(GlobalizationManager.GetString("STP06_MBOX15_DESCRIPTION"), GlobalizationManager.GetString("STP06_MBOX15_TITLE"),
																		CustomMessageBox.IconEnum.GPS, GlobalizationManager.GetString("MBOX_IDS_RES04"), GlobalizationManager.GetString("MBOX_IDS_RES05"));

			// Bypassed is treated the same as pressing the first button, so a box that is not
			// shown still lets the tests proceed.
			if ((result == CustomMessageBox.DialogResultEnum.FirstButton) || (result == CustomMessageBox.DialogResultEnum.Bypassed))
			{
				this.SetViewState(ViewStateEnum.WarningGPSGPRSConfirmed);
			}
			else
			{
				this.SetViewState(ViewStateEnum.WarningGPSGPRSAborted);
			}
		}

		/// <summary>
		/// Marks the warning as accepted and starts the device tests through the plugin. This
		/// handler sets no next view state.
		/// </summary>
		private void View_WarningGPSGPRSConfirmed()
		{			
			WindowsManager.ProcedureResult.Warnings.GPSGPRS.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Log_UpdateLastItem(LogIconEnum.Success,null, GlobalizationManager.GetString("STP06_LOG_RES158"));

			// Positional array: GPS antenna, GPS module and GPRS module timeouts in that order,
			// then the literal "W". Reordering the elements changes which timeout lands in which
			// slot.
			InputParameters = new object[]{SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPSAntennaTimeout,
											SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPSModuleTimeout,
											SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPRSModuleTimeout,
											"W"};
			// InputParameters and OutputParameters are shared fields that each Execute call in
			// this class replaces.
			pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.StartDeviceTest, InputParameters, out OutputParameters);
		}

		/// <summary>
		/// Refusal path: the warning entry gets a Warning icon, and the generic abort handler then
		/// sets the overall results and starts shutdown.
		/// </summary>
		private void View_WarningGPSGPRSAborted()
		{
			WindowsManager.ProcedureResult.Warnings.GPSGPRS.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
			this.Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES159"));

			this.SetViewState(ViewStateEnum.ComponentsTestAbortedByUser);
		}

		/// <summary>
		/// Unlike the GPS module and GPRS tests, the antenna test starts no countdown here.
		/// </summary>
		private void View_LORRATIX2_DeviceGPSAntennaTestStarted()
		{
			WindowsManager.ProcedureResult.GPSAntenna.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES50"), null);
		}

		private void View_LORRATIX2_DeviceGPSAntennaTestSuccess()
		{
			WindowsManager.ProcedureResult.GPSAntenna.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Icons_Status();
			this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES51"));
		}

		private void View_LORRATIX2_DeviceGPSAntennaTestError()
		{
			WindowsManager.ProcedureResult.GPSAntenna.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Icons_Status();
			this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES52"));
		}

		/// <summary>
		/// The countdown length is GPSModuleTimeout. The Stopped and Restarted handlers below pause
		/// it and start it again with the same full value.
		/// </summary>
		private void View_LORRATIX2_DeviceGPSModuleTestStarted()
		{
			WindowsManager.ProcedureResult.GPSModule.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES53"), null);
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPSModuleTimeout);
		}

		private void View_LORRATIX2_DeviceGPSModuleTestStopped()
		{
			this.Countdown_Stop();
		}

		/// <summary>
		/// Calls Countdown_Start again with the full GPSModuleTimeout, not with any remaining time.
		/// </summary>
		private void View_LORRATIX2_DeviceGPSModuleTestRestarted()
		{
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPSModuleTimeout);
		}

		/// <summary>
		/// Each result handler stops the countdown before Icons_Status, so the timer does not keep
		/// running after the outcome is known.
		/// </summary>
		private void View_LORRATIX2_DeviceGPSModuleTestSuccess()
		{
			WindowsManager.ProcedureResult.GPSModule.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Countdown_Stop();
			this.Icons_Status();
			// The UTC time of the fix is formatted as year-month-day with a 24-hour clock and
			// passed with latitude and longitude as the three format arguments of the localized
			// text.
			this.Log_UpdateLastItem(LogIconEnum.Success, null,GlobalizationManager.GetString("STP06_LOG_RES54", WindowsManager.ProcedureResult.GPSModule.UTCDateTime.ToString("yyyy-MM-dd HH:mm:ss"), WindowsManager.ProcedureResult.GPSModule.Latitude, WindowsManager.ProcedureResult.GPSModule.Longitude));
		}

		private void View_LORRATIX2_DeviceGPSModuleTestError()
		{
			WindowsManager.ProcedureResult.GPSModule.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();
			// The error is shown by its enum name through ToString.
			this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES55", WindowsManager.ProcedureResult.GPSModule.Error.ToString()));
		}

		/// <summary>
		/// Uses GPRSModuleTimeout for the countdown, separate from the GPS module timeout.
		/// </summary>
		private void View_LORRATIX2_DeviceGPRSModuleTestStarted()
		{
			WindowsManager.ProcedureResult.GPRSModule.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES56"), null);
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.GPRSModuleTimeout);
		}

		private void View_LORRATIX2_DeviceGPRSModuleTestSuccess()
		{
			WindowsManager.ProcedureResult.GPRSModule.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Countdown_Stop();
			this.Icons_Status();
			// IMEI, CCID and signal level come from the GPRS result record.
			this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES57", WindowsManager.ProcedureResult.GPRSModule.IMEI, 
																											WindowsManager.ProcedureResult.GPRSModule.CCID, 
																											WindowsManager.ProcedureResult.GPRSModule.SignalLevel.ToString()));				
		}

		private void View_LORRATIX2_DeviceGPRSModuleTestError()
		{
			WindowsManager.ProcedureResult.GPRSModule.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();
			// Error, LORRATIX status and signal level are all converted with ToString for the
			// localized text.
			this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES58", WindowsManager.ProcedureResult.GPRSModule.Error.ToString(),
																									WindowsManager.ProcedureResult.GPRSModule.LORRATIXStatus.ToString(),
																									WindowsManager.ProcedureResult.GPRSModule.SignalLevel.ToString()));
		}

		/// <summary>
		/// Builds the expected-kit list for the plugin's TestExternalKits action. Each slot is an
		/// object array: TRFID, keypad and engine block give kit type, the practice serial number
		/// and the minimum firmware, while temperature sensors give kit type plus a nested array of
		/// per-sensor serial and firmware pairs.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestStart()
		{
			object[] objExpectedKits = null;
			object[] objExpectedTRFID = null;				//tipo periferica, NS, SWRelease
			object[] objExpectedTTK = null;					//tipo periferica, NS, SWRelease
			object[] objExpectedTMDTSs = null;				//tipo periferica, Array (NS, SWRelease)
			object[] objExpectedTMDTS = null;				//TMDTS Array
			object[] objExpectedBLK = null;
			byte[] ConfTBUSInput = null;

			WindowsManager.ProcedureResult.ExternalKits.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES147"), null);
			// This countdown, set from StopDiagnosisTimeout, covers the wait until the plugin
			// reports the test as started; View_LORRATIX2_ExternalKitsTestStarted stops it.
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout);

			// count is the next free slot, and it advances only for expected kits. Example: with
			// only TRFID and temperature sensors expected, slot 0 holds TRFID and slot 1 the
			// sensor entry; slots not filled stay null.
			int count = 0;
			objExpectedKits = new object[WindowsManager.ProcedureResult.ExternalKits.Count];

			if (WindowsManager.ProcedureResult.ExternalKits.TRFID.Expected == true)
			{
				objExpectedTRFID = new object[] {	ExternalKitsEnum.TMF, 
													WindowsManager.ProcedureResult.ExternalKits.TRFID.PraticeSerialNumber, 
													WindowsManager.ProcedureResult.ExternalKits.TRFID.MinimumRequiredFWVersion
												};
				objExpectedKits[count] = objExpectedTRFID;
				count ++;			
			}

			if (WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Expected == true)
			{
				objExpectedTTK = new object[] {	ExternalKitsEnum.Tastierino, 
												WindowsManager.ProcedureResult.ExternalKits.TastNumerico.PraticeSerialNumber, 
												WindowsManager.ProcedureResult.ExternalKits.TastNumerico.MinimumRequiredFWVersion
											};
				objExpectedKits[count] = objExpectedTTK;
				count ++;			
			}

			if (WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.Expected == true)
			{
				objExpectedBLK = new object[] {	ExternalKitsEnum.BloccoMotore, 
												WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.PraticeSerialNumber, 
												WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.MinimumRequiredFWVersion
											  };
				objExpectedKits[count] = objExpectedBLK;
				// The engine-block entry is sent to the plugin, and its result and detected serial
				// and firmware are set here from the expected values, before the plugin runs.
				WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
				WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.DetectedSerialNumber = WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.PraticeSerialNumber;
				WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.DetectedFWVersion = WindowsManager.ProcedureResult.ExternalKits.BloccoMotore.MinimumRequiredFWVersion;
				count++;
			}

			if (WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Expected == true)
			{
				// Sized from Items.Count, so sensorIndex fills every slot in list order.
				objExpectedTMDTS = new object[WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items.Count];
				int sensorIndex = 0;

				foreach (ProcedureResultHelper.ExternalKitSensoreTemperaturaHelper ExternalKitSensoreTemperaturaItem in WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items)
				{
					object[] objExpectedSensor = new object[] {	ExternalKitSensoreTemperaturaItem.PraticeSerialNumber, 
																ExternalKitSensoreTemperaturaItem.MinimumRequiredFWVersion };

					objExpectedTMDTS[sensorIndex] = objExpectedSensor;
					sensorIndex ++;
				}

				// The temperature-sensor entry has two elements, the kit type and the nested
				// per-sensor array, unlike the three-element entries above.
				objExpectedTMDTSs = new object[]{ExternalKitsEnum.SensoreTemperatura, 
												 objExpectedTMDTS};
				objExpectedKits[count] = objExpectedTMDTSs;
				count ++;

			}

			// Without a TBUS template, ConfTBUSInput stays null and is passed as null.
			// Encoding.ASCII turns any non-ASCII character into '?'.
			if (WindowsManager.SelectedPratica.TemplateConfigurazioneTBUSInput != null)
			{
				ConfTBUSInput = Encoding.ASCII.GetBytes(WindowsManager.SelectedPratica.TemplateConfigurazioneTBUSInput);
			}
						
			// Positional order: expected kits, stop-diagnosis timeout, configuration-load timeout,
			// then the TBUS bytes.
			InputParameters = new object[] {objExpectedKits, SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout,
											SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout, ConfTBUSInput};
			pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.TestExternalKits, InputParameters, out OutputParameters);
		}

		/// <summary>
		/// Stops the start-wait countdown and turns the busy entry into a success icon with empty
		/// detail text.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestStarted()
		{
			this.Countdown_Stop();
			this.Log_UpdateLastItem(LogIconEnum.Success, null, string.Empty);
		}

		/// <summary>
		/// Marks the external kits test as passed and moves on to loading the template
		/// configuration.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestSuccess()
		{
			string templateDbg = null;

			WindowsManager.ProcedureResult.ExternalKits.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Icons_Status();

			// The debug log gets "NULL" when no output template came back; otherwise newlines are
			// written as <LF> so the template stays on one log line.
			templateDbg = "NULL";
			if (WindowsManager.ProcedureResult.ExternalKits.TemplateConfTBUSOutput != null)
			{
				templateDbg = WindowsManager.ProcedureResult.ExternalKits.TemplateConfTBUSOutput.Replace("\n", "<LF>");
			}
			LogManager.Log(LogManager.GetCurrentMethodName(), "TBUS configuration template: " + templateDbg, LogManager.LogTypeEnum.Debug);

			this.Log_AddNewItem(this.GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES148"), null);
			this.SetViewState(ViewStateEnum.LoadTemplateConfiguration);
		}

		/// <summary>
		/// An external-kit failure also fails the whole procedure, so a new log entry is added with
		/// the resulting icon and shutdown follows.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestError()
		{
			WindowsManager.ProcedureResult.ExternalKits.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();
			this.Log_AddNewItem(this.GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES149", WindowsManager.ProcedureResult.ExternalKits.Error.ToString()), null);
			this.SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		/// <summary>
		/// The running entry gets the abort text, a new entry records the external-kit outcome, and
		/// then shutdown follows.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestAbortedByUser()
		{
			WindowsManager.ProcedureResult.ExternalKits.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
			WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedByUserAbort;
			this.Countdown_Stop();
			this.Icons_Status();
			this.Log_UpdateLastItem(this.GetProcedureResultLogIcon(), null, GlobalizationManager.GetString("STP06_LOG_RES154"));
			this.Log_AddNewItem(this.GetProcedureResultLogIcon(), GlobalizationManager.GetString("STP06_LOG_RES149"), null);
			this.SetViewState(ViewStateEnum.StartShutdownProcedure);
		}

		/// <summary>
		/// Per-kit tests get a countdown of the configuration-load timeout plus the stop-diagnosis
		/// timeout. Example: settings of 10 and 5 start a countdown of 15 in whatever unit
		/// Countdown_Start uses.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTRFIDStarted()
		{
			WindowsManager.ProcedureResult.ExternalKits.TRFID.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES151"), null);
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout);	
		}

		/// <summary>
		/// The result is EndedSuccessfully even when Error is not None; in that case only the log
		/// icon changes to Warning, with detected and expected serial numbers.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTRFIDSuccess()
		{
			WindowsManager.ProcedureResult.ExternalKits.TRFID.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Countdown_Stop();
			this.Icons_Status();

			if (WindowsManager.ProcedureResult.ExternalKits.TRFID.Error == ProcedureResultHelper.TRFIDErrorEnum.None)
			{
				this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES152", WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedSerialNumber));
			}
			else
			{
				this.Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES167", GlobalizationManager.GetString("IDS_RES12"), WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedSerialNumber, WindowsManager.ProcedureResult.ExternalKits.TRFID.PraticeSerialNumber));
			}
		}

		/// <summary>
		/// A serial mismatch logs the description with detected and expected serial numbers; any
		/// other error logs only its enum name.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTRFIDError()
		{
			WindowsManager.ProcedureResult.ExternalKits.TRFID.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();

			if (WindowsManager.ProcedureResult.ExternalKits.TRFID.Error == ProcedureResultHelper.TRFIDErrorEnum.SerialNumberNotMatch)
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES155", WindowsManager.ProcedureResult.ExternalKits.TRFID.Description, WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedSerialNumber, WindowsManager.ProcedureResult.ExternalKits.TRFID.PraticeSerialNumber));				
			}
			else 
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES153", WindowsManager.ProcedureResult.ExternalKits.TRFID.Error.ToString()));
			}
		}

		/// <summary>
		/// Same pattern as the TRFID start: a busy log entry and a countdown of load plus
		/// stop-diagnosis timeouts.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTTKStarted()
		{
			WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES181"), null);
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout);
		}

		/// <summary>
		/// As with TRFID, a non-None error on success gives a Warning log icon while the result
		/// stays EndedSuccessfully.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTTKSuccess()
		{
			WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Countdown_Stop();
			this.Icons_Status();

			if (WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Error == ProcedureResultHelper.TTKErrorEnum.None)
			{
				this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES182", WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedSerialNumber));
			}
			else
			{
				this.Log_UpdateLastItem(LogIconEnum.Warning, null, GlobalizationManager.GetString("STP06_LOG_RES167", WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Description, WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedSerialNumber, WindowsManager.ProcedureResult.ExternalKits.TastNumerico.PraticeSerialNumber));
			}
		}

		/// <summary>
		/// The mismatch message reuses the same localized key as the TRFID mismatch, filled with
		/// the keypad's fields.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTTKError()
		{
			WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();

			if (WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Error == ProcedureResultHelper.TTKErrorEnum.SerialNumberNotMatch)
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES155", WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Description, WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedSerialNumber, WindowsManager.ProcedureResult.ExternalKits.TastNumerico.PraticeSerialNumber));				
			}
			else 
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES183", WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Error.ToString()));
			}
		}

		private void View_LORRATIX2_ExternalKitsTestTMDTSStarted()
		{
			WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES171"), null);
			this.Countdown_Start(SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout);
		}

		/// <summary>
		/// Builds one line per sensor: "[OK] " with ID, serial number and temperature when MatchSN
		/// is true, otherwise "[KO] " with the expected serial number added. Each line ends in a
		/// newline, and the last one is cut off before logging.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTMDTSSuccess()
		{
			WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
			this.Countdown_Stop();
			this.Icons_Status();

			string StrMSg = "";

			foreach (ProcedureResultHelper.ExternalKitSensoreTemperaturaHelper ExternalKitSensoreTemperaturaItem in WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items)
			{
				if (ExternalKitSensoreTemperaturaItem.MatchSN == true)
				{
					StrMSg = StrMSg + "[OK] " + GlobalizationManager.GetString("STP06_LOG_RES173", Convert.ToString(ExternalKitSensoreTemperaturaItem.DetectedID), ExternalKitSensoreTemperaturaItem.DetectedSerialNumber, ExternalKitSensoreTemperaturaItem.DetectedTemperature) + "\n";
				}
				else 
				{
					StrMSg = StrMSg + "[KO] " + GlobalizationManager.GetString("STP06_LOG_RES175", Convert.ToString(ExternalKitSensoreTemperaturaItem.DetectedID), ExternalKitSensoreTemperaturaItem.DetectedSerialNumber, ExternalKitSensoreTemperaturaItem.PraticeSerialNumber, ExternalKitSensoreTemperaturaItem.DetectedTemperature) + "\n";
				}
			}

			// Both branches use a Success icon; Error only chooses which headline precedes the
			// sensor lines.
			if (WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Error == ProcedureResultHelper.TMDTSErrorEnum.None)
			{
				// Substring drops the trailing "\n". Example: two sensors yield "[OK] ...\n[KO]
				// ...\n", which is logged as "[OK] ...\n[KO] ...".
				this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES172") + " \n\n" + StrMSg.Substring(0, StrMSg.Length - 1));
			}
			else
			{
				this.Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES174") + " \n\n" + StrMSg.Substring(0, StrMSg.Length - 1));
			}			
		}

		/// <summary>
		/// Same per-sensor lines as the success handler. A serial mismatch gets its own headline,
		/// and any other error puts the enum name in the headline.
		/// </summary>
		private void View_LORRATIX2_ExternalKitsTestTMDTSError()
		{
			WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
			this.Countdown_Stop();
			this.Icons_Status();

			string StrMSg = "";

			foreach (ProcedureResultHelper.ExternalKitSensoreTemperaturaHelper ExternalKitSensoreTemperaturaItem in WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items)
			{
				if (ExternalKitSensoreTemperaturaItem.MatchSN == true)
				{
					StrMSg = StrMSg + "[OK] " + GlobalizationManager.GetString("STP06_LOG_RES173", Convert.ToString(ExternalKitSensoreTemperaturaItem.DetectedID), ExternalKitSensoreTemperaturaItem.DetectedSerialNumber, ExternalKitSensoreTemperaturaItem.DetectedTemperature) + "\n";
				}
				else 
				{
					StrMSg = StrMSg + "[KO] " + GlobalizationManager.GetString("STP06_LOG_RES175", Convert.ToString(ExternalKitSensoreTemperaturaItem.DetectedID), ExternalKitSensoreTemperaturaItem.DetectedSerialNumber, ExternalKitSensoreTemperaturaItem.PraticeSerialNumber, ExternalKitSensoreTemperaturaItem.DetectedTemperature) + "\n";
				}
			}

			if (WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Error == ProcedureResultHelper.TMDTSErrorEnum.SerialNumberNotMatch)
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES177") + "\n\n" + StrMSg.Substring(0, StrMSg.Length - 1));				
			}
			else
			{
				this.Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES176", WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Error.ToString()) + "\n\n" + StrMSg.Substring(0, StrMSg.Length - 1));
			}
		}

		/// <summary>
		/// Sends the partial configuration template to the plugin as ASCII bytes along with the two
		/// timeouts. The log entry names the module by its description.
		/// </summary>
		private void View_LORRATIX2_LoadTemplateConfiguration()
		{
			WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.Running;
			this.Icons_Status();
			this.Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES43", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

			InputParameters = new object[] { Encoding.ASCII.GetBytes(WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfParziale),	//Template di confguirazione
												SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout,	//Timeout di stop diagnosi TBUS
												SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout			//Timeout di caricamento file di configurazione
											 };

			pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.LoadTemplateConfiguration, InputParameters, out OutputParameters);
		}
	
		/// <summary>
		/// Keeps the busy icon and only changes the detail text of the last log entry.
		/// </summary>
		private void View_LORRATIX2_SendCONFFileStarted()
		{
			this.Icons_Status();
			this.Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES112"));
		}
	}
}
