/*
 * Drives the on-screen progress of a multi-step configuration form: it picks and flashes the
 * picture tied to the current view state, works out each step icon's image from stored procedure
 * results, and keeps a log list whose newest busy entry is animated by a timer. A countdown timer
 * rewrites the notes of the newest log entry with the seconds left. Plugin setup loads only the
 * LORRATIX2CommManager plugin type, hooks the plugin manager's events and forwards that plugin's
 * notifications; teardown unloads it and unhooks the same handlers. Every log method shares the
 * busy timer: adding or finishing an item stops it, a busy item restarts it, and each tick
 * animates the last item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using GarreLor.Classes;
using static GarreLor.Classes.Common;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region Icons management

        /// <summary>
        /// Toggles the Visible flag of the one picture box that belongs to the current view state,
        /// so calling it repeatedly makes that picture flash on and off while the state lasts.
        /// </summary>
        private void Icons_Blink()
        {
            // Stays null for the states listed as not managed, so those states leave every picture
            // untouched.
            PictureBox picture = null;

            // Each group of states below maps to one step picture; a state that is in no group and
            // not in the "not managed" list reaches the default branch and is only logged as
            // critical.
            switch (this.currentViewState)
            {
                // PC Icon
                    
                case ViewStateEnum.UserStartedProcedure:
                case ViewStateEnum.PreparePraticeData: case ViewStateEnum.PreparePraticeDataSuccess: case ViewStateEnum.PreparePraticeDataError:
                case ViewStateEnum.PrepareDiagSystems: case ViewStateEnum.PrepareDiagSystemsSuccess: case ViewStateEnum.PrepareDiagSystemsError:
                case ViewStateEnum.WarningUserSafety: case ViewStateEnum.WarningUserSafetyConfirmed: case ViewStateEnum.WarningUserSafetyAborted:
                case ViewStateEnum.CheckForSerialPortAvailable:
                case ViewStateEnum.CheckForSerialPortSuccess: case ViewStateEnum.CheckForSerialPortError:
                    picture = this.picNotebook;
                    break;

                // LORRATIX2 Icon

                case ViewStateEnum.WarningLORRATIX2PoweredOn: case ViewStateEnum.WarningLORRATIX2PoweredOnConfirmed: case ViewStateEnum.WarningLORRATIX2PoweredOnAborted:
                case ViewStateEnum.LoadPlugins: case ViewStateEnum.PluginsLoadSuccess: case ViewStateEnum.PluginsLoadError:
                case ViewStateEnum.StartLORRATIX2ManagerPlugin:
                case ViewStateEnum.ConnectToLORRATIX2: case ViewStateEnum.ConnectToLORRATIX2Success: case ViewStateEnum.ConnectToLORRATIX2Error:
                case ViewStateEnum.GetLORRATIX2DeviceInfo: case ViewStateEnum.GetLORRATIX2DeviceInfoSuccess: case ViewStateEnum.GetLORRATIX2DeviceInfoError:
                case ViewStateEnum.GetLORRATIX2DeviceInfoFirmwareOutOfDate: case ViewStateEnum.GetLORRATIX2DeviceInfoSNNotMatch:
                case ViewStateEnum.StartInstallAngleCheck: case ViewStateEnum.InstallAngleCheckNewData:
                case ViewStateEnum.InstallAngleCheckSuccess: case ViewStateEnum.InstallAngleCheckError: case ViewStateEnum.InstallAngleCheckAborted:
                case ViewStateEnum.InstallAngleSendConfToLORRATIX2: case ViewStateEnum.InstallAngleSendConfToLORRATIX2Success: case ViewStateEnum.InstallAngleSendConfToLORRATIX2Error:
                case ViewStateEnum.SetLORRATIX2ToFactoryDefault: case ViewStateEnum.SetLORRATIX2ToFactoryDefaultStarted: case ViewStateEnum.SetLORRATIX2ToFactoryDefaultSuccess: case ViewStateEnum.SetLORRATIX2ToFactoryDefaultError:
                    picture = this.picLORRATIX2;
                    break;

                // Diagnosis Process Icon

                case ViewStateEnum.StartDiagnosisProcess:
                case ViewStateEnum.DiagnosisProcessStart: case ViewStateEnum.DiagnosisProcessStarted: case ViewStateEnum.DiagnosisProcessSuccess: case ViewStateEnum.DiagnosisProcessError:
                case ViewStateEnum.SendDiagSystemFilesToDeviceStarted: 
                case ViewStateEnum.SendDiagSystemFileToDeviceStarted: case ViewStateEnum.SendDiagSystemFileToDeviceProgress: case ViewStateEnum.SendDiagSystemFileToDeviceSuccess: case ViewStateEnum.SendDiagSystemFileToDeviceError:
                case ViewStateEnum.SendDiagSystemFilesToDeviceSuccess: case ViewStateEnum.SendDiagSystemFilesToDeviceError:
                    picture = this.picConfLORRATIX2;
                    break;

                // Diagnosis LORRATIX2 Icon

                case ViewStateEnum.WarningTMDnanoPoweredOn: case ViewStateEnum.WarningTMDnanoPoweredOnConfirmed: case ViewStateEnum.WarningTMDnanoPoweredOnAborted:
                case ViewStateEnum.ConnectToLORRATIXNano: case ViewStateEnum.ConnectToLORRATIXNanoSuccess: case ViewStateEnum.ConnectToLORRATIXNanoError:
                case ViewStateEnum.CreateMAPFilesStarted: case ViewStateEnum.CreateMAPFileStarted:
                case ViewStateEnum.CreateMAPFileSuccess: case ViewStateEnum.CreateMAPFileError:
                case ViewStateEnum.CreateMAPFileMatchResult: 
                case ViewStateEnum.ReceiveMAPFileStarted: case ViewStateEnum.ReceiveMAPFileSuccess: case ViewStateEnum.ReceiveMAPFileError:
                case ViewStateEnum.CreateMAPFilesSuccess: case ViewStateEnum.CreateMAPFilesError:
                case ViewStateEnum.CreateDIAGFileStarted:
                case ViewStateEnum.SendDIAGFileStarted: case ViewStateEnum.SendDIAGFileSuccess: case ViewStateEnum.SendDIAGFileError:
                case ViewStateEnum.CreateDIAGFileSuccess: case ViewStateEnum.CreateDIAGFileError:
                    picture = this.picDiagnosis;
                    break;

                // GPS Icon

                case ViewStateEnum.ComponentsTestStart:
                case ViewStateEnum.WarningGPSGPRS: case ViewStateEnum.WarningGPSGPRSConfirmed: case ViewStateEnum.WarningGPSGPRSAborted:
                case ViewStateEnum.GPSAntennaTestStarted: case ViewStateEnum.GPSAntennaTestSuccess: case ViewStateEnum.GPSAntennaTestError:
                case ViewStateEnum.GPSModuleTestStarted: case ViewStateEnum.GPSModuleTestStopped: case ViewStateEnum.GPSModuleTestRestarted: case ViewStateEnum.GPSModuleTestSuccess: case ViewStateEnum.GPSModuleTestError:
                    picture = this.picTestGPS;
                    break;

                // GPRS Icon

                case ViewStateEnum.GPRSModuleTestStarted: case ViewStateEnum.GPRSModuleTestSuccess: case ViewStateEnum.GPRSModuleTestError:
                    picture = this.picTestGSM;
                    break;

                // External Kits

                case ViewStateEnum.ExternalKitsTestStart:
                case ViewStateEnum.ExternalKitsTestStarted:
                case ViewStateEnum.ExternalKitsTestTRFIDStarted: case ViewStateEnum.ExternalKitsTestTRFIDSuccess: case ViewStateEnum.ExternalKitsTestTRFIDError:
                case ViewStateEnum.ExternalKitsTestTTKStarted: case ViewStateEnum.ExternalKitsTestTTKSuccess: case ViewStateEnum.ExternalKitsTestTTKError:
                case ViewStateEnum.ExternalKitsTestTMDTSStarted: case ViewStateEnum.ExternalKitsTestTMDTSSuccess: case ViewStateEnum.ExternalKitsTestTMDTSError:
                    picture = this.picTestKitExt;
                    break;

                // Config Load LORRATIX2

                case ViewStateEnum.LoadTemplateConfiguration:
                case ViewStateEnum.SendCONFFileStarted: case ViewStateEnum.SendCONFFileSuccess: case ViewStateEnum.SendCONFFileError:
                case ViewStateEnum.LoadTemplateConfigurationSuccess: case ViewStateEnum.LoadTemplateConfigurationError:
                case ViewStateEnum.RebootLORRATIX2: 
                case ViewStateEnum.RebootLORRATIX2Started: case ViewStateEnum.RebootLORRATIX2Success: case ViewStateEnum.RebootLORRATIX2Error:
                    picture = this.picFine;
                    break;

                // Not managed

                case ViewStateEnum.Idle: break;
                case ViewStateEnum.WaitingForUserStart: break;
                case ViewStateEnum.UserAbortedProcedure: break;
                case ViewStateEnum.DisconnectFromLORRATIX2: break;
                case ViewStateEnum.DisconnectFromLORRATIX2Success: break;
                case ViewStateEnum.DisconnectFromLORRATIX2Error: break;
                case ViewStateEnum.ComponentsTestSuccess: break;
                case ViewStateEnum.ComponentsTestError: break;
                case ViewStateEnum.ComponentsTestAbortedByUser: break;
                case ViewStateEnum.ExternalKitsTestSuccess: break;
                case ViewStateEnum.ExternalKitsTestError: break;
                case ViewStateEnum.ExternalKitsTestAbortedByUser: break;
                case ViewStateEnum.StartShutdownProcedure: break;
                case ViewStateEnum.UnloadPlugins: break;
                case ViewStateEnum.PluginsUnloadSuccess: break;
                case ViewStateEnum.PluginsUnloadError: break;
                case ViewStateEnum.ProcedureFinishedSuccess: break;
                case ViewStateEnum.ProcedureFinishedError: break;
                case ViewStateEnum.ProcedureFinishedAbort: break;
                case ViewStateEnum.SendFilesToDeviceStarted: break;
                case ViewStateEnum.SendFileToDeviceStarted: break;
                case ViewStateEnum.SendFileToDeviceProgress: break;
                case ViewStateEnum.SendFileToDeviceSuccess: break;
                case ViewStateEnum.SendFileToDeviceError: break;
                case ViewStateEnum.SendFilesToDeviceSuccess: break;
                case ViewStateEnum.SendFilesToDeviceError: break;

                // Logs the unhandled state but does not throw, so the form keeps running and no
                // picture toggles.
                default:
                    LogManager.Log(LogManager.GetCurrentMethodName(), " view state enumerator type [" + this.currentViewState.ToString() + "] not managed", LogManager.LogTypeEnum.Critical);
                    break;
            }

            // Guard for the not managed and default cases, which leave picture null.
            if (picture != null)
            {
                 picture.Visible = !picture.Visible;
            }
        }

        /// <summary>
        /// Folds the results of every sub-step that belongs to one step icon into a single result,
        /// starting from Unknown. Each later call overwrites the value whenever its sub-step result
        /// is known, so the last known result in the listed order wins. For Notebook with Procedure
        /// EndedSuccessfully, SerialPort EndedWithErrors and the rest Unknown, the result is
        /// EndedWithErrors; with SerialPort also Unknown it is EndedSuccessfully.
        /// </summary>
        private ProcedureResultHelper.ResultEnum Icon_GetStepResult(StepIconEnum Icon)
        {
            ProcedureResultHelper.ResultEnum result = ProcedureResultHelper.ResultEnum.Unknown;

            // An icon value with no case here returns Unknown, which Icon_SetImage shows as the
            // disabled image.
            switch (Icon)
            {
                case StepIconEnum.Notebook:
                    // The order of these calls matters: a sub-step later in the list replaces the
                    // result of an earlier one.
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Procedure.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.PraticeDataPrepare.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.DiagSystemsPrepare.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Warnings.Safety.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.SerialPort.Result);
                    break;

                case StepIconEnum.LORRATIX2:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Warnings.LORRATIX2.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.PluginsLoad.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.ConnectionToLORRATIX2.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.LORRATIX2Module.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.LORRATIX2FactoryDefault.Result);
                    break;

                case StepIconEnum.BinaryData:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Diagnosis.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Diagnosis.SendDiagSystemFiles.Result);
                    break;

                case StepIconEnum.Diagnosis:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Diagnosis.CreateDiagConf.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Warnings.TMDnano.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.TMDnanoModule.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.MAPFiles.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.DIAGFile.Result);
                    break;

                case StepIconEnum.TestGPS:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.TestComponents.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Warnings.GPSGPRS.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.GPSAntenna.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.GPSModule.Result);
                    break;

                case StepIconEnum.TestGPRS:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.GPRSModule.Result);
                    break;

                case StepIconEnum.ExternalKits:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.ExternalKits.Result);
                    break;

                case StepIconEnum.Finish:
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.LoadTemplateConfig.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.RebootLORRATIX2.Result);
                    Icon_AssignOrBypassResult(ref result, WindowsManager.ProcedureResult.Finish.Result);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown means the sub-step has not reported yet, so it never replaces a result already
        /// gathered.
        /// </summary>
        private void Icon_AssignOrBypassResult(ref ProcedureResultHelper.ResultEnum currentResult, ProcedureResultHelper.ResultEnum stepResult)
        {
            // Bypass previous result
            if (stepResult != ProcedureResultHelper.ResultEnum.Unknown) currentResult = stepResult;
        }

        /// <summary>
        /// Chooses which of three bitmaps stands for a step result and returns a clone, so the
        /// caller gets its own copy and can assign or dispose it without touching the source
        /// bitmaps. Running counts as enabled, so a step in progress looks the same as one that
        /// ended well.
        /// </summary>
        private Bitmap Icon_SetImage(ProcedureResultHelper.ResultEnum Result, Bitmap image_enabled, Bitmap image_disabled, Bitmap image_error)
        {
            Bitmap image = null;

            // Any ResultEnum value that has no case below leaves image null.
            switch (Result)
            {
                case ProcedureResultHelper.ResultEnum.Unknown:
                    image = (Bitmap)image_disabled.Clone();
                    break;
                case ProcedureResultHelper.ResultEnum.Running:
                case ProcedureResultHelper.ResultEnum.EndedSuccessfully:
                    image = (Bitmap)image_enabled.Clone();
                    break;
                case ProcedureResultHelper.ResultEnum.EndedWithErrors:
                case ProcedureResultHelper.ResultEnum.EndedByUserAbort:
                    // image_error may be null for steps that have no error artwork; those fall
                    // back to the enabled image.
                    if (image_error != null)
                        image = (Bitmap)image_error.Clone();
                    else
                        image = (Bitmap)image_enabled.Clone();
                    break;
            }

            return image;
        }

        #endregion

        #region Log management

        /// <summary>
        /// Appends a row to the log with the current time, the task text and optional notes, then
        /// scrolls it into view. The icon value is used directly as the image list index. Current
        /// is turned into Busy, so a "current" entry starts the blinking animation.
        /// </summary>
        private void Log_AddNewItem(LogIconEnum icon, String task, String notes = null)
        {
            ListViewItem item = new ListViewItem();
            // Stops the busy animation before the new row is added, because tmrBusy_Tick always
            // animates the last row and would otherwise jump from the previous busy row to this
            // one.
            tmrBusy.Enabled = false;
            if (icon == LogIconEnum.Current) icon = LogIconEnum.Busy;
            item.ImageIndex = (int)icon;
            // Subitems go in the order time, task, notes, matching the COL_DATETIME, COL_TASK and
            // COL_NOTES indexes that the other log methods read.
            item.SubItems.Add(DateTime.Now.ToString("HH:mm:ss"));
            item.SubItems.Add(task);
            item.SubItems.Add(notes);
            // Every read or write of lvwLog rows in this file takes the same lock on lvwLog,
            // including the timer tick, so rows are not added while another method indexes the
            // last one.
            lock (lvwLog)
            {
                lvwLog.Items.Add(item);
                // Uses Count - 1 after the Add, so the row just added is the one scrolled to.
                lvwLog.EnsureVisible(lvwLog.Items.Count - 1);
                lvwLog.Refresh();
            }

            // In JALVEFEN Debug Mode, the message is sent to the CG for logging
            if (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)
                SetStatusBarStatusText(String.Format("{0}|{1}|{2}", ((int)icon).ToString(), task, notes));

            // Blink the current warning log item
            if (icon == LogIconEnum.Busy) tmrBusy.Enabled = true;
        }

        /// <summary>
        /// Precondition: the log has at least one row; on an empty log the index is -1 and the
        /// ListView indexer throws.
        /// </summary>
        private void Log_UpdateLastItem(LogIconEnum icon, String task, String notes)
        {
            Log_UpdateItem(lvwLog.Items[lvwLog.Items.Count - 1], icon, task, notes);
        }

        /// <summary>
        /// Precondition: the log has at least two rows, otherwise the index is out of range.
        /// </summary>
        private void Log_UpdateLastButOneItem(LogIconEnum icon, String task, String notes)
        {
            Log_UpdateItem(lvwLog.Items[lvwLog.Items.Count - 2], icon, task, notes);
        }

        /// <summary>
        /// Changes an existing row in place. A null task or null notes keeps that column's current
        /// text, so a caller such as Countdown_Update can rewrite just the notes. Passing Busy
        /// leaves both the image and the timer as they are, since the timer is already animating
        /// the row.
        /// </summary>
        private void Log_UpdateItem(ListViewItem item, LogIconEnum icon, String task, String notes)
        {
            // Any final icon ends the blinking; this happens outside the lock, before the image is
            // replaced.
            if (icon != LogIconEnum.Busy) tmrBusy.Enabled = false;
            lock (lvwLog)
            {
                if (icon != LogIconEnum.Busy) item.ImageIndex = (int)icon;
                // Writes only when the text really changes, so an unchanged value causes no extra
                // update of the row.
                if (task != null && item.SubItems[COL_TASK].Text != task) item.SubItems[COL_TASK].Text = task;
                if (notes != null && item.SubItems[COL_NOTES].Text != notes) item.SubItems[COL_NOTES].Text = notes;
                lvwLog.Refresh();
            }

            // In JALVEFEN Debug Mode, the message is sent to the CG for logging
            if (LogManager.Level == LogManager.LogLevelEnum.DebugJALVEFEN)
                SetStatusBarStatusText(String.Format("{0}|{1}|{2}", ((int)icon).ToString(), item.SubItems[COL_TASK].Text, item.SubItems[COL_NOTES].Text));
        }

        /// <summary>
        /// Shows a message box for the first selected log row; with no selection it does nothing.
        /// </summary>
        private void Log_ShowDetails()
        {
            if (lvwLog.SelectedItems.Count == 0) return;

            // Stays Information for any image index not listed below, including Busy and its
            // animation frames.
            CustomMessageBox.IconEnum icon = CustomMessageBox.IconEnum.Information;
            String text = null;
            ListViewItem item = lvwLog.SelectedItems[0];

            switch ((LogIconEnum)item.ImageIndex)
            {
                case LogIconEnum.Current: case LogIconEnum.Success: icon = CustomMessageBox.IconEnum.Information; break;
                case LogIconEnum.Warning: icon = CustomMessageBox.IconEnum.Exclamation; break;
                case LogIconEnum.Error: icon = CustomMessageBox.IconEnum.Error; break;
            }

            text = item.SubItems[COL_DATETIME].Text + ": " + item.SubItems[COL_TASK].Text;
            // Notes are added after a blank line only when the row has any.
            if (item.SubItems[COL_NOTES].Text != String.Empty) text += "\n\n" + item.SubItems[COL_NOTES].Text;

            GarreLor.Classes.Common.MessageBox.Show(text, GlobalizationManager.GetString("STP06_IDS_RES02"), icon, GlobalizationManager.GetString("MBOX_IDS_RES01"));
        }

        /// <summary>
        /// Empties the log and restores the expanded or collapsed layout the user last saved.
        /// </summary>
        private void Log_Initialize()
        {
            // Clear the log
            lvwLog.Items.Clear();

            // Set log as visible or hidden
            Log_SetState(SettingsManager.UserSettings.LogListExpanded);
        }

        /// <summary>
        /// Suspending layout on the form and the list groups the panel and header changes into one
        /// relayout instead of one per change.
        /// </summary>
        private void Log_SetState(Boolean expanded)
        {
            this.SuspendLayout();
            this.lvwLog.SuspendLayout();

            // When expanded, the panel is hidden so the log gets its space. The column header
            // image reflects the state: Collapse when expanded, Expand when collapsed.
            this.pnlContainer.Visible = !expanded;
            this.lvwLog.Columns[COL_ICON].ImageIndex = (int)(expanded ? LogIconEnum.Collapse : LogIconEnum.Expand);

            this.ResumeLayout();
            this.lvwLog.ResumeLayout();
        }

        #endregion

        #region Timers

        /// <summary>
        /// Moves the last row to the next image in imglstImmagini and wraps back to Busy after the
        /// final image, so Busy and every image after it in the list form the animation cycle. With
        /// Busy at index b and n images, the index runs b, b+1, and so on up to n-1, then back to
        /// b.
        /// </summary>
        private void tmrBusy_Tick(object sender, EventArgs e)
        {
            // Make busy item blinking
            lock (lvwLog)
            {
                if (lvwLog.Items[lvwLog.Items.Count - 1].ImageIndex < imglstImmagini.Images.Count - 1)
                    lvwLog.Items[lvwLog.Items.Count - 1].ImageIndex++;
                else
                    lvwLog.Items[lvwLog.Items.Count - 1].ImageIndex = (int)LogIconEnum.Busy;
            }
        }

        /// <summary>
        /// Each tick recomputes the remaining time from the start time; the tick count itself is
        /// not used.
        /// </summary>
        private void tmrCountdown_Tick(object sender, EventArgs e)
        {
            Countdown_Update();
        }

        /// <summary>
        /// Saves the length and the start time, shows the first value at once instead of waiting
        /// for the first tick, and only then starts the timer.
        /// </summary>
        private void Countdown_Start(int Seconds)
        {
            countdownSeconds = Seconds;
            countdownDateStarted = DateTime.Now;
            Countdown_Update();
            tmrCountdown.Enabled = true;
        }

        /// <summary>
        /// Only stops the timer; the last countdown text stays in the log row until something else
        /// rewrites it.
        /// </summary>
        private void Countdown_Stop()
        {
            tmrCountdown.Enabled = false;
        }

        /// <summary>
        /// Remaining seconds come from real elapsed time, so late or missed ticks do not make the
        /// count drift. The cast drops the fraction: with Seconds 30 and 12.7 seconds elapsed the
        /// value is 30 - 12 = 18. Once the time is over the value is clamped to 0 and is never
        /// negative.
        /// </summary>
        private void Countdown_Update()
        {
            int seconds = countdownSeconds - (int)(DateTime.Now.Subtract(countdownDateStarted).TotalSeconds);
            if (seconds < 0) seconds = 0;

            // Writes the count into the notes of the last row and passes null as the task, so the
            // task text stays the same; the Busy icon keeps the row blinking.
            Log_UpdateLastItem(LogIconEnum.Busy, null, String.Format(taskCountdownLabel, seconds.ToString()));
        }

        #endregion

        #region Plugins

        /// <summary>
        /// Loads the plugins and returns false when the required LORRATIX2CommManager plugin is not
        /// available after loading. On success it records the plugin's file name and version in the
        /// procedure result, logs the outcome and initializes the plugin; on failure it only logs
        /// error rows.
        /// </summary>
        private Boolean Plugins_Initialize()
        {
            bool ok = true;

            // Plugins are looked up in the plugins folder under the application startup folder,
            // and only the LORRATIX2CommManager type is loaded.
            string folder = Path.Combine(Folders.ApplicationStartup, "plugins");

            // Log this step
            Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES09"), null);

            // Intit plugin manager
            PluginManager.Initialize();

            // Handlers are attached before LoadPlugins so that the PluginLoaded events raised
            // while loading already reach PluginManager_PluginLoaded and get logged.
            PluginManager.PluginLoaded += new PluginManager.PluginLoadedEventHandler(PluginManager_PluginLoaded);
            PluginManager.PluginUnloaded += new PluginManager.PluginUnloadedEventHandler(PluginManager_PluginUnloaded);
            PluginManager.PluginNotify += new PluginManager.NotifyEventHandler(PluginManager_PluginNotify);

            // Load plugins (LORRATIX2CommManager type only)
            PluginManager.LoadPlugins(folder, new List<PluginManager.PluginTypeEnum>{ PluginManager.PluginTypeEnum.LORRATIX2CommManager });
            // The plugin is looked up by type; a null result means the load did not provide it.
            pluginLORRATIX2CommManager = PluginManager.GetPluginByType(PluginManager.PluginTypeEnum.LORRATIX2CommManager);

            // If LORRATIX2CommManager plugin was not found, one or more required plugins are missing, a critical error occurred
            if (pluginLORRATIX2CommManager == null)
            {
                ok = false;
            }

            // Log last item result
            if (ok)
            {
                // Filled in only on success, so a failed load adds no plugin entry to the
                // procedure result.
                WindowsManager.ProcedureResult.PluginsInfo.PluginsInfo.Add(new ProcedureResultHelper.PluginInfoHelper(pluginLORRATIX2CommManager.FileName, pluginLORRATIX2CommManager.Version));

                Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES10"), null);
                Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES14", pluginLORRATIX2CommManager.Type.ToString()), null);

                // The second argument is true only when procedureRetryCounter is zero.
                PluginManager.InitializePlugin(pluginLORRATIX2CommManager.ID, procedureRetryCounter == 0);

                // Log this step
                Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES15"));
            }
            else
            {
                Log_AddNewItem(LogIconEnum.Error, GlobalizationManager.GetString("STP06_LOG_RES11"), null);

                // Log missing plugins 
                if (pluginLORRATIX2CommManager == null) Log_AddNewItem(LogIconEnum.Error, GlobalizationManager.GetString("STP06_LOG_RES12", PluginManager.PluginTypeEnum.LORRATIX2CommManager.ToString()), null);
            }

            return ok;
        }

        /// <summary>
        /// Adds one log row for each loaded plugin, showing its type and version.
        /// </summary>
        private void PluginManager_PluginLoaded(PluginManager.PluginInfo pluginInfo)
        {
            Log_AddNewItem(LogIconEnum.Success, GlobalizationManager.GetString("STP06_LOG_RES163", pluginInfo.Type.ToString()), GlobalizationManager.GetString("STP06_LOG_RES164", pluginInfo.Version));
        }

        private void PluginManager_PluginUnloaded(PluginManager.PluginInfo info)
        {
        }

        /// <summary>
        /// Tears down in reverse of Plugins_Initialize: plugins are deinitialized and unloaded, the
        /// manager is shut down, and only then are the handlers detached, so events raised during
        /// unloading still reach them. It always returns true.
        /// </summary>
        private Boolean Plugins_Deinitialize()
        {
            // Log this step
            Log_AddNewItem(LogIconEnum.Current, GlobalizationManager.GetString("STP06_LOG_RES17"), null);

            // Unload all plugins
            PluginManager.DeinitializePlugins();
            PluginManager.UnloadPlugins();
            PluginManager.Deinitialize();

            // Removing a new delegate instance works because delegates made from the same target
            // and method compare equal.
            PluginManager.PluginLoaded -= new PluginManager.PluginLoadedEventHandler(PluginManager_PluginLoaded);
            PluginManager.PluginUnloaded -= new PluginManager.PluginUnloadedEventHandler(PluginManager_PluginUnloaded);
            PluginManager.PluginNotify -= new PluginManager.NotifyEventHandler(PluginManager_PluginNotify);

            // Log last item result
            Log_UpdateLastItem(GetProcedureResultLogIcon(), null, GlobalizationManager.GetString("STP06_LOG_RES18"));

            return true;
        }

        /// <summary>
        /// Attached in Plugins_Initialize and detached in Plugins_Deinitialize; the check compares
        /// each notification's PluginID with the stored plugin's ID.
        /// </summary>
        private void PluginManager_PluginNotify(PluginManager.Notify Notify)
        {
            // Only notifications from the LORRATIX2CommManager plugin are forwarded; others are
            // ignored.
            if (Notify.PluginID == pluginLORRATIX2CommManager.ID) Plugin_LORRATIX2CommManager_Notify(Notify);
        }
        #endregion
    }
}
