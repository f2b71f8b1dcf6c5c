/*
 * Copies a plugin's diagnosis results into the shared WindowsManager.DiagConfiguration and logs
 * them, then builds localized summary texts from that data: the parameters and states each system
 * requests, and the mapping outcome for one system or for all of them. DiagConfiguration_Update
 * must run before the summaries if they are to show the plugin's values. The file also relays
 * plugin message-box requests to a pool thread, which shows a custom box and sends the user's
 * answer back to the plugin. It also turns two notify IDs into view states and disposes the
 * designer components.
 */
using System.IO.Ports;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarreLor.Classes;
using static GarreLor.Classes.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

using GarreLor.Interfaces;
using GarreLor.DiagManager;
using System.Data;
using System.Xml.Schema;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region DiagConfiguration


        /// <summary>
        /// Copies CFG, MAP and each parameter's and state's Mapped flag from the plugin result into
        /// the shared configuration by position, logging each value at Debug level. The plugin's
        /// Sistemi, Parametri and Stati lists must line up index for index with the shared ones; an
        /// extra entry on the plugin side throws on the shared indexer. The system-level MAPResult
        /// is only logged, not copied.
        /// </summary>
        private void DiagConfiguration_Update(DiagConfigurationHelper pluginDiagConfiguration)
        {
            string logText = null;

            LogManager.Log(LogManager.GetCurrentMethodName(), "updating diagnosis configuration from plugin result", LogManager.LogTypeEnum.Debug);

            for (int s = 0; s <= (pluginDiagConfiguration.Sistemi.Count - 1); s++)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), new string('-', 80), LogManager.LogTypeEnum.Debug);

                LogManager.Log(LogManager.GetCurrentMethodName(), "  diag system " + pluginDiagConfiguration.Sistemi[s].Sistema, LogManager.LogTypeEnum.Debug);
                LogManager.Log(LogManager.GetCurrentMethodName(), "    RESULT: " + pluginDiagConfiguration.Sistemi[s].MAPResult.ToString(), LogManager.LogTypeEnum.Debug);

                // logText is reset to "NULL" before each optional value, so a null field is logged
                // as NULL instead of keeping the previous line's text.
                logText = "NULL";
                if (pluginDiagConfiguration.Sistemi[s].ErrorCode != null) 
                {
                    // ErrorCode is logged as a hex-style string by concatenation, for example a
                    // code of 1A becomes "0x1A".
                    logText = "0x" + pluginDiagConfiguration.Sistemi[s].ErrorCode;
                }
                 
                LogManager.Log(LogManager.GetCurrentMethodName(), "    Error code: " + logText, LogManager.LogTypeEnum.Debug);


                // The raw byte arrays are assigned by reference, so the shared configuration and
                // the plugin result point to the same arrays.
                WindowsManager.DiagConfiguration.Sistemi[s].CFG = pluginDiagConfiguration.Sistemi[s].CFG;
                WindowsManager.DiagConfiguration.Sistemi[s].MAP = pluginDiagConfiguration.Sistemi[s].MAP;

                logText = "NULL";
                if (pluginDiagConfiguration.Sistemi[s].CFG != null)
                {
                    // CFG bytes are decoded as ASCII and each LF is replaced by the marker text,
                    // so the whole file fits on one log line.
                    logText = System.Text.Encoding.ASCII.GetString(pluginDiagConfiguration.Sistemi[s].CFG).Replace("\n", "<LF>");
                }

                LogManager.Log(LogManager.GetCurrentMethodName(), "    CFG: " + logText, LogManager.LogTypeEnum.Debug);


                logText = "NULL";
                if (pluginDiagConfiguration.Sistemi[s].MAP != null)
                {
                    // Only CR LF pairs are replaced in MAP; a lone LF in the data stays a real
                    // line break in the log.
                    logText = System.Text.Encoding.ASCII.GetString(pluginDiagConfiguration.Sistemi[s].MAP).Replace("\r\n", "<CR><LF>");
                }

                LogManager.Log(LogManager.GetCurrentMethodName(), "    MAP: " + logText, LogManager.LogTypeEnum.Debug);

                LogManager.Log(LogManager.GetCurrentMethodName(), "    parameters result: ", LogManager.LogTypeEnum.Debug);
                if (pluginDiagConfiguration.Sistemi[s].Parametri.Count == 0)
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "      no parameters expected by pratice", LogManager.LogTypeEnum.Debug);
                }
                for (int p = 0; p <= (pluginDiagConfiguration.Sistemi[s].Parametri.Count - 1); p++)
                {
                    WindowsManager.DiagConfiguration.Sistemi[s].Parametri[p].Mapped = pluginDiagConfiguration.Sistemi[s].Parametri[p].Mapped;

                    LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("      {0} = {1}", WindowsManager.DiagConfiguration.Sistemi[s].Parametri[p].IDParametro, WindowsManager.DiagConfiguration.Sistemi[s].Parametri[p].Mapped.ToString()), LogManager.LogTypeEnum.Debug);
                }

                LogManager.Log(LogManager.GetCurrentMethodName(), "    states result: ", LogManager.LogTypeEnum.Debug);
                if (pluginDiagConfiguration.Sistemi[s].Stati.Count == 0)
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "      no states expected by pratice", LogManager.LogTypeEnum.Debug);
                }
                for (int p = 0; p <= (pluginDiagConfiguration.Sistemi[s].Stati.Count - 1); p++)
                {
                    WindowsManager.DiagConfiguration.Sistemi[s].Stati[p].Mapped = pluginDiagConfiguration.Sistemi[s].Stati[p].Mapped;

                    LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("      {0} = {1}", WindowsManager.DiagConfiguration.Sistemi[s].Stati[p].IDStato, WindowsManager.DiagConfiguration.Sistemi[s].Stati[p].Mapped.ToString()), LogManager.LogTypeEnum.Debug);
                }
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), new string('-', 80), LogManager.LogTypeEnum.Debug);

            // Logs the overall result held by the shared configuration as it is at this point.
            LogManager.Log(LogManager.GetCurrentMethodName(), "DIAGNOSIS RESULT: " + WindowsManager.DiagConfiguration.MAPResult.ToString(), LogManager.LogTypeEnum.Debug);

            LogManager.Log(LogManager.GetCurrentMethodName(), new string('-', 80), LogManager.LogTypeEnum.Debug);
        }


        /// <summary>
        /// Builds a multi-line localized text that lists, for each system in the shared
        /// configuration, its name and the IDs of the parameters and states it requests. If there
        /// are no systems, a single "none" resource line is appended instead.
        /// </summary>
        private void DiagConfiguration_GetConfigurationResult(out string Detail)
        {
            FileInfo SistemaInfo = default(FileInfo);
            string strSistema = null;
            string strGenerale = null;
            string strSistemaRichiesta = null;
            string strParametriRICHIESTI = null;
            string strStatiRICHIESTA = null;

            strGenerale = GlobalizationManager.GetString("STP06_LOG_RES132") + "\n";

            if (WindowsManager.DiagConfiguration.Sistemi.Count > 0)
            {
                foreach (SistemaHelper Sistema in WindowsManager.DiagConfiguration.Sistemi)
                {
                    SistemaInfo = new FileInfo(Sistema.Sistema);
                    // Strips the extension from the file name. For example "C:\d\ABS.xml" has Name
                    // "ABS.xml" (7 chars) and Extension ".xml" (4), so Substring(0, 3) gives
                    // "ABS".
                    strSistema = SistemaInfo.Name.Substring(0, SistemaInfo.Name.Length - SistemaInfo.Extension.Length);

                    strSistemaRichiesta = GlobalizationManager.GetString("STP06_LOG_RES133");

                    // Both lists are reset per system so IDs from one system don't carry into the
                    // next.
                    strParametriRICHIESTI = null;
                    strStatiRICHIESTA = null;
                    foreach (ParametroHelper Parametro in Sistema.Parametri) 
                    {
                        // Each ID is appended with a trailing comma, for example IDs 3 and 7 give
                        // "3,7,"; the comma is trimmed below to "3,7".
                        strParametriRICHIESTI = strParametriRICHIESTI + Parametro.IDParametro.ToString() + ",";
                    }
                    foreach (StatoHelper Stato in Sistema.Stati)
                    {
                        strStatiRICHIESTA = strStatiRICHIESTA + Stato.IDStato.ToString() + ",";
                    }
                    // A list stays null only when the collection was empty, and it is then shown
                    // as "--".
                    if (strParametriRICHIESTI == null) { strParametriRICHIESTI = "--"; }
                    if (strStatiRICHIESTA == null) { strStatiRICHIESTA = "--"; }
                    if (strParametriRICHIESTI.EndsWith(",")) { strParametriRICHIESTI = strParametriRICHIESTI.Substring(0, strParametriRICHIESTI.Length - 1); }
                    if (strStatiRICHIESTA.EndsWith(",")) { strStatiRICHIESTA = strStatiRICHIESTA.Substring(0, strStatiRICHIESTA.Length - 1); }
                    // The resource string is expected to hold placeholders {0} to {2} for the
                    // name, parameter list and state list. The string[] converts to object[], so
                    // it is used directly as the format arguments.
                    strGenerale = strGenerale + string.Format(strSistemaRichiesta, new string[]{ strSistema, strParametriRICHIESTI, strStatiRICHIESTA }) + "\n";
                }
            }
            else
            {
                strGenerale = strGenerale + GlobalizationManager.GetString("STP06_LOG_RES134");
            }

            // Drops the final newline added after the last system, so Detail doesn't end with a
            // blank line.
            if (strGenerale.EndsWith("\n"))
            {
                strGenerale = strGenerale.Substring(0, strGenerale.Length - 1);
            }

            Detail = strGenerale;

            return;

        }

        /// <summary>
        /// Turns one system's MAPResult into a localized line holding the outcome text and the
        /// mapped/total counts for parameters and states, plus a matching result and log icon.
        /// </summary>
        private void DiagConfiguration_GetMAPFileResult(SistemaHelper Sistema, out DiagManager.MAPResultEnum Result, out string Detail, out LogIconEnum Icon)
        {
            string resultText = null;
            string strGenerale = null;

            //Default values
            Result = DiagManager.MAPResultEnum.FAULT;
            Icon = LogIconEnum.Error;

            strGenerale = GlobalizationManager.GetString("STP06_LOG_RES96");


            switch (Sistema.MAPResult) 
            {
                case MAPResultEnum.SUCCESS:
                    resultText = GlobalizationManager.GetString("STP06_LOG_RES105");
                    Result = DiagManager.MAPResultEnum.SUCCESS;
                    Icon = LogIconEnum.Success;
                    break;
                case MAPResultEnum.PARTIAL:
                    resultText = GlobalizationManager.GetString("STP06_LOG_RES106");
                    Result = DiagManager.MAPResultEnum.PARTIAL;
                    Icon = LogIconEnum.Warning;
                    break;
                case MAPResultEnum.NOTMAPPED:
                    resultText = GlobalizationManager.GetString("STP06_LOG_RES107");
                    Result = DiagManager.MAPResultEnum.NOTMAPPED;
                    Icon = LogIconEnum.Warning;
                    break;
                case MAPResultEnum.FAULT:
                    resultText = GlobalizationManager.GetString("STP06_LOG_RES108");
                    Result = DiagManager.MAPResultEnum.FAULT;
                    Icon = LogIconEnum.Error;
                    break;
            }
            // The resource string takes five arguments: outcome, mapped and total parameters,
            // mapped and total states. Unlike the configuration summary, this Detail keeps its
            // trailing newline.
            Detail = string.Format(strGenerale, new string[]{ resultText, Sistema.Parametri.MappedCount.ToString(), Sistema.Parametri.TotalCount.ToString(), Sistema.Stati.MappedCount.ToString(), Sistema.Stati.TotalCount.ToString() }) + "\n";

            return;
        }

        /// <summary>
        /// Reports the overall mapping result of the given configuration, followed by one localized
        /// line per system with its name, outcome and mapped/total counts.
        /// </summary>
        private void DiagConfiguration_GetMAPFilesResult(DiagConfigurationHelper DiagConfiguration, out DiagManager.MAPResultEnum Result, out string Detail, out LogIconEnum Icon)
        {
            FileInfo SistemaInfo = default(FileInfo);
            string strSistema = null;
            string resultText = null;
            string strGenerale = null;

            Result = DiagManager.MAPResultEnum.FAULT;
            Icon = LogIconEnum.Error;

            // The overall result is taken as-is from the configuration. The FAULT default above
            // only survives as the icon's Error default when the value matches no case.
            Result = DiagConfiguration.MAPResult;
            switch (Result) 
            {
                case DiagManager.MAPResultEnum.SUCCESS:
                    Icon = LogIconEnum.Success;
                    break;
                case MAPResultEnum.PARTIAL:
                case MAPResultEnum.NOTMAPPED:
                    Icon = LogIconEnum.Warning;
                    break;
                case MAPResultEnum.FAULT:
                    // An overall FAULT gets the Warning icon here, whereas the single-system
                    // method uses Error for FAULT.
                    Icon = LogIconEnum.Warning;
                    break;
            }

            // Detail starts with the header line; every system line appended below also ends with
            // a newline.
            Detail = GlobalizationManager.GetString("STP06_LOG_RES98") + "\n";
            strGenerale = GlobalizationManager.GetString("STP06_LOG_RES99");
            foreach (SistemaHelper Sistema in DiagConfiguration.Sistemi) 
            {
                switch (Sistema.MAPResult) 
                {
                    case MAPResultEnum.SUCCESS:
                        resultText = GlobalizationManager.GetString("STP06_LOG_RES105");
                        break;
                    case MAPResultEnum.PARTIAL:
                        resultText = GlobalizationManager.GetString("STP06_LOG_RES106");
                        break;
                    case MAPResultEnum.NOTMAPPED:
                        resultText = GlobalizationManager.GetString("STP06_LOG_RES107");
                        break;
                    case MAPResultEnum.FAULT:
                        resultText = GlobalizationManager.GetString("STP06_LOG_RES108");
                        break;
                }

                SistemaInfo = new FileInfo(Sistema.Sistema);
                strSistema = SistemaInfo.Name.Substring(0, SistemaInfo.Name.Length - SistemaInfo.Extension.Length);

                // Same per-system counts as DiagConfiguration_GetMAPFileResult, with the system
                // name added as the first of six format arguments.
                Detail = Detail + string.Format(strGenerale, new string[]{ strSistema, resultText, Sistema.Parametri.MappedCount.ToString(), Sistema.Parametri.TotalCount.ToString(), Sistema.Stati.MappedCount.ToString(), Sistema.Stati.TotalCount.ToString() }) + "\n";
            }

        }
        #endregion

        /// <summary>
        /// QueueUserWorkItem returns at once, so the plugin's notification call does not wait while
        /// the modal box is open; the answer goes back through the callback instead.
        /// </summary>
        private void PluginManager_MessageBox(Classes.PluginManager.Notify notify)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(PluginManager_MessageBox_Callback), notify);
        }

        /// <summary>
        /// Expects InputParameters as 0 text, 1 caption, 2 number of buttons (int, counted as
        /// ButtonsEnum counts them), 3 MessageBoxIcon, 4 MessageBoxDefaultButton, 5–7 button
        /// texts (the box has two buttons, so the third is not shown), 8 timeout seconds (int). A
        /// wrong type or a null in an int slot makes the cast throw on the pool thread.
        /// </summary>
        private void PluginManager_MessageBox_Callback(object stateInfo)
        {
            object[] objResults = null;

            // stateInfo is the Notify passed to QueueUserWorkItem above.
            PluginManager.Notify notify = (PluginManager.Notify)stateInfo;

            string strButtonText1 = (string)notify.InputParameters[5];
            string strButtonText2 = (string)notify.InputParameters[6];
            string strButtonText3 = (string)notify.InputParameters[7];
            int intTimeoutSeconds = (int)notify.InputParameters[8];

            string strText = (string)notify.InputParameters[0];
            string strCaption = (string)notify.InputParameters[1];
            int intButtons = (int)notify.InputParameters[2];
            MessageBoxIcon eIcon = (MessageBoxIcon)notify.InputParameters[3];
            MessageBoxDefaultButton eDefaultButton = (MessageBoxDefaultButton)notify.InputParameters[4];

            CustomMessageBox.IconEnum eMessagePopUpIcon = CustomMessageBox.IconEnum.None;
            // Translates the WinForms icon to the custom box's icon. Warning maps to Exclamation,
            // and any value outside these cases leaves None.
            switch (eIcon) 
            {
                case MessageBoxIcon.None:
                    eMessagePopUpIcon = CustomMessageBox.IconEnum.None;
                    break;
                case MessageBoxIcon.Information:
                    eMessagePopUpIcon = CustomMessageBox.IconEnum.Information;
                    break;
                case MessageBoxIcon.Question:
                    eMessagePopUpIcon = CustomMessageBox.IconEnum.Question;
                    break;
                case MessageBoxIcon.Warning:
                    eMessagePopUpIcon = CustomMessageBox.IconEnum.Exclamation;
                    break;
                case MessageBoxIcon.Error:
                    eMessagePopUpIcon = CustomMessageBox.IconEnum.Error;
                    break;
            }

            // A leading "@" marks a resource key. For example "@STP06_X" is replaced by
            // GetString("STP06_X"); other text is shown as given.
            if (strText != null && strText.StartsWith("@"))
            {
                strText = GlobalizationManager.GetString(strText.Substring(1));
            }

            if (strCaption != null && strCaption.StartsWith("@"))
            {
                strCaption = GlobalizationManager.GetString(strCaption.Substring(1));
            }

            if (strButtonText1 != null && strButtonText1.StartsWith("@"))
            {
                strButtonText1 = GlobalizationManager.GetString(strButtonText1.Substring(1));
            }
            if (strButtonText2 != null && strButtonText2.StartsWith("@"))
            {
                strButtonText2 = GlobalizationManager.GetString(strButtonText2.Substring(1));
            }
            if (strButtonText3 != null && strButtonText3.StartsWith("@"))
            {
                strButtonText3 = GlobalizationManager.GetString(strButtonText3.Substring(1));
            }

            // The button count from slot 2 is cast straight to ButtonsEnum, so the plugin must
            // send that enum's numeric values.
            CustomMessageBox.DialogResultEnum eRes = Classes.Common.MessageBox.Show(strText, strCaption, eMessagePopUpIcon, (CustomMessageBox.ButtonsEnum)intButtons, eDefaultButton, strButtonText1, strButtonText2);
            // Sends the clicked result and the timeout back to the plugin that raised the
            // notification, looked up by its PluginID. The timeout is only forwarded, not applied
            // to the box, and the outputs are not read.
            PluginManager.GetPluginByID(notify.PluginID).Interface.Execute((int)ActionIDEnum.UserInputResponse, new object[]{ eRes, intTimeoutSeconds }, out objResults);
        }









        /// <summary>
        /// Casts the plugin notify ID to the window notify enum; only the two installation-angle
        /// outcomes change the view state, and every other ID is ignored.
        /// </summary>
        internal override void On_Event(Classes.PluginManager.Notify Notify)
        {
            switch ((WindowsManager.NotifyEnum)Notify.NotifyID) 
            {
                case WindowsManager.NotifyEnum.InstallationAngleConfirmed:
                    SetViewState(ViewStateEnum.InstallAngleCheckSuccess);
                    break;
                case WindowsManager.NotifyEnum.InstallationAngleAborted:
                    SetViewState(ViewStateEnum.InstallAngleCheckAborted);
                    break;
            }
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose() and when any were created,
        /// then always lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
