/*
 * Handles notifications from the LORRATIX2 communication plugin and copies their payloads into the
 * shared WindowsManager.ProcedureResult object for this configuration step. Most handlers switch
 * on the notification ID and read positional InputParameters, checking the array length before
 * each read, so a shorter array simply leaves the matching fields unchanged. The serial-number
 * validation handler is the only one that replies: it decides a result code and sends it back to
 * the plugin that raised the request. A worker thread, started and stopped through two shared
 * events, polls the plugin for accelerometer data every 500 ms until told to exit. A small helper
 * converts a 0 to 31 signal-quality value into a level.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarreLor.Classes;
using static GarreLor.Classes.DataManager;
using GarreLor.DiagManager;
using GarreLor.Interfaces;

namespace GarreLor.Forms
{
    public partial class Step06Configurazione : ChildTemplate
    {
        #region EventHandler

        /// <summary>
        /// Checks a kit serial number reported by the plugin against the serial stored for the
        /// selected pratica, then replies with one result code: 0 when they match, 1 when they
        /// differ but the pratica's serial numbers are not locked, 2 when they differ and are
        /// locked.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetExtKitValidateSNRequest(PluginManager.Notify Notify)
        {
            // These defaults apply when parameters are missing. With an empty array the kit stays
            // Unknown, the switch takes the default branch, and the reply carries result 0 and
            // tries 0.
            ExternalKitsEnum tmpExternalKitsEnum = ExternalKitsEnum.Unknown;
            String tmpSerialNumber = null;
            int tmpMaxNumberOfTries = 0;
            Object[] tmpOutputParameters = null;
            int tmpResult = 0;

            // The parameters are positional: [0] kit type, [1] serial number, [2] maximum number
            // of tries. Each one is read only when the array is long enough to hold it.
            if (Notify.InputParameters.Length >= 1)
            {
                tmpExternalKitsEnum = (ExternalKitsEnum)Notify.InputParameters[0];
            }
            if (Notify.InputParameters.Length >= 2)
            {
                tmpSerialNumber = (string)Notify.InputParameters[1];
            }
            if (Notify.InputParameters.Length >= 3)
            {
                // The number of tries plays no part in the decision. It is only sent back
                // unchanged in the reply.
                tmpMaxNumberOfTries = (int)Notify.InputParameters[2];
            }

            switch (tmpExternalKitsEnum)
            {
                case ExternalKitsEnum.TMF:
                    // String == compares values, so a null serial matches only a null stored
                    // serial. The lock check is made only after a mismatch.
                    if (WindowsManager.ProcedureResult.ExternalKits.TRFID.PraticeSerialNumber == tmpSerialNumber)
                    {
                        // equal: validate
                        tmpResult = 0;
                    }
                    else if (!Pratiche.HasSerialNumbersLocked(WindowsManager.SelectedPratica))
                    {
                        tmpResult = 1;
                    }
                    else
                    {
                        tmpResult = 2;
                    }
                    break;
                case ExternalKitsEnum.Tastierino:
                    // The keypad kit follows the same three-way rule as the TMF branch, but
                    // compares against the TastNumerico serial.
                    if (WindowsManager.ProcedureResult.ExternalKits.TastNumerico.PraticeSerialNumber == tmpSerialNumber)
                    {
                        // equal: validate
                        tmpResult = 0;
                    }
                    else if (!Pratiche.HasSerialNumbersLocked(WindowsManager.SelectedPratica))
                    {
                        tmpResult = 1; 
                    }
                    else
                    {
                        tmpResult = 2;
                    }
                    break;
                case ExternalKitsEnum.SensoreTemperatura:
                    
                    bool tmpSNFound = false;
                    // A temperature kit can hold several sensors, so the serial counts as valid
                    // when any item matches. The loop stops at the first match. With an empty
                    // Items list nothing matches, and the result comes from the lock check alone.
                    foreach (ProcedureResultHelper.ExternalKitSensoreTemperaturaHelper tmpSensoreTemperatura in WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items)
                    {
                        if (tmpSensoreTemperatura.PraticeSerialNumber == tmpSerialNumber)
                        {
                            tmpSNFound = true;
                            break;
                        }
                    }

                    if (tmpSNFound)
                    {
                        // at least one equal: validate
                        tmpResult = 0;
                    }
                    else if (!Pratiche.HasSerialNumbersLocked(WindowsManager.SelectedPratica))
                    {
                        tmpResult = 1;
                    }
                    else
                    {
                        tmpResult = 2;
                    }
                    break;
                default: break;
            }


            // The reply goes to the plugin identified by Notify.PluginID, so it returns to the
            // sender of the request. Its payload is [result, maxTries], and the output parameters
            // are not used.
            PluginManager.GetPluginByID(Notify.PluginID).Interface.Execute(
                (int)IPlugin.ExecuteEnum.GetExtKitValidateSNResponse,
                 new object[] { tmpResult, tmpMaxNumberOfTries }, out tmpOutputParameters);
        }

        /// <summary>
        /// Stores the TRFID kit test outcome. Both notifications carry the same three values in a
        /// different order. On success they are [0] serial, [1] firmware, [2] error. On errors they
        /// are [0] error, [1] serial, [2] firmware. Any other notification ID is ignored.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetExtKitTRFIDResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.TestExternalKitTRFIDFinishedSuccessfully:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedSerialNumber = (string)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedFWVersion = (string)Notify.InputParameters[1];
                    }
                    if (Notify.InputParameters.Length >= 3)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.Error = (ProcedureResultHelper.TRFIDErrorEnum)Notify.InputParameters[2];
                    }
                    break;
                case NotifyIDEnum.TestExternalKitTRFIDFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.Error = (ProcedureResultHelper.TRFIDErrorEnum)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedSerialNumber = (string)Notify.InputParameters[1];
                    }
                    if (Notify.InputParameters.Length >= 3)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TRFID.DetectedFWVersion = (string)Notify.InputParameters[2];
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the keypad (TTK) test outcome in TastNumerico, using the same parameter order as
        /// the TRFID handler: serial, firmware, error on success, and error, serial, firmware on
        /// errors.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetExtKitTTKResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.TestExternalKitTTKFinishedSuccessfully:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedSerialNumber = (string)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedFWVersion = (string)Notify.InputParameters[1];
                    }
                    if (Notify.InputParameters.Length >= 3)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Error = (ProcedureResultHelper.TTKErrorEnum)Notify.InputParameters[2];
                    }
                    break;
                case NotifyIDEnum.TestExternalKitTTKFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.Error = (ProcedureResultHelper.TTKErrorEnum)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedSerialNumber = (string)Notify.InputParameters[1];
                    }
                    if (Notify.InputParameters.Length >= 3)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.TastNumerico.DetectedFWVersion = (string)Notify.InputParameters[2];
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores per-sensor results for the temperature kit. Both notifications use the same
        /// layout. [0] is an array of object arrays, each holding [serial, firmware, temperature,
        /// id, matchSN]. [1] is the kit error.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetExtKitTMDTSResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.TestExternalKitTMDTSFinishedSuccessfully:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        // Entry i of the incoming array is written into Items[i]. Items must
                        // therefore already hold at least as many sensors as the plugin reports,
                        // because no items are added here.
                        int tmpIndex = 0;
                        // For example, two reported sensors update Items[0] and Items[1], and any
                        // further items keep their previous detected values.
                        foreach (Object[] tmpObject in (Object[])Notify.InputParameters[0])
                        {
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedSerialNumber = (string)tmpObject[0];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedFWVersion = (string)tmpObject[1];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedTemperature = (string)tmpObject[2];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedID = (int)tmpObject[3];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].MatchSN = (bool)tmpObject[4];
                            tmpIndex++;
                        }
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Error = (ProcedureResultHelper.TMDTSErrorEnum)Notify.InputParameters[1];
                    }
                    break;
                // The error case fills the sensor items exactly as the success case does, so
                // partial readings are still recorded.
                case NotifyIDEnum.TestExternalKitTMDTSFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        int tmpIndex = 0;
                        foreach (Object[] tmpObject in (Object[])Notify.InputParameters[0])
                        {
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedSerialNumber = (string)tmpObject[0];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedFWVersion = (string)tmpObject[1];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedTemperature = (string)tmpObject[2];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].DetectedID = (int)tmpObject[3];
                            WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Items[tmpIndex].MatchSN = (bool)tmpObject[4];
                            tmpIndex++;
                        }
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.ExternalKits.SensoreTemperatura.Error = (ProcedureResultHelper.TMDTSErrorEnum)Notify.InputParameters[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the overall external kits outcome. On success, [0] is read without a length
        /// check, so the notification must carry at least one element.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetExtKitsResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.TestExternalKitsFinishedSuccessfully:
                    byte[] tmpOutByte = (byte[])Notify.InputParameters[0];
                    if (tmpOutByte != null)
                    {
                        // The bytes are decoded as ASCII, so any byte above 127 becomes '?'. A
                        // null array leaves the previous output text in place.
                        WindowsManager.ProcedureResult.ExternalKits.TemplateConfTBUSOutput = Encoding.ASCII.GetString(tmpOutByte);
                    }
                    break;
                case NotifyIDEnum.TestExternalKitsFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        // The error case reads its error code from [0], unlike several other
                        // handlers that take it from [1].
                        WindowsManager.ProcedureResult.ExternalKits.Error = (ProcedureResultHelper.KITErrorEnum)Notify.InputParameters[0];
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the device orientation. On success the parameters are [0] Gx, [1] Gy, [2] Gz and
        /// [3] InvalidAxis. The axes are unboxed as float, so they must arrive as boxed float
        /// values and not, for example, as double.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetAccelerometerResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.GetAccelerometerInfoFinishedSuccessfully:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gx = (float)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gy = (float)Notify.InputParameters[1];
                    }
                    if (Notify.InputParameters.Length >= 3)
                    {
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Gz = (float)Notify.InputParameters[2];
                    }
                    if (Notify.InputParameters.Length >= 4)
                    {
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.InvalidAxis = (int)Notify.InputParameters[3];
                    }
                    break;
                // On errors, [0] is skipped and only [1] is read, as the error code.
                case NotifyIDEnum.GetAccelerometerInfoFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.LORRATIX2Location.Orientation.Error = (ProcedureResultHelper.AccelerometerErrorEnum)Notify.InputParameters[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// On success the whole diagnosis configuration in [0] goes to DiagConfiguration_Update. On
        /// errors, only the error code in [1] is kept.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_GetDiagnosisResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.DiagnosisFinishedSuccessfully:
                        DiagConfiguration_Update((DiagConfigurationHelper)Notify.InputParameters[0]);
                        break;
                case NotifyIDEnum.DiagnosisFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.Diagnosis.Error = (ProcedureResultHelper.DiagnosisErrorEnum)Notify.InputParameters[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Tracks files sent to the device. Started appends a new entry and fills in its name,
        /// index and total. Progress and the final result are then written into
        /// SendedFiles.CurrentFile, so a file's Started notification has to come before its other
        /// notifications.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_SendFileToDeviceResult(PluginManager.Notify Notify) 
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.SendFileToDeviceStarted:
                    // add file
                    WindowsManager.ProcedureResult.SendedFiles.Add(new ProcedureResultHelper.SendedFileHelper());

                    if (Notify.InputParameters.Length >= 1) WindowsManager.ProcedureResult.SendedFiles.CurrentFile.FileName = (String)Notify.InputParameters[0];
                    if (Notify.InputParameters.Length >= 2) WindowsManager.ProcedureResult.SendedFiles.CurrentFile.CurrentIndex = (int)Notify.InputParameters[1];
                    if (Notify.InputParameters.Length >= 3) WindowsManager.ProcedureResult.SendedFiles.CurrentFile.TotalIndex = (int)Notify.InputParameters[2];
                break;
                // Progress is written only when both values are present, for example 512 sent of
                // 2048 total. A single value is ignored, so a half-filled pair is never stored.
                case NotifyIDEnum.SendFileToDeviceProgress:
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.SendedFiles.CurrentFile.SendedBytes = (int)Notify.InputParameters[0];
                        WindowsManager.ProcedureResult.SendedFiles.CurrentFile.TotalBytes = (int)Notify.InputParameters[1];
                    }
                    break;
                 // The result is set on CurrentFile without any parameters. The file's name and
                 // counters stay as Started and Progress left them.
                 case NotifyIDEnum.SendFileToDeviceFinishedSuccessfully:
                    WindowsManager.ProcedureResult.SendedFiles.CurrentFile.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                    break;
                case NotifyIDEnum.SendFileToDeviceFinishedWithErrors:
                    WindowsManager.ProcedureResult.SendedFiles.CurrentFile.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                    break;

            }
        }

        /// <summary>
        /// Tracks files received from the device, with the same Started-then-result sequence as
        /// sending but with no progress notification.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_ReceiveFileFromDeviceResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.ReceiveFileFromDeviceStarted:

                    // The new entry is added before any field is written, so the writes below land
                    // on the file just announced.
                    WindowsManager.ProcedureResult.ReceivedFiles.Add(new ProcedureResultHelper.ReceivedFileHelper());

                    if (Notify.InputParameters.Length >= 1) WindowsManager.ProcedureResult.ReceivedFiles.CurrentFile.FileName = (String)Notify.InputParameters[0];
                    if (Notify.InputParameters.Length >= 2) WindowsManager.ProcedureResult.ReceivedFiles.CurrentFile.CurrentIndex = (int)Notify.InputParameters[1];
                    if (Notify.InputParameters.Length >= 3) WindowsManager.ProcedureResult.ReceivedFiles.CurrentFile.TotalIndex = (int)Notify.InputParameters[2];

                    break;
                case NotifyIDEnum.ReceiveFileFromDeviceFinishedSuccessfully:
                    WindowsManager.ProcedureResult.ReceivedFiles.CurrentFile.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                    break;
                case NotifyIDEnum.ReceiveFileFromDeviceFinishedWithErrors:
                    WindowsManager.ProcedureResult.ReceivedFiles.CurrentFile.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                    break;
            }
        }
        
        /// <summary>
        /// Tracks the connection to the nano module. Started marks it Running. Success stores only
        /// the firmware from [0] and does not change Result here. On errors, [0] is the error and
        /// [1] is the firmware.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_ConnectTMDnanoResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.ConnectToLORRATIXNanoStarted:
                    WindowsManager.ProcedureResult.TMDnanoModule.Result = ProcedureResultHelper.ResultEnum.Running;
                    break;
                case NotifyIDEnum.ConnectToLORRATIXNanoFinishedSuccessfully:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.TMDnanoModule.DetectedFWVersion = (string)Notify.InputParameters[0];
                    }
                    break;
                case NotifyIDEnum.ConnectToLORRATIXNanoFinishedWithErrors:
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.TMDnanoModule.Error = (ProcedureResultHelper.DiagnosisErrorEnum)Notify.InputParameters[0];
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.TMDnanoModule.DetectedFWVersion = (string)Notify.InputParameters[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Tracks creation of MAP files. All four parameters are read up front for every
        /// notification ID: [0] Sistema, [1] 1-based current index, [2] total count, [3] error
        /// text.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_CreateMAPFileResult(PluginManager.Notify Notify)
        {
            SistemaHelper tmpSistema = null;
            int tmpCurrentIndex = 0;
            int tmpTotalIndex = 0;
            String tmpErrorString = null;

            if (Notify.InputParameters.Length >= 1) tmpSistema = (SistemaHelper)Notify.InputParameters[0];
            if (Notify.InputParameters.Length >= 2) tmpCurrentIndex = (int)Notify.InputParameters[1];
            if (Notify.InputParameters.Length >= 3) tmpTotalIndex = (int)Notify.InputParameters[2];
            if (Notify.InputParameters.Length >= 4) tmpErrorString = (String)Notify.InputParameters[3];

            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                // Items is addressed at currentIndex - 1. Each Started adds one item and then
                // writes to that slot, so Started notifications must arrive with indexes 1, 2, 3
                // and so on, starting from an empty list. For example, the third of five files
                // uses index 3, which is Items[2].
                case NotifyIDEnum.CreateMAPFileStarted:
                    {
                        // add MAPItem
                        WindowsManager.ProcedureResult.MAPFiles.Items.Add(new ProcedureResultHelper.MAPFileHelper());
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].Sistema = tmpSistema;
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].CurrentIndex = tmpCurrentIndex;
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].TotalIndex = tmpTotalIndex;
                        break;
                    }
                // Finish notifications address an existing item by its index. A missing index
                // parameter leaves the value 0, which would address Items[-1].
                case NotifyIDEnum.CreateMAPFileFinishedSuccessfully:
                    {
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                        break;
                    }
                case NotifyIDEnum.CreateMAPFileFinishedWithErrors:
                    {
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].Error = tmpErrorString;
                        break;
                    }
                // A match result replaces the item's Sistema with the one carried by the
                // notification, keeping the item's index, total and result.
                case NotifyIDEnum.CreateMAPFileMatchResult:
                    {
                        WindowsManager.ProcedureResult.MAPFiles.Items[tmpCurrentIndex - 1].Sistema = tmpSistema;
                        break;
                    }
            }
        }

        /// <summary>
        /// Tracks the DIAG file through Running, EndedSuccessfully or EndedWithErrors. On errors
        /// the code is taken from [1].
        /// </summary>
        private void Plugin_LORRATIX2CommManager_CreateDIAGFileResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.CreateDIAGFileStarted:
                    WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.Running;
                    break;
                case NotifyIDEnum.CreateDIAGFileFinishedSuccessfully:
                    WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                    break;
                case NotifyIDEnum.CreateDIAGFileFinishedWithErrors:
                    WindowsManager.ProcedureResult.DIAGFile.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.DIAGFile.Error = (ProcedureResultHelper.DiagnosisErrorEnum)Notify.InputParameters[1];
                    }
                    break;
            }            
        }


        /// <summary>
        /// Tracks loading of the template configuration. On success, [0] is read without a length
        /// check, so at least one element is required.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_LoadTemplateConfigurationResult(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.LoadTemplateConfigurationStarted:
                    WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.Running;
                    break;
                case NotifyIDEnum.LoadTemplateConfigurationFinishedSuccessfully:
                    // Result is set before the payload is read, so success is recorded even if the
                    // payload handling that follows fails.
                    WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.EndedSuccessfully;
                    byte[] tmpOutByte = (byte[])Notify.InputParameters[0];
                    if (tmpOutByte != null)
                    {
                        // The full configuration text is decoded as ASCII into the LORRATIX2
                        // module, and [1], when present, is the load timestamp.
                        WindowsManager.ProcedureResult.LORRATIX2Module.TemplateConfCompleto = Encoding.ASCII.GetString(tmpOutByte);
                    }
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.LoadTemplateConfig.LoadTemplateConfigDateTime = (DateTime)Notify.InputParameters[1];
                    }
                    break;
                case NotifyIDEnum.LoadTemplateConfigurationFinishedWithErrors:
                    // On errors the code comes from [1] and [0] is not read.
                    WindowsManager.ProcedureResult.LoadTemplateConfig.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                    if (Notify.InputParameters.Length >= 2)
                    {
                        WindowsManager.ProcedureResult.LoadTemplateConfig.Error = (ProcedureResultHelper.LoadTemplateConfigErrorEnum)Notify.InputParameters[1];
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the error case changes state. Started does nothing, and a successful reboot is not
        /// handled here, so Result is not changed on success.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_RebootLORRATIX2Result(PluginManager.Notify Notify)
        {
            switch ((NotifyIDEnum)Notify.NotifyID)
            {
                case NotifyIDEnum.RebootDeviceStarted:
                    break;
                case NotifyIDEnum.RebootDeviceFinishedWithErrors:
                    WindowsManager.ProcedureResult.RebootLORRATIX2.Result = ProcedureResultHelper.ResultEnum.EndedWithErrors;
                    if (Notify.InputParameters.Length >= 1)
                    {
                        WindowsManager.ProcedureResult.RebootLORRATIX2.Error = (ProcedureResultHelper.RebootErrorEnum)Notify.InputParameters[0];
                    }
                    break;
            }            
        }


        /// <summary>
        /// Both events are reset before the thread starts. Otherwise a Set left over from an
        /// earlier stop would end the new thread on its first wait, or let the next stop return at
        /// once.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_StartAccelerometerDataRequest()
        {
            eventExitAccelThread.Reset();
            eventAccelThreadExited.Reset();

            // A thread created this way is a foreground thread, so it keeps the process alive
            // until its loop ends.
            Thread tmpThread = new Thread(new ThreadStart(Plugin_LORRATIX2CommManager_AccelerometerDataRequest_Callback));
            tmpThread.Start();
        }

        /// <summary>
        /// Asks the worker to exit and waits up to one second for it to confirm. The WaitOne result
        /// is ignored, so Stop returns after one second even if the thread is still inside an
        /// Execute call.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_StopAccelerometerDataRequest()
        {
            eventExitAccelThread.Set();

            //wait the thread to be finished
            eventAccelThreadExited.WaitOne(1000);
        }

        /// <summary>
        /// Worker loop. Each pass waits up to 500 ms on the exit event. A timeout sends one
        /// accelerometer request, so requests go out roughly every 500 ms plus the time Execute
        /// takes.
        /// </summary>
        private void Plugin_LORRATIX2CommManager_AccelerometerDataRequest_Callback()
        {
            bool tmpFirstIteration = true;
            bool tmpExitRequest = false;
            bool tmpSignaled = false;

            LogManager.Log(LogManager.GetCurrentMethodName(), "worker thread started succesfully");

            while (tmpExitRequest == false)
            { 
                //wait until a requests has to be sended... or timeout elapsed
                tmpSignaled = eventExitAccelThread.WaitOne(500);

                if (tmpSignaled == false)
                {
                    // The request sends no parameters. Its output goes into the form's
                    // OutputParameters field, written here from the worker thread.
                    pluginLORRATIX2CommManager.Interface.Execute((int)GarreLor.Interfaces.IPlugin.ExecuteEnum.GetAccelerometerInfoRequest, null, out this.OutputParameters);
                }
                else if (tmpSignaled == tmpFirstIteration)
                {
                    LogManager.Log(LogManager.GetCurrentMethodName(), "eventExitAccelThread WaitHandle signaled, exiting thread..");
                    tmpExitRequest = true;
                    continue;
                }
            }

            // Signaling after the loop lets Stop's wait return as soon as the thread is done,
            // instead of waiting the full second.
            eventAccelThreadExited.Set(); //signal the thread termination to close thread
            LogManager.Log(LogManager.GetCurrentMethodName(), "worker thread terminated succesfully");
        }

        #endregion

        #region Helper

        /// <summary>
        /// Maps signal quality 0 to 31 linearly to -113 + 2 × quality. For example, 0 gives -113,
        /// 15 gives -83 and 31 gives -51. Any value outside 0 to 31, including negatives, returns
        /// int.MinValue.
        /// </summary>
        private int SignalQualityToLevel(int SignalQuality)
        {
            int tmpLevel = int.MinValue;

            if (SignalQuality >= 0 && SignalQuality <= 31)
            {
                tmpLevel = -113 + (2 * SignalQuality);
            }

            return tmpLevel;
        }
        
        #endregion
    }
}
