/*
 * Drives the device-side part of the configuration step: it sends the practice configuration,
 * loads it, reboots the device, and then moves on to shutdown. The device event handlers record
 * step results in WindowsManager.ProcedureResult, refresh the icons, update the log, and most of
 * them request the next view state. SetViewState passes every requested state through
 * SetViewState_PreAnalyze, which turns generic file-transfer states into step-specific ones based
 * on the current state. It then stores the previous and current state and applies the state,
 * either on the caller's thread or on the thread pool. On the success path the config send starts
 * a countdown, the template load stops it and requests the reboot, and both reboot outcomes lead
 * to StartShutdownProcedure.
 */
#region Using directives

using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Controls;
using static GarreLor.Controls.NavigationBar;
using static GarreLor.Controls.StatusBar;
using static GarreLor.Classes.PluginManager;

#endregion

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region LORRATIX2 eventi locali

        /// <summary>
        /// Send file configurazione pratica to LORRATIX 2 success
        /// </summary>
        private void View_LORRATIX2_SendCONFFileSuccess()
        {
            Icons_Status();
            Log_UpdateLastItem(LogIconEnum.Busy, null, GlobalizationManager.GetString("STP06_LOG_RES115"));

            // The countdown covers stopping diagnosis plus loading the configuration, so it is the
            // sum of both settings; for example, settings of 30 and 60 start a countdown of 90.
            int Timeout = SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.StopDiagnosisTimeout + SettingsManager.ApplicationSettings.LORRATIX2CommManagerSettings.LoadCFGTimeout;

            // This countdown is stopped by both load-template handlers and by the send error
            // handler.
            Countdown_Start(Timeout);
        }

        /// <summary>
        /// Send file configurazione pratica to LORRATIX 2 error
        /// </summary>
        private void View_LORRATIX2_SendCONFFileError()
        {
            Icons_Status();
            // Unlike the load-template error handler, this one sets no ProcedureResult value and
            // requests no further view state.
            Countdown_Stop();
            
            // The message is filled with LoadTemplateConfig.Error, the same error field the
            // load-template error handler uses.
            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES114", WindowsManager.ProcedureResult.LoadTemplateConfig.Error.ToString()));
        }


        /// <summary>
        /// configurazione pratica loaded on event occured
        /// </summary>
        private void View_LORRATIX2_LoadTemplateConfigurationSuccess()
        {
            string templateText = null;

            // Both the step result and the overall procedure result are set to success here; a
            // later reboot error overwrites Procedure.Result with EndedWithErrors.
            WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

            Countdown_Stop();
            Icons_Status();

            // "NULL" is logged when there is no template. Newlines are replaced so the template
            // fits on one debug line; for example, "A\nB" is logged as "A<LF>B".
            templateText = "NULL";
            if(WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfCompleto != null)
            {
                templateText = WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfCompleto.Replace("\n", "<LF>");
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "pratice total configuration template: " + templateText, LogManager.LogTypeEnum.Debug);
            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES44"));

            //Next procedure step
            SetViewState(ViewStateEnum.RebootLORRATIX2);
        }

        /// <summary>
        /// configurazione pratica error on event occured
        /// </summary>
        private void View_LORRATIX2_LoadTemplateConfigurationError()
        {
            // On failure, both the step result and the overall result record errors.
            WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

            Countdown_Stop();
            Icons_Status();

            // After logging the error, a failed load skips the reboot and goes straight to
            // StartShutdownProcedure.
            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES45", WindowsManager.ProcedureResult.LoadTemplateConfig.Error.ToString()));

            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        /// <summary>
        /// riavvio del LORRATIX 2 avviato
        /// </summary>
        private void View_LORRATIX2_RebootLORRATIX2()
        {
            // Running is set before the icons are refreshed, so the refresh reflects the reboot in
            // progress.
            WindowsManager.ProcedureResult.RebootLORRATIX2.Result = ProcedureResultHelper.ResultEnum.Running;
            
            Icons_Status();
            
            // This opens a new busy log entry. The reboot success and error handlers later
            // overwrite it through Log_UpdateLastItem, which targets the last item, so no other
            // entry may be added in between.
            Log_AddNewItem(LogIconEnum.Busy, GlobalizationManager.GetString("STP06_LOG_RES160", WindowsManager.ProcedureResult.LORRATIX2Module.Description), null);

            // The reboot action is sent with no input parameters, and any outputs go into the
            // shared OutputParameters field. Nothing waits here: completion arrives later through
            // the reboot success or error handler.
            pluginLORRATIX2CommManager.Interface.Execute((int)ActionIDEnum.RebootDevice, null, out OutputParameters);
        }

        /// <summary>
        /// riavvio del LORRATIX 2 completato con successo
        /// </summary>
        private void View_LORRATIX2_RebootLORRATIX2Success()
        {
            // On success only the reboot result changes, and Procedure.Result keeps the value set
            // when the template loaded.
            WindowsManager.ProcedureResult.RebootLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;

            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Success, null, GlobalizationManager.GetString("STP06_LOG_RES161"));

            //Next procedure step
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        /// <summary>
        /// riavvio del LORRATIX 2 terminato con errori
        /// </summary>
        private void View_LORRATIX2_RebootLORRATIX2Error()
        {
            // A reboot failure marks the whole procedure as ended with errors, although shutdown
            // still follows.
            WindowsManager.ProcedureResult.RebootLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
            WindowsManager.ProcedureResult.Procedure.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;

            Icons_Status();

            Log_UpdateLastItem(LogIconEnum.Error, null, GlobalizationManager.GetString("STP06_LOG_RES162", WindowsManager.ProcedureResult.RebootLORRATIX2.Error.ToString()));

            //Next procedure step
            SetViewState(ViewStateEnum.StartShutdownProcedure);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Exit, Pratices, Next and Previous are routed to their On_ handlers; any other button ID
        /// falls through and is ignored.
        /// </summary>
        public override void NavigationButtonClicked(NavigationButtonEnum buttonID)
        {
            switch (buttonID)
            {
                case NavigationButtonEnum.Exit:
                    On_Exit();
                    break;

                case NavigationButtonEnum.Pratices:
                    On_Pratices();
                    break;

                case NavigationButtonEnum.Next:
                    On_Next();
                    break;

                case NavigationButtonEnum.Previous:
                    On_Previous();
                    break;
            }
        }

        #endregion

        #region View states

        /// <summary>
        /// Change the current view state of the form
        /// required sync call
        /// </summary>
        /// <param name="state"></param>
        private void SetViewState(ViewStateEnum state)
        {
            // This is the synchronous form: the state is applied on the calling thread before the
            // method returns.
            SetViewState(state, false);
        }

        /// <summary>
        /// Change the current view state of the form
        /// </summary>
        /// <param name="state"></param>
        /// <param name="async"></param>
        private void SetViewState(ViewStateEnum state, bool async)
        {
            // The remap happens before the state is stored, so currentViewState holds the specific
            // state. The next PreAnalyze call reads that state to decide its own mapping, so the
            // chains below depend on this order.
            state = SetViewState_PreAnalyze(state);

            // previousViewState keeps the state that was current before this call, even when the
            // new state equals the old one.
            previousViewState = currentViewState;
            currentViewState = state;

            // The event is reset before the state is applied, so a wait started on it now does not
            // pass on a signal left over from the previous state.
            viewStateApplied.Reset();
            
            if (!async)
            {
                ApplyViewState(state);
            }
            else
            {
                // In async mode the caller returns at once while ApplyViewState runs on a pool
                // thread, although currentViewState already holds the new state.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ApplyViewState), state);
            }
        }

        /// <summary>
        /// chiama x ogni richiesta di cambio stato
        /// serve a gestire i comandi condivisi con gli altri step per
        /// visualizzare gli status nelle form secondo le proprie  regole
        /// visualizzazione
        /// </summary>
        /// <param name="state">stato richiesto</param>
        /// <returns>il nuovo stato eventualmente aggiornato se necessario alle esigenze di visualizzazione dell'oggetto</returns>
        private ViewStateEnum SetViewState_PreAnalyze(ViewStateEnum state)
        {
            // Requested states that no case lists pass through unchanged and count as managed, so
            // only the listed generic transfer states can be reported as unmanaged.
            bool managed = true;

            switch (state)
            {
                // A bulk send is treated as diagnosis system files only when diagnosis has just
                // started; any other current state leaves it generic.
                case ViewStateEnum.SendFilesToDeviceStarted:
                    if (currentViewState == ViewStateEnum.DiagnosisProcessStarted)
                    {
                        state = ViewStateEnum.SendDiagSystemFilesToDeviceStarted;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                // The target of a single-file send depends on the current step. For example, from
                // LoadTemplateConfiguration a SendFileToDeviceStarted becomes SendCONFFileStarted,
                // and a later SendFileToDeviceSuccess then maps to SendCONFFileSuccess.
                case ViewStateEnum.SendFileToDeviceStarted:
                    switch (currentViewState)
                    {
                        case ViewStateEnum.SendDiagSystemFilesToDeviceStarted:
                        case ViewStateEnum.SendDiagSystemFileToDeviceSuccess:
                            state = ViewStateEnum.SendDiagSystemFileToDeviceStarted;
                            break;

                        case ViewStateEnum.CreateDIAGFileStarted:
                            state = ViewStateEnum.SendDIAGFileStarted;
                            break;

                        case ViewStateEnum.LoadTemplateConfiguration:
                            state = ViewStateEnum.SendCONFFileStarted;
                            break;

                        default:
                            managed = false;
                            break;
                    }
                    break;

                // Progress is mapped only for diagnosis system files; during the DIAG or CONF
                // sends it is returned generic and logged as unmanaged.
                case ViewStateEnum.SendFileToDeviceProgress:
                    switch (currentViewState)
                    {
                        case ViewStateEnum.SendDiagSystemFileToDeviceStarted:
                        case ViewStateEnum.SendDiagSystemFileToDeviceProgress:
                            state = ViewStateEnum.SendDiagSystemFileToDeviceProgress;
                            break;
                        default:
                            managed = false;
                            break;
                    }
                    break;

                // Success and error map from the Started state, and for system files also from
                // Progress, so a progress update in between does not break the mapping.
                case ViewStateEnum.SendFileToDeviceSuccess:
                    switch (currentViewState)
                    {
                        case ViewStateEnum.SendDiagSystemFileToDeviceStarted:
                        case ViewStateEnum.SendDiagSystemFileToDeviceProgress:
                            state = ViewStateEnum.SendDiagSystemFileToDeviceSuccess;
                            break;

                        case ViewStateEnum.SendDIAGFileStarted:
                            state = ViewStateEnum.SendDIAGFileSuccess;
                            break;

                        case ViewStateEnum.SendCONFFileStarted:
                            state = ViewStateEnum.SendCONFFileSuccess;
                            break;

                        default:
                            managed = false;
                            break;
                    }
                    break;

                case ViewStateEnum.SendFileToDeviceError:
                    switch (currentViewState)
                    {
                        case ViewStateEnum.SendDiagSystemFileToDeviceStarted:
                        case ViewStateEnum.SendDiagSystemFileToDeviceProgress:
                            state = ViewStateEnum.SendDiagSystemFileToDeviceError;
                            break;

                        case ViewStateEnum.SendDIAGFileStarted:
                            state = ViewStateEnum.SendDIAGFileError;
                            break;
                        
                        case ViewStateEnum.SendCONFFileStarted:
                            state = ViewStateEnum.SendCONFFileError;
                            break;

                        default:
                            managed = false;
                            break;
                    }
                    break;
                
                // The bulk result maps only if the last single file reached the matching outcome.
                // For example, SendFilesToDeviceSuccess after SendDiagSystemFileToDeviceError
                // stays generic.
                case ViewStateEnum.SendFilesToDeviceSuccess:
                    if (currentViewState == ViewStateEnum.SendDiagSystemFileToDeviceSuccess)
                    {
                        state = ViewStateEnum.SendDiagSystemFilesToDeviceSuccess;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                case ViewStateEnum.SendFilesToDeviceError:
                    if (currentViewState == ViewStateEnum.SendDiagSystemFileToDeviceError)
                    {
                        state = ViewStateEnum.SendDiagSystemFilesToDeviceError;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                // In every case the bulk receive start, success and error states are left generic
                // and reported as unmanaged.
                case ViewStateEnum.ReceiveFilesFromDeviceStarted:
                    managed = false;
                    break;

                // Receiving a file is mapped only right after the MAP file was created, and its
                // success or error maps only from ReceiveMAPFileStarted.
                case ViewStateEnum.ReceiveFileFromDeviceStarted:
                    if (currentViewState == ViewStateEnum.CreateMAPFileSuccess)
                    {
                        state = ViewStateEnum.ReceiveMAPFileStarted;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                case ViewStateEnum.ReceiveFileFromDeviceSuccess:
                    if (currentViewState == ViewStateEnum.ReceiveMAPFileStarted)
                    {
                        state = ViewStateEnum.ReceiveMAPFileSuccess;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                case ViewStateEnum.ReceiveFileFromDeviceError:
                    if (currentViewState == ViewStateEnum.ReceiveMAPFileStarted)
                    {
                        state = ViewStateEnum.ReceiveMAPFileError;
                    }
                    else
                    {
                        managed = false;
                    }
                    break;

                case ViewStateEnum.ReceiveFilesFromDeviceSuccess:
                    managed = false;
                    break;

                case ViewStateEnum.ReceiveFilesFromDeviceError:
                    managed = false;
                    break;
            }

            // An unmanaged request is logged as Critical but still returned unchanged, so
            // SetViewState goes on to apply the generic state.
            if (!managed)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("requested new state {0} on current view state {1} not managed", state.ToString(), currentViewState.ToString()), LogManager.LogTypeEnum.Critical);
            }

            return state;
        }

        #endregion
    }
}
