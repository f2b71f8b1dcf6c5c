/*
 * Runs one step of a device-service state machine. ExecuteState takes the current status and the
 * Action behind the flow, runs that step's device command or UI notification, and picks the next
 * status with SetNewState. The flows are connect, device and accelerometer info, file download and
 * upload, configuration loads, factory default, production GPS and GPRS tests, diagnosis with MAP
 * files, kit installation and reboot. Most end in an OK or ERROR status that notifies the UI and
 * returns to Idle. Partial results live in action.OutputParameters and in fields such as the error
 * codes and DisableDiag, so each step of a flow needs the same Action.
 */
using System;
using System.Text;
using System.Media;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace GarreLor.Plugins
{
    partial class StateMachine : IDisposable
    {
        /// <summary>
        /// Each call handles exactly one status and then returns. A multi-step flow moves on only
        /// when SetNewState picks the next status for a later call. A status with no case falls to
        /// the default branch, which only writes a log line.
        /// </summary>
        private void ExecuteState(StateMachine.StateMachineStatusEnum status, Action action)
        {
            // Holds the reply of the latest command or Notify, and every such call overwrites it.
            // Commands here answer with a bool success flag in slot 0 and data from slot 1 on.
            // Each case casts slot 0 before it reads anything else.
            object[] outputParameters = null;

            switch (status)
            {

                // ****************  Start PAIR/SYNC phase  ****************
                case StateMachineStatusEnum.ConnectToDevice:
					// The UI is asked for the COM port before the connect command runs, and that
					// reply is not read here. The command writes straight into
					// action.OutputParameters: slot 0 is the success flag, and slots 1 and 2 are
					// the details that ConnectToDeviceERROR passes on.
					pluginManager.Notify(pluginID, InfoTypeEnum.ConnectToDeviceGetComPortSelection, null, out outputParameters);
					
                    // execute command
                    Command_ConnectToDevice(action.InputParameters, out action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                        SetNewState(StateMachineStatusEnum.ConnectToDeviceOK);
                    else
                        SetNewState(StateMachineStatusEnum.ConnectToDeviceERROR);
                    break;
                
				// Logs, notifies and returns to Idle. On success nothing from the connect result
				// is forwarded.
				case StateMachineStatusEnum.ConnectToDeviceOK:
					pluginManager.Log(Common.GetCurrentMethodName(), "device connected", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.ConnectToDeviceOK, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.ConnectToDeviceERROR:
                    // Reads slots 1 and 2 of the connect result. This status is therefore valid
                    // only right after ConnectToDevice on the same action, once the command has
                    // filled at least three slots.
                    object[] inputParameters = new object[] { action.OutputParameters[1], action.OutputParameters[2] };
                    pluginManager.Log(Common.GetCurrentMethodName(), "ERROR connecting to device", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.ConnectToDeviceERROR, inputParameters, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // The disconnect command returns a plain bool. On success the flow parks in
                // DisconnectFromDeviceWaitForResponse, whose case does no work, and no case in
                // this method moves from there to DisconnectFromDeviceOK.
                case StateMachineStatusEnum.DisconnectFromDevice:
					pluginManager.Notify(pluginID, InfoTypeEnum.DisconnectFromDeviceGetComPortSelection, null, out outputParameters);

					// execute command
                    if (Command_DisconnectFromDevice())
                        SetNewState(StateMachineStatusEnum.DisconnectFromDeviceWaitForResponse);
                    else
                        SetNewState(StateMachineStatusEnum.DisconnectFromDeviceERROR);
                    break;
                
				// Logs, notifies and returns to Idle, as a completed connect does.
				case StateMachineStatusEnum.DisconnectFromDeviceOK:
					pluginManager.Log(Common.GetCurrentMethodName(), "device disconnected", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.DisconnectFromDeviceOK, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // A failed disconnect sends the UI only the notification type, with no details.
                case StateMachineStatusEnum.DisconnectFromDeviceERROR:
					pluginManager.Log(Common.GetCurrentMethodName(), "ERROR disconnecting from device", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.DisconnectFromDeviceERROR, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // A two-step read. ACCELRD returns the three axis values as text, then
                // GetAccelerometerInfoSetInvalidAxis asks SETINVAX for the invalid axis, and
                // GetAccelerometerInfoOK reports all four from action.OutputParameters.
                case StateMachineStatusEnum.GetAccelerometerInfo:
					// Notify
					pluginManager.Notify(pluginID, InfoTypeEnum.GetAccelerometerInfo, null, out outputParameters);

					// execute command
                    Command_ACCELRD(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // read and store Accelerometer XYZ
                        try
                        {
							// Allocated only after ACCELRD succeeds. Slots 0 to 2 take X, Y and Z
							// as floats, and slot 3 is left for the invalid axis that the next
							// status writes.
							action.OutputParameters = new object[4];
							
                            // The en-US number format makes the point the decimal separator
                            // whatever the PC's regional settings are. "0.98" becomes 0.98f, and a
                            // comma is read as a group separator, not as a decimal point.
                            CultureInfo enUS = new CultureInfo("en-US", false);
                            action.OutputParameters[0] = Convert.ToSingle((string)outputParameters[1], enUS.NumberFormat);
                            action.OutputParameters[1] = Convert.ToSingle((string)outputParameters[2], enUS.NumberFormat);
                            action.OutputParameters[2] = Convert.ToSingle((string)outputParameters[3], enUS.NumberFormat);

							// Reached only when all three conversions succeed. An exception from
							// any cast or parse skips this line and lands in the catch.
							SetNewState(StateMachineStatusEnum.GetAccelerometerInfoSetInvalidAxis);                
                        }
                        catch
                        {
                            // The catch swallows every exception. A slot that is not a string, or
                            // text that does not parse, is reported exactly like a failed command,
                            // as ReadAccelerometer.
                            AccelerometerError = (int)AccelerometerErrorEnum.ReadAccelerometer;

                            SetNewState(StateMachineStatusEnum.GetAccelerometerInfoERROR);
                        };
                    }
                    else
                    {
						AccelerometerError = (int)AccelerometerErrorEnum.ReadAccelerometer;

                        SetNewState(StateMachineStatusEnum.GetAccelerometerInfoERROR);
                    }
                    break;
					
				// Writes slot 3 of the array allocated by GetAccelerometerInfo, so it must run
				// right after that status on the same action. The SETINVAX reply itself is read
				// from the local outputParameters.
				case StateMachineStatusEnum.GetAccelerometerInfoSetInvalidAxis:
					// execute command
                    Command_SETINVAX(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Stored without conversion. GetAccelerometerInfoOK unboxes it as an int,
                        // so SETINVAX must return a boxed int in slot 1.
                        action.OutputParameters[3] = outputParameters[1];

                        SetNewState(StateMachineStatusEnum.GetAccelerometerInfoOK);
                    }
                    else
                    {
						// A separate code from the read failure, so the UI can tell which of the
						// two steps broke.
						AccelerometerError = (int)AccelerometerErrorEnum.SetInvalidAxis;

                        SetNewState(StateMachineStatusEnum.GetAccelerometerInfoERROR);
                    }
                    break;

                // AccelerometerError is the only payload; the values already read are not passed
                // on.
                case StateMachineStatusEnum.GetAccelerometerInfoERROR:
					// Notify
					object[] inputParametersAccelerometerERROR = new object[] { AccelerometerError };
					pluginManager.Log(Common.GetCurrentMethodName(), "ERROR request info from accelerometer", (int)LogTypeEnum.Debug);
					pluginManager.Notify(pluginID, InfoTypeEnum.GetAccelerometerInfoERROR, inputParametersAccelerometerERROR, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.GetAccelerometerInfoOK:
					// Unboxing needs exactly float in slots 0 to 2 and int in slot 3, the types
					// the two earlier steps stored.
					float fGx = (float)action.OutputParameters[0];
					float fGy = (float)action.OutputParameters[1];
					float fGz = (float)action.OutputParameters[2];
					// These strings use the current culture and serve only the debug log; the UI
					// gets the raw boxed values.
					string strGx = fGx.ToString();
                    string strGy = fGy.ToString();
                    string strGz = fGz.ToString();
                    string strInvalidAxis = Convert.ToString((int)action.OutputParameters[3]);

					// Notify
                    pluginManager.Log(Common.GetCurrentMethodName(), "SUCCESS request info from accelerometer : Gx=" + strGx + " Gy=" + strGy + " Gz=" + strGz + " Invalid axis=" + strInvalidAxis , (int)LogTypeEnum.Debug);
					// The payload is the whole array: X, Y, Z and the invalid axis.
					pluginManager.Notify(pluginID, InfoTypeEnum.GetAccelerometerInfoOK, action.OutputParameters, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;


				// The restart confirmation is sent before SETVEAX, and the command overwrites its
				// reply before anything reads it. SETVEAX therefore runs whatever the UI answers.
				case StateMachineStatusEnum.SetDeviceOrientation:
					pluginManager.Notify(pluginID, InfoTypeEnum.SetDeviceOrientationConfirmAccelerometerRestart, null, out outputParameters);

					// execute command
                    Command_SETVEAX(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                        SetNewState(StateMachineStatusEnum.SetDeviceOrientationOK);
                    else
                        SetNewState(StateMachineStatusEnum.SetDeviceOrientationERROR);
                    break;

                // Success and failure both notify and return to Idle, and neither carries data.
                case StateMachineStatusEnum.SetDeviceOrientationOK:
					pluginManager.Notify(pluginID, InfoTypeEnum.SetDeviceOrientationOK, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.SetDeviceOrientationERROR:
					pluginManager.Notify(pluginID, InfoTypeEnum.SetDeviceOrientationERROR, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

				// Device info chains three reads into one 7-slot array. Slot 0 is the serial from
				// RSERIE, slots 1 and 2 come from VER, slots 3 to 5 are the axes and slot 6 is the
				// invalid axis. A failed step sets DeviceInfoError and ends in GetDeviceInfoERROR.
				case StateMachineStatusEnum.GetDeviceInfo:
					pluginManager.Notify(pluginID, InfoTypeEnum.GetDeviceInfo, null, out outputParameters);
					
                    // No command runs here; the first read happens in GetDeviceInfoSN.
                    SetNewState(StateMachineStatusEnum.GetDeviceInfoSN);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoSN:
                    // execute command
                    Command_RSERIE(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
						// Allocate array for output parameters
						action.OutputParameters = new object[7];
						
                        // The array is created only when the serial read succeeds, and every later
                        // step of this flow relies on it. The serial is stored as returned, and
                        // GetDeviceInfoOK later casts it to string.
                        action.OutputParameters[0] = outputParameters[1];
                        SetNewState(StateMachineStatusEnum.GetDeviceInfoSNOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.GetDeviceInfoSNERROR);
                    }
                    break;

                // The SNOK, VerOK and AccelerometerOK statuses do nothing but chain to the next
                // read.
                case StateMachineStatusEnum.GetDeviceInfoSNOK:
                    SetNewState(StateMachineStatusEnum.GetDeviceInfoVer);
                    break;

                // Each ERROR step records which read failed, and all of them then report through
                // GetDeviceInfoERROR.
                case StateMachineStatusEnum.GetDeviceInfoSNERROR:
                    DeviceInfoError = (int)DeviceInfoErrorEnum.ReadSN;

                    SetNewState(StateMachineStatusEnum.GetDeviceInfoERROR);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoVer:
                    // execute command
                    Command_VER(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Slot 1 of the VER reply is the version. Slot 2 is the second value,
                        // which GetDeviceInfoOK logs as OS. Both must be strings for the casts
                        // there.
                        action.OutputParameters[1] = outputParameters[1];
                        action.OutputParameters[2] = outputParameters[2];
                        SetNewState(StateMachineStatusEnum.GetDeviceInfoVerOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.GetDeviceInfoVerERROR);
                    }
                    break;

                case StateMachineStatusEnum.GetDeviceInfoVerOK:
                    SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometer);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoVerERROR:
                    DeviceInfoError = (int)DeviceInfoErrorEnum.ReadVersion;

                    SetNewState(StateMachineStatusEnum.GetDeviceInfoERROR);
                    break;

                // The same text-to-float conversion as GetAccelerometerInfo, but it writes slots 3
                // to 5 of the existing device info array and does not reallocate it.
                case StateMachineStatusEnum.GetDeviceInfoAccelerometer:
                    // execute command
                    Command_ACCELRD(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // read and store Accelerometer XYZ
                        try
                        {
                            // A fixed en-US format, so the point is the decimal separator here
                            // too, as in the accelerometer flow.
                            CultureInfo enUS = new CultureInfo("en-US", false);
                            action.OutputParameters[3] = Convert.ToSingle((string)outputParameters[1], enUS.NumberFormat);
                            action.OutputParameters[4] = Convert.ToSingle((string)outputParameters[2], enUS.NumberFormat);
                            action.OutputParameters[5] = Convert.ToSingle((string)outputParameters[3], enUS.NumberFormat);
                            SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometerSetInvalidAxis);
                        }
                        catch
                        {
                            // Any exception from a cast or parse is caught and reported as
                            // ReadAccelerometer.
                            DeviceInfoError = (int)DeviceInfoErrorEnum.ReadAccelerometer;

                            SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometerERROR);
                        };
                    }
                    else
                    {
                        DeviceInfoError = (int)DeviceInfoErrorEnum.ReadAccelerometer;

                        SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometerERROR);
                    }
                    break;

                case StateMachineStatusEnum.GetDeviceInfoAccelerometerSetInvalidAxis:
                    // execute command
                    Command_SETINVAX(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Slot 6 completes the array, so all seven slots are filled for
                        // GetDeviceInfoOK.
                        action.OutputParameters[6] = outputParameters[1];

                        SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometerOK);
                    }
                    else
                    {
                        DeviceInfoError = (int)DeviceInfoErrorEnum.SetInvalidAxis;

                        SetNewState(StateMachineStatusEnum.GetDeviceInfoAccelerometerERROR);
                    }
                    break;

                // The failing step has already set DeviceInfoError, so this status only forwards
                // to the common error report.
                case StateMachineStatusEnum.GetDeviceInfoAccelerometerERROR:
                    SetNewState(StateMachineStatusEnum.GetDeviceInfoERROR);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoAccelerometerOK:
                    SetNewState(StateMachineStatusEnum.GetDeviceInfoOK);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoOK:
                    // These casts fix the types the earlier steps had to store: strings in 0 to 2,
                    // floats in 3 to 5 and an int in 6. A wrong type shows up here as an
                    // exception, not at the step that stored it.
                    string strSN = (string)action.OutputParameters[0];
                    string strVersion = (string)action.OutputParameters[1];
                    string strOS = (string)action.OutputParameters[2];

                    float fDeviceGx = (float)action.OutputParameters[3];
                    float fDeviceGy = (float)action.OutputParameters[4];
                    float fDeviceGz = (float)action.OutputParameters[5];
                    string strDeviceGx = fDeviceGx.ToString();
                    string strDeviceGy = fDeviceGy.ToString();
                    string strDeviceGz = fDeviceGz.ToString();
                    string strDeviceInvalidAxis = Convert.ToString((int)action.OutputParameters[6]);

                    // Notify
                    pluginManager.Log(Common.GetCurrentMethodName(), "SUCCESS request info from device: SN=" + strSN + " Ver=" + strVersion + " OS=" + strOS + " Gx=" + strDeviceGx + " Gy=" + strDeviceGy + " Gz=" + strDeviceGz + " Invalid axis=" + strDeviceInvalidAxis, (int)LogTypeEnum.Debug);
                    // The UI payload is the full 7-slot array; the strings above are for the log
                    // only.
                    pluginManager.Notify(pluginID, InfoTypeEnum.GetDeviceInfoOK, action.OutputParameters, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.GetDeviceInfoERROR:
                    // Notify
                    object[] inputParametersERROR3 = new object[] { DeviceInfoError };
                    pluginManager.Log(Common.GetCurrentMethodName(), "ERROR request info from device", (int)LogTypeEnum.Debug);
                    // Only the error code reaches the UI. Values read before the failure stay in
                    // action.OutputParameters and are not sent.
                    pluginManager.Notify(pluginID, InfoTypeEnum.GetDeviceInfoERROR, inputParametersERROR3, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End PAIR/SYNC phase  ****************

                // ****************  Start DOWNLOAD phase  ****************
                case StateMachineStatusEnum.ReceiveFilesFromDevice:
					// The download list in action.InputParameters is read in pairs. The even slot
					// is the name that the summaries report as the local file name, and the
					// counter in action.OutputParameters[1] always points at an even slot. An
					// empty list goes straight to ReceiveFilesFromDeviceERROR.
					pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFilesFromDeviceGetFileList, null, out outputParameters);
					
                    // start sub-state machine
                    if (action.InputParameters.Length > 0)
                        SetNewState(StateMachineStatusEnum.ReceiveFileFromDevice);
                    else
                        SetNewState(StateMachineStatusEnum.ReceiveFilesFromDeviceERROR);
                    break;

                // Runs once per pair: fetch one file, then ReceiveFileFromDeviceOK advances the
                // counter and comes back here until the list is done.
                case StateMachineStatusEnum.ReceiveFileFromDevice:
                    // sub-state machine initial execution conditions
                    if (action.OutputParameters == null)
                    {
                        // The array is null only for the first file. The counter therefore starts
                        // at 0 once and survives each loop back into this status, and slot 0 is
                        // left for the command's success flag.
                        action.OutputParameters = new object[2];
                        action.OutputParameters[1] = 0;
                    }

                    // update UI
                    object[] inputParametersGetFile = new object[] { action.InputParameters[(int)action.OutputParameters[1]] };
                    // The UI is told the name at the counter before the transfer starts. The
                    // command then gets the whole list and the array by ref, and must leave a bool
                    // in slot 0 for the check below.
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDevice, inputParametersGetFile, out outputParameters);

                    // execute command
                    Command_ReceiveFileFromDevice(action.InputParameters, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.ReceiveFileFromDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.ReceiveFileFromDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.ReceiveFileFromDeviceOK:
                    // update UI
                    object[] inputParametersOK = new object[1];
                    // Logs and reports the even-slot name of the pair just fetched, before the
                    // counter moves.
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " received", (int)LogTypeEnum.Debug);
                    inputParametersOK[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDeviceOK, inputParametersOK, out outputParameters);

                    // check iteration count
                    int count = (int)action.OutputParameters[1] + 2;
                    // The counter moves by 2, one pair. Example: six items are three files, the
                    // counter runs 0, 2, 4, and reaching 6 ends with ReceiveFilesFromDeviceOK.
                    action.OutputParameters[1] = count;

                    // new status
                    if (count >= action.InputParameters.Length)
                    {
                        SetNewState(StateMachineStatusEnum.ReceiveFilesFromDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.ReceiveFileFromDevice);
                    }
                    break;

                case StateMachineStatusEnum.ReceiveFileFromDeviceERROR:
                    // update UI
                    object[] inputParametersERROR = new object[1];
                    // One failed file stops the whole download, and the later pairs are not tried.
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " not received", (int)LogTypeEnum.Debug);
                    inputParametersERROR[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDeviceERROR, inputParametersERROR, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.ReceiveFilesFromDeviceERROR);
                    break;

                // Reports the even-slot name of every pair, Length / 2 of them. The integer
                // division leaves a final unpaired item out of the list.
                case StateMachineStatusEnum.ReceiveFilesFromDeviceOK:
                    // update UI
                    object[] inputParametersOKFiles = new object[action.InputParameters.Length / 2];
                    // extract local file names from structure
                    for (int iFileName = 0; iFileName < action.InputParameters.Length / 2; iFileName++)
                        inputParametersOKFiles[iFileName] = action.InputParameters[2 * iFileName];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + inputParametersOKFiles.Length.ToString() + " file received", (int)LogTypeEnum.Debug);
					pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFilesFromDeviceOK, inputParametersOKFiles, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // Lists every requested file, including those fetched before the failure. The file
                // that failed was named in ReceiveFileFromDeviceERROR.
                case StateMachineStatusEnum.ReceiveFilesFromDeviceERROR:
                    // update UI
                    object[] inputParametersERRORFiles = new object[action.InputParameters.Length / 2];
                    // extract local file names from structure
                    for (int iFileName = 0; iFileName < action.InputParameters.Length / 2; iFileName++)
                        inputParametersERRORFiles[iFileName] = action.InputParameters[2 * iFileName];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + inputParametersERRORFiles.Length.ToString() + " file not received", (int)LogTypeEnum.Debug);
					pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFilesFromDeviceERROR, inputParametersERRORFiles, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End DOWNLOAD phase  ****************

                // ****************  Start UPLOAD phase  ****************
                case StateMachineStatusEnum.SendFilesToDevice:
                    // An upload treats each item as one file, unlike the pairs of the download
                    // flow. The UI first gets the total count, and an empty list goes straight to
                    // SendFilesToDeviceERROR.
                    object[] inputParametersSendFilesToDevice = new object[] { action.InputParameters.Length };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDevice, inputParametersSendFilesToDevice, out outputParameters);

                    // start sub-state machine
                    if (action.InputParameters.Length > 0)
                        SetNewState(StateMachineStatusEnum.SendFileToDevice);
                    else
                        SetNewState(StateMachineStatusEnum.SendFilesToDeviceERROR);
                    break;

                case StateMachineStatusEnum.SendFileToDevice:
                    // sub-state machine initial execution conditions
                    if (action.OutputParameters == null)
                    {
                        // Created only for the first file. The counter in slot 1 then carries
                        // across every loop back into this status.
                        action.OutputParameters = new object[2];
                        action.OutputParameters[1] = 0;
                    }

					// update UI
					object[] inputParametersSendFile = new object[3];
					inputParametersSendFile[0] = action.InputParameters[(int)action.OutputParameters[1]];
					// The UI counts from 1 while the counter starts at 0. Example: counter 0 with
					// three items shows file 1 of 3.
					inputParametersSendFile[1] = (int)action.OutputParameters[1] + 1;
					inputParametersSendFile[2] = action.InputParameters.Length;
					// After the progress notice the command gets the whole list and the array by
					// ref. It must leave a bool in slot 0, which is checked next.
					pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSendFile, out outputParameters);

					// execute command
                    Command_SendFileToDevice(action.InputParameters, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.SendFileToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.SendFileToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.SendFileToDeviceOK:
                    // update UI
                    object[] inputParametersOKUpload = new object[1];
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " sent", (int)LogTypeEnum.Debug);
                    inputParametersOKUpload[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKUpload, out outputParameters);

                    // check iteration count
                    int count2 = (int)action.OutputParameters[1] + 1;
                    // Moves by 1. Example: three items run the counter 0, 1, 2, and reaching 3
                    // ends with SendFilesToDeviceOK.
                    action.OutputParameters[1] = count2;

                    // new status
                    if (count2 >= action.InputParameters.Length)
                        SetNewState(StateMachineStatusEnum.SendFilesToDeviceOK);
                    else
                        SetNewState(StateMachineStatusEnum.SendFileToDevice);
                    break;

                case StateMachineStatusEnum.SendFileToDeviceERROR:
                    // update UI
                    object[] inputParametersERRORUpload = new object[1];
                    // One failed file stops the upload, and the files after it are not sent.
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " not sent", (int)LogTypeEnum.Debug);
                    inputParametersERRORUpload[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORUpload, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.SendFilesToDeviceERROR);
                    break;

                case StateMachineStatusEnum.SendFilesToDeviceOK:
                    // update UI
                    object[] inputParametersOKUploadFiles = new object[action.InputParameters.Length];
                    // Copies every item into a new array for the notice; on this path every item
                    // was sent.
                    for (int iFileName = 0; iFileName < action.InputParameters.Length; iFileName++)
                        inputParametersOKUploadFiles[iFileName] = action.InputParameters[iFileName];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + action.InputParameters.Length.ToString() + " file sent", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDeviceOK, inputParametersOKUploadFiles, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.SendFilesToDeviceERROR:
                    // update UI
                    object[] inputParametersERRORUploadFiles = new object[action.InputParameters.Length];
                    for (int iFileName = 0; iFileName < action.InputParameters.Length; iFileName++)
                        inputParametersERRORUploadFiles[iFileName] = action.InputParameters[iFileName];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + action.InputParameters.Length.ToString() + " file not sent", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDeviceERROR, inputParametersERRORUploadFiles, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;
                // ****************  End UPLOAD phase  ****************

                // ****************  Start LOAD TARGET CONFIGURATION phase  ****************
                case StateMachineStatusEnum.LoadConfiguration:
                    // Sends each listed file with the same counter loop and progress notices as an
                    // upload, then runs LOADCFG once all are sent. An empty list goes to
                    // LoadConfigurationERROR without contacting the device.
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadConfigurationRequestFileLoadCFGName, null, out outputParameters);

                    // start sub-state machine
                    if (action.InputParameters.Length > 0)
                        SetNewState(StateMachineStatusEnum.LoadConfigurationSendFileToDevice);
                    else
                        SetNewState(StateMachineStatusEnum.LoadConfigurationERROR);
                    break;

                case StateMachineStatusEnum.LoadConfigurationSendFileToDevice:
                    // sub-state machine initial execution conditions
                    if (action.OutputParameters == null)
                    {
                        // Same counter setup as the upload loop: the array is null only for the
                        // first file of this action.
                        action.OutputParameters = new object[2];
                        action.OutputParameters[1] = 0;
                    }

                    // update UI
                    object[] inputParametersSendFile2 = new object[3];
                    inputParametersSendFile2[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    inputParametersSendFile2[1] = (int)action.OutputParameters[1] + 1;
                    inputParametersSendFile2[2] = action.InputParameters.Length;
                    // Uses the plain SendFileToDevice notification, so the UI shows the same
                    // progress as for a normal upload.
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSendFile2, out outputParameters);

                    // execute command
                    Command_SendFileToDevice(action.InputParameters, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.LoadConfigurationSendFileToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.LoadConfigurationSendFileToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadConfigurationSendFileToDeviceOK:
                    // update UI
                    object[] inputParametersOKSendFile = new object[1];
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " sent", (int)LogTypeEnum.Debug);
                    inputParametersOKSendFile[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKSendFile, out outputParameters);

                    // check iteration count
                    int count22 = (int)action.OutputParameters[1] + 1;
                    // Example: two files run the counter 0, 1. Reaching 2 moves on to
                    // LoadConfigurationLoadCFG, not to a summary notice.
                    action.OutputParameters[1] = count22;

                    // new status
                    if (count22 >= action.InputParameters.Length)
                        SetNewState(StateMachineStatusEnum.LoadConfigurationLoadCFG);
                    else
                        SetNewState(StateMachineStatusEnum.LoadConfigurationSendFileToDevice);
                    break;

                case StateMachineStatusEnum.LoadConfigurationSendFileToDeviceERROR:
                    // update UI
                    object[] inputParametersERRORSendFile = new object[1];
                    // A failed file skips LOADCFG entirely.
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)action.InputParameters[(int)action.OutputParameters[1]] + " not sent", (int)LogTypeEnum.Debug);
                    inputParametersERRORSendFile[0] = action.InputParameters[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORSendFile, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.LoadConfigurationERROR);
                    break;

                // LOADCFG runs only after every file has arrived. If it fails, the flow goes to
                // the same error status as a failed send.
                case StateMachineStatusEnum.LoadConfigurationLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.LoadConfigurationOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.LoadConfigurationERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadConfigurationOK:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + action.InputParameters.Length.ToString() + " file sent", (int)LogTypeEnum.Debug);
                    // The log counts the listed files, but the notification carries only the
                    // outcome, with no names.
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadConfigurationOK, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.LoadConfigurationERROR:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + action.InputParameters.Length.ToString() + " file not sent", (int)LogTypeEnum.Debug);
                    // The error notice does not say whether a send or LOADCFG failed.
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadConfigurationError, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End LOAD TARGET CONFIGURATION phase  ****************

                // ****************  Start Factory Planning Bluetooth  phase  ****************
                case StateMachineStatusEnum.FactoryPlusBT:
                    // DisableDiag is cleared at the start and set only when this flow itself
                    // switches diag test on. The end statuses switch it off again only in that
                    // case.
                    DisableDiag = false;

                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryPlusBTStart, null, out outputParameters);

                    // create file
                    CFGUtils cfgPlusbt = new CFGUtils();
                    // CreateFile writes the configuration into the TMDECFGData field, which the
                    // next status sends. If it fails, nothing reaches the device.
                    if (cfgPlusbt.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTSendFileToDevice);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;


                case StateMachineStatusEnum.FactoryPlusBTSendFileToDevice:
                    // This overload takes a file name and a buffer directly, unlike the
                    // list-and-counter overload used by the upload loops.
                    if(Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTSendFileToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTSendFileToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.FactoryPlusBTSendFileToDeviceERROR:
                    SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    break;

                case StateMachineStatusEnum.FactoryPlusBTSendFileToDeviceOK:
                    SetNewState(StateMachineStatusEnum.FactoryPlusBTRequestVersion);
                    break;

                case StateMachineStatusEnum.FactoryPlusBTRequestVersion:
                    Command_VER(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strVersionPlusBT = (string)outputParameters[1];
                        if (strVersionPlusBT.CompareTo("2.0.01.07c") > 0)
                            SetNewState(StateMachineStatusEnum.FactoryPlusBTGetCFGParameter);
                        else
                            SetNewState(StateMachineStatusEnum.FactoryPlusBTStopDiag);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;

                case StateMachineStatusEnum.FactoryPlusBTGetCFGParameter:
                    // execute command
                    object[] inputGetCFGParameterPlusBT = new object[] { (int)SyraVio.CFG_PARAMETERS.DIAGNOSIS_AND_INTERFACE };
                    // Only firmware newer than the threshold reads DIAGNOSIS_AND_INTERFACE. A text
                    // value of exactly "0" counts as diag test already on, so neither DIAGTEST nor
                    // STOPDIAG runs and the flow goes straight to LOADCFG.
                    Command_GETCFG(inputGetCFGParameterPlusBT, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strNLogRepModePlusBT = (string)outputParameters[1];
                        if (strNLogRepModePlusBT == "0")
                            SetNewState(StateMachineStatusEnum.FactoryPlusBTLoadCFG);  // diagTest already enabled
                        else
                            SetNewState(StateMachineStatusEnum.FactoryPlusBTEnableDiagCMD); // enable diagTest
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;


                case StateMachineStatusEnum.FactoryPlusBTEnableDiagCMD:
                    // execute command
                    object[] inputEnableDiagCMDPlusBT = new object[] { true };
                    // Passing true switches diag test on. Only after that succeeds does
                    // DisableDiag record that the end statuses must pass false.
                    Command_DIAGTEST(inputEnableDiagCMDPlusBT, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        DisableDiag = true;

                        SetNewState(StateMachineStatusEnum.FactoryPlusBTStopDiag);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;

                // Reached either directly from older firmware or after DIAGTEST. STOPDIAG must
                // succeed before LOADCFG runs.
                case StateMachineStatusEnum.FactoryPlusBTStopDiag:
                    // execute command
                    Command_STOPDIAG(action.InputParameters, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTLoadCFG);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;

                // LOADCFG is the last device step, and its result alone decides between
                // FactoryPlusBTOK and FactoryPlusBTERROR.
                case StateMachineStatusEnum.FactoryPlusBTLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryPlusBTERROR);
                    }
                    break;

                case StateMachineStatusEnum.FactoryPlusBTERROR:
                    // Built up front but used only when this flow switched diag test on. The
                    // DIAGTEST result is not checked, the flow returns to Idle either way, and the
                    // UI has already heard of the failure.
                    object[] inputDiagTest0 = new object[] { false };
                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryPlusBTERROR, null, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        Command_DIAGTEST(inputDiagTest0, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // The same cleanup as the error status: diag test is switched off only if this
                // flow switched it on, and the UI hears of success before that command runs.
                case StateMachineStatusEnum.FactoryPlusBTOK:
                    object[] inputDiagTest1 = new object[] { false };
                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryPlusBTOK, null, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        Command_DIAGTEST(inputDiagTest1, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;
                // ****************  End Factory Planning Bluetooth  phase  ****************

                // ****************  Start load template configuration phase  ****************
                case StateMachineStatusEnum.LoadTemplateConfiguration:
                    // init variables
                    DisableDiag = false;
                    // Index 2 is read only when a third item is present. The values are seconds
                    // and are stored in ms.
                    if (action.InputParameters.Length >= 2)
                    {
                        // A null slot leaves the timeout field as it was, so a value from an
                        // earlier run carries over. Slot 0 is not read here; it goes, with the
                        // rest of the array, to CreateFileTMDE. Example: slot 1 = 20 sets
                        // TIMEOUT_STOPDIAG to 20000.
                        if (action.InputParameters[1] != null)
                            TIMEOUT_STOPDIAG = (int)action.InputParameters[1] * 1000;
                        if (action.InputParameters.Length >= 3 && action.InputParameters[2] != null)
                            TIMEOUT_LOADCFG = (int)action.InputParameters[2] * 1000;
                    }

                    // The UI hears that the flow has started before the configuration file is
                    // built.
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadTemplateConfiguration, null, out outputParameters);

                    // create file
                    if (CreateFileTMDE(action.InputParameters, out TMDE_CFG) == true)
                    {
                        // Reached when CreateFileTMDE has built the file from the whole input
                        // array into TMDE_CFG. That is a different field from TMDECFGData, which
                        // the other flows use.
                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDevice);
                    }
                    else
                    {
                        // Each failure in this flow sets LoadTemplateConfigError to the step that
                        // broke, and the error status sends that code to the UI.
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.CreateCFG;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDevice:
                    // update UI
                    object[] inputParametersSendFile3 = new object[]{@"\\.\TMDE.CFG", 1, 1};
                    // Progress shows one file, number 1 of 1, under its device path name. The send
                    // itself uses the plain name TMDE.CFG.
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSendFile3, out outputParameters);

                    // execute command
                    if (Command_SendFileToDevice(0, "TMDE.CFG", TMDE_CFG) == true)
                    {
                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDeviceOK:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file TMDE.CFG sent", (int)LogTypeEnum.Debug);
                    // Success and failure of the send are both reported under the same device path
                    // name as the progress notice.
                    object[] inputParametersOKSendFile22 = new object[] { @"\\.\TMDE.CFG" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKSendFile22, out outputParameters);

                    SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationRequestVersion);
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationSendFileToDeviceERROR:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file TMDE.CFG not sent", (int)LogTypeEnum.Debug);
                    object[] inputParametersERRORSendFile2 = new object[] { @"\\.\TMDE.CFG" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORSendFile2, out outputParameters);

                    LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.SendCFGFile;

                    SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    break;

                // The version gate runs after the file is already on the device, unlike in
                // FactoryPlusBT. The threshold check is the same text comparison.
                case StateMachineStatusEnum.LoadTemplateConfigurationRequestVersion:
                    // execute command
                    Command_VER(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strVersionLoadConfiguration = (string)outputParameters[1];
                        if (strVersionLoadConfiguration.CompareTo("2.0.01.07c") > 0)
                            SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationGetCFGParameter);
                        else
                            SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationStopDiag);
                    }
                    else
                    {
                        // A failed VER read is reported as GetLORRATIX2FwVersion and ends the
                        // flow.
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.GetLORRATIX2FwVersion;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationGetCFGParameter:
                    // execute command
                    object[] inputGetCFGParameter = new object[] { (int)SyraVio.CFG_PARAMETERS.DIAGNOSIS_AND_INTERFACE };
                    Command_GETCFG(inputGetCFGParameter, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Exactly "0" means diag test is already on, so both DIAGTEST and STOPDIAG
                        // are skipped and the flow goes on to read the device clock.
                        string strNLogRepMode = (string)outputParameters[1];
                        if (strNLogRepMode == "0")
                            SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationGetDateTime);  // diagTest already enabled
                        else
                            SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationEnableDiagCMD); // enable diagTest
                    }
                    else
                    {
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.GetCFGParameter;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationEnableDiagCMD:
                    // execute command
                    object[] inputEnableDiagCMD = new object[] { true };
                    Command_DIAGTEST(inputEnableDiagCMD, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // From this point the end statuses must switch diag test back off.
                        DisableDiag = true;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationStopDiag);
                    }
                    else
                    {
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.EnableDiagCMD;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                // Reached either directly from old firmware or after DIAGTEST. Both paths then
                // read the device date and time.
                case StateMachineStatusEnum.LoadTemplateConfigurationStopDiag:
                    // execute command
                    Command_STOPDIAG(action.InputParameters, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationGetDateTime);
                    }
                    else
                    {
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.StopDiag;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationGetDateTime:
                    // execute command
                    Command_GETDATETIME(action.InputParameters, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        // The device time is kept in LoadCFGDateTime and sent with the file in
                        // LoadTemplateConfigurationOK. The cast needs a DateTime in slot 1.
                        LoadCFGDateTime = (DateTime)outputParameters[1];

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationLoadCFG);
                    }
                    else
                    {
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.GetDateTime;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;

                // LOADCFG is the last device step, and its failure is reported as LoadCFGFile.
                case StateMachineStatusEnum.LoadTemplateConfigurationLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationOK);
                    }
                    else
                    {
                        LoadTemplateConfigError = (int)LoadTemplateConfigErrorEnum.LoadCFGFile;

                        SetNewState(StateMachineStatusEnum.LoadTemplateConfigurationERROR);
                    }
                    break;


                case StateMachineStatusEnum.LoadTemplateConfigurationOK:
                    // The notification carries the built TMDE_CFG and the device time. The same
                    // array is then reused for DIAGTEST with slot 0 replaced by false, so that
                    // command receives false followed by LoadCFGDateTime.
                    object[] inputDiagTest02 = new object[] { TMDE_CFG, LoadCFGDateTime };
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadTemplateConfigurationOK, inputDiagTest02, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        inputDiagTest02[0] = false;
                        Command_DIAGTEST(inputDiagTest02, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.LoadTemplateConfigurationERROR:
                    // Slot 0 first carries the error code to the UI. It is then set to false, and
                    // the same one-item array goes to DIAGTEST when this flow switched diag test
                    // on.
                    object[] inputErrorDiagTest02 = new object[] { LoadTemplateConfigError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.LoadTemplateConfigurationERROR, inputErrorDiagTest02, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        inputErrorDiagTest02[0] = false;
                        Command_DIAGTEST(inputErrorDiagTest02, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End load template configuration phase  ****************

                // ****************  Start factory default phase  ****************
                case StateMachineStatusEnum.FactoryDefault:
                    // init variables
                    DisableDiag = false;
                    // Unlike LoadTemplateConfiguration there is no length check, so the input must
                    // hold at least four items. A null slot keeps the field's previous value.
                    // Slots 0 to 2 are seconds multiplied by 1000 and slot 3 is a bool. Example:
                    // 10 in slot 2 gives TIMEOUT_FFSCLR 10000.
                    if (action.InputParameters[0] != null)
                        TIMEOUT_STOPDIAG = (int)action.InputParameters[0] * 1000; 
                    if (action.InputParameters[1] != null)
                        TIMEOUT_LOADCFG = (int)action.InputParameters[1] * 1000;
                    if (action.InputParameters[2] != null)
                        TIMEOUT_FFSCLR = (int)action.InputParameters[2] * 1000;
                    if (action.InputParameters[3] != null)
                        NotClearFileSystem = (bool)action.InputParameters[3];

                    // EXT_LOGOFF runs first, before the UI is told the flow has started. Its reply
                    // is overwritten by the Notify below and never checked.
                    Command_EXT_LOGOFF(action.InputParameters, out outputParameters);

                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryDefaultStart, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.FactoryDefaultRequestVersion);
                    break;

                case StateMachineStatusEnum.FactoryDefaultRequestVersion:
                    // execute command
                    Command_VER(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strVersionFactoryDefault = (string)outputParameters[1];
                        // The same text threshold: newer firmware checks the diag setting first,
                        // and older firmware goes straight to STOPDIAG.
                        if (strVersionFactoryDefault.CompareTo("2.0.01.07c") > 0)
                            SetNewState(StateMachineStatusEnum.FactoryDefaultGetCFGParameter);
                        else
                            SetNewState(StateMachineStatusEnum.FactoryDefaultStopDiag);
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.GetLORRATIX2FwVersion;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultGetCFGParameter:
                    // execute command
                    object[] inputGetCFGParameter2 = new object[] { (int)SyraVio.CFG_PARAMETERS.DIAGNOSIS_AND_INTERFACE };
                    Command_GETCFG(inputGetCFGParameter2, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strNLogRepMode = (string)outputParameters[1];
                        // Exactly "0" skips DIAGTEST and STOPDIAG, and with them the one-second
                        // pause that follows STOPDIAG.
                        if (strNLogRepMode == "0")
                            SetNewState(StateMachineStatusEnum.FactoryDefaultClearFileSystem);  // diagTest already enabled
                        else
                            SetNewState(StateMachineStatusEnum.FactoryDefaultEnableDiagCMD); // enable diagTest
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.GetCFGParameter;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultEnableDiagCMD:
                    // execute command
                    object[] inputEnableDiagCMD2 = new object[] { true };
                    Command_DIAGTEST(inputEnableDiagCMD2, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // From here the final statuses switch diag test off again.
                        DisableDiag = true;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultStopDiag);
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.EnableDiagCMD;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultStopDiag:
                    // execute command
                    Command_STOPDIAG(action.InputParameters, out outputParameters);

                    // Thread.Sleep blocks the thread running ExecuteState, so no other status is
                    // handled during the pause.
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for finish logoff traces on GPS module
                        Thread.Sleep(1000);

                        SetNewState(StateMachineStatusEnum.FactoryDefaultClearFileSystem);
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.StopDiagDef;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultClearFileSystem:

                    // When NotClearFileSystem is true, FFSCLR and its 3 s pause are skipped.
                    // Because it is a field, it keeps its last value if slot 3 of FactoryDefault
                    // was null.
                    if (NotClearFileSystem == false)
                    {
                        // execute command
                        Command_FFSCLR(action.InputParameters, out outputParameters);

                        if ((bool)outputParameters[0] == true)
                        {
                            // The 3 s pause happens only after a successful clear, before the
                            // configuration is built.
                            Thread.Sleep(3000);

                            SetNewState(StateMachineStatusEnum.FactoryDefaultCreateFileCFG);
                        }
                        else
                        {
                            FactoryDefaultError = (int)FactoryDefaultErrorEnum.ClearFileSystemDef;

                            SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                        }
                    }
                    else
                        SetNewState(StateMachineStatusEnum.FactoryDefaultCreateFileCFG);
                    break;

                case StateMachineStatusEnum.FactoryDefaultCreateFileCFG:
                    // create file CFG
                    CFGUtils cfg = new CFGUtils();
                    // A fresh CFGUtils with no properties set builds the file into TMDECFGData.
                    // FactoryPlusBT and the kit sub-tests build it the same way.
                    if (cfg.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryDefaultSendFileCFGToDevice);
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.CreateCFGDef;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultSendFileCFGToDevice:
                    // execute command
                    if(Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.FactoryDefaultSendFileCFGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.FactoryDefaultSendFileCFGToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultSendFileCFGToDeviceOK:
                    SetNewState(StateMachineStatusEnum.FactoryDefaultLoadCFG);
                    break;

                case StateMachineStatusEnum.FactoryDefaultSendFileCFGToDeviceERROR:
                    // A failed send skips LOADCFG and goes straight to the error end.
                    FactoryDefaultError = (int)FactoryDefaultErrorEnum.SendCFGFileDef;

                    SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.FactoryDefaultLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for finish logoff traces on GPRS module
                        Thread.Sleep(5000);

                        // The 5 s pause comes before the success status, so the UI hears of
                        // success at least 5 s after LOADCFG answered.
                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedSuccessfully);
                    }
                    else
                    {
                        FactoryDefaultError = (int)FactoryDefaultErrorEnum.LoadCFGDef;

                        SetNewState(StateMachineStatusEnum.FactoryDefaultFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.FactoryDefaultFinishedSuccessfully:
                    object[] inputDiagTest3 = new object[] { false };
                    // The UI is told of success before diag test is switched off, and the DIAGTEST
                    // result is not checked.
                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryDefaultFinishedOK, null, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        Command_DIAGTEST(inputDiagTest3, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.FactoryDefaultFinishedWithErrors:
                    // Slot 0 carries FactoryDefaultError to the UI. It then becomes false, and the
                    // same array switches diag test off if this flow turned it on.
                    object[] inputDiagTest4 = new object[] { FactoryDefaultError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.FactoryDefaultFinishedERROR, inputDiagTest4, out outputParameters);

                    if (DisableDiag == true)
                    {
                        // execute command
                        inputDiagTest4[0] = false;
                        Command_DIAGTEST(inputDiagTest4, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.Idle);
                    break;
                // ****************  End factory default phase  ****************

                // ****************  Start production phase  ****************
                case StateMachineStatusEnum.TestDevice:
                    // init variables
                    bStopTest = false;
                    // The three timeouts are read only when at least three items are given; with
                    // fewer, each keeps its previous value. The first two become milliseconds for
                    // WaitOne. The third stays in seconds because TestUnitGPRSVerifyTimeout
                    // compares it with TotalSeconds.
                    if (action.InputParameters.Length >= 3)
                    {
                        if (action.InputParameters[0] != null)
                            TIMEOUT_EVENT_ANT_STATUS = (int)action.InputParameters[0] * 1000; 
                        if (action.InputParameters[1] != null)
                            TIMEOUT_EVENT_3DFIX = (int)action.InputParameters[1] * 1000;
                        if (action.InputParameters[2] != null)
                            TIMEOUT_TEST_GPRS = Convert.ToDouble((int)action.InputParameters[2]);
                    }
                    // Reset on every run. Without slot 3 the restart mode is empty, and a 3D fix
                    // timeout then fails at once instead of offering a retry.
                    strGPSRestartMode = "";
                    if (action.InputParameters.Length >= 4)
                        if (action.InputParameters[3] != null)
                            strGPSRestartMode = (string)action.InputParameters[3];

                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionStart, null, out outputParameters);

                    // go to step 1 of diagram
                    SetNewState(StateMachineStatusEnum.TestUnitGPS);
                    break;

                // Reached from any production step once bStopTest is true. GPS is switched off
                // without checking the result, the UI is told the run was aborted, and the state
                // returns to Idle.
                case StateMachineStatusEnum.StopTestDevice:
                    // stop if already running GPS test
                    Command_EXT_GPSOFF(action.InputParameters, out outputParameters);
                    // This Notify overwrites the EXT_GPSOFF reply before anything reads it.
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionFinishedAbort, null, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // Most production statuses start with this stop check, so a stop request takes
                // effect at the next step. A step already blocked in a wait or sleep finishes it
                // first.
                case StateMachineStatusEnum.TestUnitGPS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    SetNewState(StateMachineStatusEnum.TestUnitGPSEnableGPS);
                    break;

                case StateMachineStatusEnum.TestUnitGPSEnableGPS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // enable GPS module
                    Command_EXT_GPSON(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // GPS is on, so the first prompt asks the user to unplug the antenna.
                        SetNewState(StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInput);
                    }
                    else
                    {
                        // A failed GPS enable ends the run with no GPS error code and no GPS off
                        // step.
                        SetNewState(StateMachineStatusEnum.TestDeviceFinishedWithErrors);
                    }
                    break;


                case StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInput:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // update UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionUnplugGPSAntennaBNC, null, out outputParameters);

                    // The message box request holds text and caption resource keys, the button
                    // count, the icon, the default button, the Yes and No labels, a null slot, and
                    // last the status value for the reply. The answer is expected as an action
                    // with that status and a DialogResultEnum in InputParameters[0].
                    object[] inputParameters01 = new object[] {"@PLGN_COMMGR_RES01",
															   "@PLGN_COMMGR_RES03",
															   2, // number of buttons
                                                                MessageBoxIcon.Exclamation,
                                                                MessageBoxDefaultButton.Button1, // default button
                                                               "@MBOX_IDS_RES04", // IDS_YES
                                                               "@MBOX_IDS_RES05", // IDS_NO
                                                               null,
                                                               (int)StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInputResponse
                                                              };
                    // The reply of this Notify is written into action.OutputParameters, replacing
                    // whatever the array held.
                    pluginManager.Notify(pluginID, InfoTypeEnum.ShowMessageBoxQuestion, inputParameters01, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInputWaitForResponse);
                    break;

                // Holds the flow while the box is open. The only work is the stop check, so a stop
                // request is still honoured during the wait.
                case StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInputWaitForResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPSUnplugAntennaRequestUserInputResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // check user response
                    DialogResultEnum userSelectPlugAntenna = (DialogResultEnum)action.InputParameters[0];

                    // Info to log file
                    pluginManager.Log(Common.GetCurrentMethodName(), "user selection: " + userSelectPlugAntenna.ToString(), (int)LogTypeEnum.Debug);

                    // AbortedByCode counts as Yes, so a box closed by the program continues the
                    // test. Any other result sets no new status.
                    if (userSelectPlugAntenna == DialogResultEnum.FirstButton || userSelectPlugAntenna == DialogResultEnum.AbortedByCode)   // Sim Yes
                    {
                        // initialize status antenna variable
                        countAntennaStatus = 1;

                        // The retry count was just set to 1 for the plug prompt. Each failed
                        // antenna check adds one, and TestUnitGPSStatusAntennaOKERROR fails the
                        // unit once it passes 3.
                        SetNewState(StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInput);
                    }
                    else if (userSelectPlugAntenna == DialogResultEnum.SecondButton)    // Sim No
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInput:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // antennaStatus and its event are cleared before asking. Only a report that
                    // arrives after this point can end the wait in the Response case.
                    antennaStatus = SyraVio.TXTAntennaStatus.Dontknow;
                    antennaStatusEvent.Reset();

                    object[] inputParameters02 = new object[] {"@PLGN_COMMGR_RES02",
															   "@PLGN_COMMGR_RES03",
															   2, // number of buttons
                                                                MessageBoxIcon.Exclamation,
                                                                MessageBoxDefaultButton.Button1, // default button
                                                               "@MBOX_IDS_RES04", // IDS_YES
                                                               "@MBOX_IDS_RES05", // IDS_NO
                                                               null,
                                                               (int)StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInputResponse
                                                              };
                    pluginManager.Notify(pluginID, InfoTypeEnum.ShowMessageBoxQuestion, inputParameters02, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInputWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInputWaitForResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInputResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // check user response
                    DialogResultEnum userSelectPlugAntenna2 = (DialogResultEnum)action.InputParameters[0];

                    // Info to log file
                    pluginManager.Log(Common.GetCurrentMethodName(), "user selection: " + userSelectPlugAntenna2.ToString(), (int)LogTypeEnum.Debug);

                    // On Yes the thread blocks in WaitOne for up to TIMEOUT_EVENT_ANT_STATUS ms;
                    // the false argument is the exitContext flag. If no event arrives in time,
                    // this is handled like an open antenna.
                    if (userSelectPlugAntenna2 == DialogResultEnum.FirstButton || userSelectPlugAntenna2 == DialogResultEnum.AbortedByCode)   // Sim Yes
                    {
                        // Wait event antenna status received
                        if (antennaStatusEvent.WaitOne(TIMEOUT_EVENT_ANT_STATUS, false))
                            SetNewState(StateMachineStatusEnum.TestUnitGPSStatusAntennaOK);
                        else
                            SetNewState(StateMachineStatusEnum.TestUnitGPSStatusAntennaOKERROR);
                    }
                    else if (userSelectPlugAntenna2 == DialogResultEnum.SecondButton)    // Sim No
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                    }
                    break;

                // Asks the user to unplug again after a failed antenna check. Yes returns to the
                // plug prompt, which clears antennaStatus and the event before asking.
                case StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInput:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    object[] inputParameters03 = new object[] {"@PLGN_COMMGR_RES01",
															   "@PLGN_COMMGR_RES03",
															   2, // number of buttons
                                                                MessageBoxIcon.Exclamation,
                                                                MessageBoxDefaultButton.Button1, // default button
                                                               "@MBOX_IDS_RES04", // IDS_YES
                                                               "@MBOX_IDS_RES05", // IDS_NO
                                                               null,
                                                               (int)StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInputResponse
                                                              };
                    pluginManager.Notify(pluginID, InfoTypeEnum.ShowMessageBoxQuestion, inputParameters03, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInputWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInputWaitForResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInputResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // check user response
                    DialogResultEnum userSelectPlugAntenna3 = (DialogResultEnum)action.InputParameters[0];

                    // Info to log file
                    pluginManager.Log(Common.GetCurrentMethodName(), "user selection: " + userSelectPlugAntenna3.ToString(), (int)LogTypeEnum.Debug);

                    // AbortedByCode counts as Yes here too, and No stops the test.
                    if (userSelectPlugAntenna3 == DialogResultEnum.FirstButton || userSelectPlugAntenna3 == DialogResultEnum.AbortedByCode)   // Sim Yes
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPSPlugAntennaRequestUserInput);
                    }
                    else if (userSelectPlugAntenna3 == DialogResultEnum.SecondButton)    // Sim No
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                    }
                    break;

                // The antenna status delivered with antennaStatusEvent decides the path. OK goes
                // on to the 3D fix, Open counts as a failed try, and any other value fails the
                // unit at once.
                case StateMachineStatusEnum.TestUnitGPSStatusAntennaOK:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // check antenna state
                    if (antennaStatus == SyraVio.TXTAntennaStatus.OK)
                    {
                        // Go to 3DFix
                        SetNewState(StateMachineStatusEnum.TestUnitGPSStatusAntennaOKSUCCESS);
                    }
                    else if (antennaStatus == SyraVio.TXTAntennaStatus.Open)
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPSStatusAntennaOKERROR);
                    }
                    else
                    {
                        // Fail for: Antenna short circuit or set while GPS module is OFF
                        object[] input = new object[] { (int)antennaStatus };
                        // The payload is the raw numeric antenna status, so the UI can show which
                        // condition failed.
                        pluginManager.Notify(pluginID, InfoTypeEnum.ProductionFailAntennaStatus, input, out outputParameters);     // Unit Fail, antennaStatus variable condition: <> 0

                        // Goes through TestUnitGPSDisableGPSERROR so that GPS is switched off
                        // before the GPS failure is reported.
                        SetNewState(StateMachineStatusEnum.TestUnitGPSDisableGPSERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPSStatusAntennaOKSUCCESS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // Antenna status OK update UI to to 3DFix phase
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionAntennaStatusOK, null, out outputParameters);

                    // Go to 3DFix
                    SetNewState(StateMachineStatusEnum.TestUnitGPS3DFix);
                    break;


                case StateMachineStatusEnum.TestUnitGPSStatusAntennaOKERROR:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // The count starts at 1 at the first plug prompt. The first failure makes 2
                    // and the second makes 3, and both retry; the third makes 4 and fails the
                    // unit. The user therefore gets three tries.
                    countAntennaStatus++;
                    if (countAntennaStatus > 3)    // Unit Fail after 3 retries of TestUnitGPSPlugAntennaRequestUserInput phase for Antenna open
                    {
                        object[] input = new object[1] { 5 };   // Unit Fail, antenna open
                        // This path switches GPS off itself and ends the whole run directly,
                        // bypassing TestUnitGPSFinishedWithErrors and its GPSError notice.
                        pluginManager.Notify(pluginID, InfoTypeEnum.ProductionFailAntennaStatus, input, out outputParameters);

                        // stop processing on GPS and exit program
                        Command_EXT_GPSOFF(action.InputParameters, out outputParameters);

                        // new status
                        SetNewState(StateMachineStatusEnum.TestDeviceFinishedWithErrors);
                    }
                    else
                    {
                        // Re-start phase TestUnitGPSPlugAntennaRequestUserInput
                        SetNewState(StateMachineStatusEnum.TestUnitGPSReUnplugAntennaRequestUserInput);
                    }

                    break;

                // countGPSFix is zeroed only here. The retry path re-enters at
                // TestUnitGPS3DFixProdStart, so the count keeps growing across retries.
                case StateMachineStatusEnum.TestUnitGPS3DFix:
                    // initialize status antenna variable
                    countGPSFix = 0;

                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // Update User Interface to  GPSStartSignal phase
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionStartGPSSignal, null, out outputParameters);

                    // Go to 3DFix
                    SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixResponse);
                    break;

                // The first of four retry steps after the user chooses Retry: PROD_START, GPSRST,
                // PROD_EXIT and GPS on, then back to waiting for the fix. None of these steps
                // checks bStopTest.
                case StateMachineStatusEnum.TestUnitGPS3DFixProdStart:
                    // enable prodStart command
                    Command_PROD_START(action.InputParameters, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixModuleReset);
                    }
                    else
                    {
                        GPSError = (int)GPSErrorEnum.ProdStart;
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixModuleReset:
                    // GPSRST gets "0" and the restart mode taken at TestDevice. Only H, W or C
                    // reach this path.
                    object[] inputGPSRST = new object[] { "0", strGPSRestartMode };
                    Command_GPSRST(inputGPSRST, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixProdExit);
                    }
                    else
                    {
                        GPSError = (int)GPSErrorEnum.ResetGPSModule;
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixProdExit:
                    // enable prodExit command
                    Command_PROD_EXIT(action.InputParameters, out outputParameters);

                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixEnableGPS);
                    }
                    else
                    {
                        GPSError = (int)GPSErrorEnum.ProdExit;
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixEnableGPS:
                    // enable GPS module
                    Command_EXT_GPSON(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // The UI is told a new fix timeout is running before the wait starts
                        // again.
                        pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPSRequestTimeout, null, out outputParameters);

                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixResponse);
                    }
                    else
                    {
                        GPSError = (int)GPSErrorEnum.EnableExtGPSLog;             
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixResponse:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // Wait for 3DFix Signal
                    Fix3DEvent.Reset();
                    // The event was reset just before, so a fix signalled earlier is discarded and
                    // only one arriving during this wait counts. WaitOne blocks for up to
                    // TIMEOUT_EVENT_3DFIX ms.
                    if (Fix3DEvent.WaitOne(TIMEOUT_EVENT_3DFIX, false))
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixSUCCESS);
                    }
                    else
                    {
                        // GPSError is set to Timeout even when a retry follows. It is reported
                        // only if the test later fails.
                        GPSError = (int)GPSErrorEnum.Timeout;
                        
                        // attempt GPS module restart
                        countGPSFix++;
                        // After the first timeout the count is 1 and one retry is offered; a
                        // second timeout makes 2 and fails. Without restart mode H, W or C no
                        // retry is offered at all.
                        if (countGPSFix < 2)
                        {
                            // check External parameters
                            if (strGPSRestartMode == "H" || strGPSRestartMode == "W" || strGPSRestartMode == "C")
                            {
                                pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPSRetryTimeout, null, out outputParameters);
                                SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInput);
                            }
                            else
                                SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                        }
                        else
                            SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInput:
                    // The same layout as the antenna boxes, with Retry and Abort labels. The
                    // answer comes back with TestUnitGPS3DFixRequestUserInputResponse.
                    object[] inputParameters04 = new object[] {"@PLGN_COMMGR_RES04",
															   "@PLGN_COMMGR_RES05",
															   2, // number of buttons
                                                                MessageBoxIcon.Exclamation,
                                                                MessageBoxDefaultButton.Button1, // default button
                                                               "@MBOX_IDS_RES06", // IDS_RETRY
                                                               "@MBOX_IDS_RES07", // IDS_ABORT
                                                               null,
                                                               (int)StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInputResponse
                                                              };
                    pluginManager.Notify(pluginID, InfoTypeEnum.ShowMessageBoxQuestion, inputParameters04, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInputWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInputResponse:
                    // This Response case has no bStopTest check, unlike the antenna prompts.
                    DialogResultEnum userSelectTimeout = (DialogResultEnum)action.InputParameters[0];

                    // Info to log file
                    pluginManager.Log(Common.GetCurrentMethodName(), "user selection: " + userSelectTimeout.ToString(), (int)LogTypeEnum.Debug);

                    // AbortedByCode counts as Retry. GPS is switched off before the reset sequence
                    // and that result is not checked. Any other answer sets no new status.
                    if (userSelectTimeout == DialogResultEnum.FirstButton || userSelectTimeout == DialogResultEnum.AbortedByCode)   // Retry
                    {
                        // disable GPS module before GPSRST command
                        Command_EXT_GPSOFF(action.InputParameters, out outputParameters);

                        // attempt PROD_START command
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixProdStart);
                    }
                    else if (userSelectTimeout == DialogResultEnum.SecondButton)    // Abort
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPS3DFixERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPS3DFixSUCCESS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }
  
                    // 3DFix success, GPS test ok
                    SetNewState(StateMachineStatusEnum.TestUnitGPSDisableGPSSUCCESS);

                    break;

                // Routes through the GPS off step before the failure notice.
                case StateMachineStatusEnum.TestUnitGPS3DFixERROR:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }
                    
                    // 3DFix error, GPS test to fail
                    SetNewState(StateMachineStatusEnum.TestUnitGPSDisableGPSERROR);
                    break;

                // Both outcomes of EXT_GPSOFF lead to the same status, so a failed switch-off does
                // not change the result.
                case StateMachineStatusEnum.TestUnitGPSDisableGPSERROR:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // disable GPS module
                    Command_EXT_GPSOFF(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // GPS error, stop test
                        SetNewState(StateMachineStatusEnum.TestUnitGPSFinishedWithErrors);
                    }
                    else
                    {
                        // GPS error, stop test
                        SetNewState(StateMachineStatusEnum.TestUnitGPSFinishedWithErrors);
                    }
                    break;

                // As in the error branch, the EXT_GPSOFF result does not change the path, and the
                // GPS test counts as passed.
                case StateMachineStatusEnum.TestUnitGPSDisableGPSSUCCESS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // disable GPS module
                    Command_EXT_GPSOFF(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // GPS success, continue test
                        SetNewState(StateMachineStatusEnum.TestUnitGPSFinishedSuccessfully);
                    }
                    else
                    {
                        // GPS success, continue test
                        SetNewState(StateMachineStatusEnum.TestUnitGPSFinishedSuccessfully);
                    }
                    break;


                case StateMachineStatusEnum.TestUnitGPSFinishedSuccessfully:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // Update User Interface to GPSFinishedSuccessfully phase
                    object[] inputParametersProductionGPSFinishedOk2 = new object[3];

                    // split latitude and longitude
                    string[] strSplitLatLon = Position.ToString("D").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Position formatted with "D" is split on spaces. The first two non-empty
                    // parts are sent as latitude and longitude, after timeUTC, so the formatted
                    // text must have at least two parts.
                    inputParametersProductionGPSFinishedOk2[0] = timeUTC;
                    inputParametersProductionGPSFinishedOk2[1] = strSplitLatLon[0];
                    inputParametersProductionGPSFinishedOk2[2] = strSplitLatLon[1];

                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPSFinishedOk, inputParametersProductionGPSFinishedOk2, out outputParameters);

                    // go to next step (3)
                    SetNewState(StateMachineStatusEnum.TestUnitGPRS);
                    break;

                case StateMachineStatusEnum.TestUnitGPSFinishedWithErrors:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // show error label for GPS module if test failed
                    object[] inputParametersProductionGPSFinishedError = new object[] { GPSError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPSFinishedError, inputParametersProductionGPSFinishedError, out outputParameters);

                    // With logLevel 5 a GPS failure is reported, and the run then continues as if
                    // GPS had passed, through TestUnitGPSFinishedSuccessfully into the GPRS phase.
                    // Any other level ends the run.
                    if (logLevel == 5)
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPSFinishedSuccessfully);
                    }
                    else
                    {
                        // stop test                    
                        SetNewState(StateMachineStatusEnum.TestDeviceFinishedWithErrors);
                    }
                    break;

                // Sets the start time for the whole GPRS phase. TestUnitGPRSVerifyTimeout measures
                // from it, so every round of CSQ and STATUS shares one budget of TIMEOUT_TEST_GPRS
                // seconds.
                case StateMachineStatusEnum.TestUnitGPRS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // store start time thread for timeout verification
                    testGPRSStartTime = DateTime.Now;

                    // initialize variables to known values
                    CSQLevel = 99;
                    // Starting values: CSQ 99 and STARTUP are what the UI receives if the reads
                    // below never succeed.
                    LORRATIXStatus = (int)LORRATIXStatusEnum.STARTUP;

                    // UI update to phase 3
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionStartGSMSignal, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestRIMEI);
                    break;

                case StateMachineStatusEnum.TestUnitGPRSRequestRIMEI:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // request RIMEI
                    Command_RIMEI(action.InputParameters, out outputParameters);
                    // A failed RIMEI read ends the GPRS test at once. It is read once per run, not
                    // in the retry loop.
                    if ((bool)outputParameters[0] == true)
                    {
                        // store RIMEI
                        strRIMEI = (string)outputParameters[1];

                        SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestCCID);
                    }
                    else
                    {
                        GPRSError = (int)GPRSErrorEnum.RIMEI;
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPRSRequestCCID:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // request CCID
                    Command_CCID(action.InputParameters, out outputParameters);
                    // The same holds for CCID; both identifiers are kept in fields for the final
                    // report.
                    if ((bool)outputParameters[0] == true)
                    {
                        // store CCID                    
                        strCCID = (string)outputParameters[1];

                        SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestCSQ);
                    }
                    else
                    {
                        GPRSError = (int)GPRSErrorEnum.CCID;
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPRSRequestCSQ:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // request CSQ
                    Command_CSQ(action.InputParameters, out outputParameters);
                    // A failed CSQ read keeps the previous CSQLevel and still goes on to STATUS,
                    // so polling continues.
                    if ((bool)outputParameters[0] == true)
                    {
                        // store CSQ  
                        CSQLevel = (int)outputParameters[1];

                        SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestSTATUS);
                    }
                    else
                    {
                        // attempt to do status anyway
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestSTATUS);
                    }
                    break;

                case StateMachineStatusEnum.TestUnitGPRSRequestSTATUS:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // request STATUS
                    Command_STATUS(action.InputParameters, out outputParameters);
                    // A failed STATUS read keeps the previous LORRATIXStatus. Both outcomes go to
                    // the timeout check.
                    if ((bool)outputParameters[0] == true)
                    {
                        // store STATUS  
                        LORRATIXStatus = (int)outputParameters[1];

                        SetNewState(StateMachineStatusEnum.TestUnitGPRSVerifyTimeout);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSVerifyTimeout);
                    }
                    break;

                // VTM_READY ends the loop with success. Otherwise, if more than TIMEOUT_TEST_GPRS
                // seconds have passed since TestUnitGPRS, the test fails; if not, it sleeps 5 s
                // and reads CSQ and STATUS again. Example: 60 s allows at most about twelve
                // rounds. This status does not check bStopTest.
                case StateMachineStatusEnum.TestUnitGPRSVerifyTimeout:
                    // check LORRATIX status
                    if (LORRATIXStatus == (int)LORRATIXStatusEnum.VTM_READY)   // GPRS connection attached
                    {
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSFinishedSuccessfully);
                        break;
                    }

                    // get current time
                    DateTime testGPRSCurrentTime = DateTime.Now;

                    // check timeout
                    TimeSpan testGPRSSpan2 = testGPRSCurrentTime.Subtract(testGPRSStartTime);
                    if (testGPRSSpan2.TotalSeconds > TIMEOUT_TEST_GPRS)
                    {
                        // GPRS to fail
                        GPRSError = (int)GPRSErrorEnum.Timeout;
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSFinishedWithErrors);
                    }
                    else
                    {
                       // wait before retry Command_CSQ()
                        System.Threading.Thread.Sleep(5000);
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSRequestCSQ);
                    }
                    
                    break;


                case StateMachineStatusEnum.TestUnitGPRSFinishedSuccessfully:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // update UI
                    object[] inputParametersProductionGPRSFinishedOk = new object[]{CSQLevel, 
                                                                                    strRIMEI,
                                                                                    strCCID,
                                                                                    LORRATIXStatus
                                                                                   };
                    // The UI receives the CSQ level, RIMEI, CCID and status, in that order.
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPRSFinishedOk, inputParametersProductionGPRSFinishedOk, out outputParameters);

                    // go to end
                    SetNewState(StateMachineStatusEnum.TestDeviceFinishedSuccessfully);
                    break;

                case StateMachineStatusEnum.TestUnitGPRSFinishedWithErrors:
                    // check if Stop requested
                    if (bStopTest == true)
                    {
                        SetNewState(StateMachineStatusEnum.StopTestDevice);
                        break;
                    }

                    // update UI
                    object[] inputParametersProductionGPRSFinishedError = new object[]{ GPRSError, 
                                                                                        LORRATIXStatus,
                                                                                        CSQLevel};
                    // The error payload uses a different order from success: error code, status,
                    // then CSQ level.
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionGPRSFinishedError, inputParametersProductionGPRSFinishedError, out outputParameters);

                    if (logLevel == 5)
                    {
                        // With logLevel 5 the GPRS error notice is followed by the success notice,
                        // and the whole run ends as successful.
                        SetNewState(StateMachineStatusEnum.TestUnitGPRSFinishedSuccessfully);
                    }
                    else
                    {
                        // stop test      
                        SetNewState(StateMachineStatusEnum.TestDeviceFinishedWithErrors);
                    }
                    break;

                // Every run ends here or in TestDeviceFinishedWithErrors, except a stop request,
                // which ends in StopTestDevice.
                case StateMachineStatusEnum.TestDeviceFinishedSuccessfully:
                    // update UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionFinishedOk, null, out outputParameters);

                    // go to idle state
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.TestDeviceFinishedWithErrors:
                    // update UI   
                    pluginManager.Notify(pluginID, InfoTypeEnum.ProductionFinishedError, null, out outputParameters);

                    // go to idle state
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;
                // ****************  End production phase  ****************

                // ****************  Start diagnosis phase  ****************
                case StateMachineStatusEnum.TestDiagnosis:
					// Diagnosis optionally sends SISTEMI.LST and the sistemi files, then asks the
					// user to plug the device in and connects over Bluetooth. It then creates and
					// fetches one MAP file per sistema, and finally builds and sends DIAG.CFG.
					pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStart, null, out outputParameters);

                    // Read parameters passed to external plugin
                    ReadDiagnosisParameters(action.InputParameters, ref outputParameters);

                    // InputDiagParameters is checked right after ReadDiagnosisParameters runs.
                    // With no sistemi the file transfer is skipped and the flow goes straight to
                    // the plug prompt.
                    if (InputDiagParameters.Sistemi.Count > 0)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateSistemiList);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirm);
                    }
                    break;


                case StateMachineStatusEnum.TestDiagnosisCreateSistemiList:
                    // create file SISTEMI.LST
                    CreateSistemiList(action.InputParameters, out outputParameters);
                    if ((bool)outputParameters[0] == true)
                    {
                        // check for double entry and remove them
                        string[] sistemiLocaliFiltered = new string[InputDiagParameters.Sistemi.Count];
                        // One MAP request string per sistema, duplicates included, while the
                        // upload list below is deduplicated. The Finished array holds two slots
                        // per sistema: the request name and, once received, the MAP bytes.
                        InputParametersCreateMAPFiles = new object[InputDiagParameters.Sistemi.Count];
                        InputParametersCreateMAPFilesFinished = new object[InputDiagParameters.Sistemi.Count * 2];
                        
                        int isistemasFiltered = 0;
                        for (int isistema = 0; isistema < InputDiagParameters.Sistemi.Count; isistema++)
                        {
                            bool bDoubleSistema = false;
                            // A linear search over the names kept so far; slots not yet filled are
                            // null. Example: local names A, B, A give the list A, B, with
                            // isistemasFiltered at 2.
                            foreach (string strSistemaLocalFilter in sistemiLocaliFiltered)
                            {
                                if (strSistemaLocalFilter == InputDiagParameters.Sistemi[isistema].LocalFileName)
                                {
                                    bDoubleSistema = true;
                                    break;
                                }
                            }

                            if (!bDoubleSistema)
                                sistemiLocaliFiltered[isistemasFiltered++] = InputDiagParameters.Sistemi[isistema].LocalFileName;

                            // SistemaWithoutVersion, Impianto, Variante and CP5 joined by commas.
                            // The MAP receive steps split this again and use the first three
                            // parts.
                            InputParametersCreateMAPFiles[isistema] = InputDiagParameters.Sistemi[isistema].SistemaWithoutVersion + 
                                                                     "," +
                                                                     InputDiagParameters.Sistemi[isistema].Impianto +
                                                                     "," +
                                                                     InputDiagParameters.Sistemi[isistema].Variante +
                                                                     "," +
                                                                     InputDiagParameters.Sistemi[isistema].CP5;
                        }

                        // Trims the deduplicated names to their real count for the upload loop.
                        InputParametersSendSistemi = new object[isistemasFiltered];
                        for (int isistemo = 0; isistemo < isistemasFiltered; isistemo++)
                            InputParametersSendSistemi[isistemo] = sistemiLocaliFiltered[isistemo];

                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileLSTToDevice);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.CreateSistemiList;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);
                    }

                    break;

                // MaxTimeoutWaitRx is raised to 10000 for the whole sistemi transfer. It is set
                // back to 3000 in both summary statuses, which every path out of the transfer
                // reaches.
                case StateMachineStatusEnum.TestDiagnosisSendFileLSTToDevice:
                    // Change param readFileMaxDelay Set Timeout READ_FILE to 10 sec
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 10000;

                    // update UI
                    object[] inputParametersSendFileLST = new object[1];
                    // The total counts SISTEMI.LST plus each deduplicated sistemi file.
                    // SISTEMI.LST goes first, as number 1.
                    inputParametersSendFileLST[0] = InputParametersSendSistemi.Length + 1;
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDevice, inputParametersSendFileLST, out outputParameters);

                    // update UI
                    object[] inputParametersSendFile2Lst = new object[3];
                    inputParametersSendFile2Lst[0] = @"\\.\SISTEMI.LST";
                    inputParametersSendFile2Lst[1] = 1;
                    inputParametersSendFile2Lst[2] = InputParametersSendSistemi.Length + 1;
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSendFile2Lst, out outputParameters);

                    // execute command
                    if (Command_SendFileToDevice(0, "SISTEMI.LST", sistemiLST) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileLSTToDeviceOK);
                    }
                    else
                    {
                        // A failed SISTEMI.LST send skips the sistemi files and goes to the
                        // transfer error summary.
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileLSTToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileLSTToDeviceOK:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file SISTEMI.LST sent", (int)LogTypeEnum.Debug);
                    object[] inputParametersOKSendFile23 = new object[] { @"\\.\SISTEMI.LST" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKSendFile23, out outputParameters);               

                    SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDevice);
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileLSTToDeviceERROR:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file SISTEMI.LST not sent", (int)LogTypeEnum.Debug);
                    object[] inputParametersERRORSendFile23 = new object[] { @"\\.\SISTEMI.LST" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORSendFile23, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFilesToDeviceERROR);
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDevice:
                    // sub-state machine initial execution conditions
                    if (action.OutputParameters == null)
                    {
                        action.OutputParameters = new object[2];
                        action.OutputParameters[1] = 0;
                    }

                    // update UI
                    object[] inputParametersSistemi = new object[3];
                    inputParametersSistemi[0] = InputParametersSendSistemi[(int)action.OutputParameters[1]];
                    // The number shown is the counter plus 2 because SISTEMI.LST took number 1.
                    // Example: counter 0 shows file 2 of N+1.
                    inputParametersSistemi[1] = (int)action.OutputParameters[1] + 2;
                    inputParametersSistemi[2] = InputParametersSendSistemi.Length + 1;
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSistemi, out outputParameters);

                    // With SimplifyDiagnosis true nothing is sent and each file is counted as
                    // sent, so the loop only produces UI notices. Otherwise a 3 s pause comes
                    // before each send.
                    if (SimplifyDiagnosis == false)
                    {
                        // wait for a while
                        System.Threading.Thread.Sleep(3000);

                        // execute command
                        Command_SendFileToDevice(InputParametersSendSistemi, ref action.OutputParameters);

                        // new status
                        if ((bool)action.OutputParameters[0] == true)
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDeviceOK);
                        }
                        else
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDeviceERROR);
                        }   
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDeviceOK);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDeviceOK:
                    // update UI
                    object[] inputParametersOKSistemi = new object[1];
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)InputParametersSendSistemi[(int)action.OutputParameters[1]] + " sent", (int)LogTypeEnum.Debug);
                    inputParametersOKSistemi[0] = InputParametersSendSistemi[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKSistemi, out outputParameters);

                    // check iteration count
                    int count3 = (int)action.OutputParameters[1] + 1;
                    // Moves to the next deduplicated file; reaching the count ends the transfer.
                    action.OutputParameters[1] = count3;

                    // new status
                    if (count3 >= InputParametersSendSistemi.Length)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFilesToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDevice);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendSistemiFileToDeviceERROR:
                    // update UI
                    object[] inputParametersERRORSistemi = new object[1];
                    pluginManager.Log(Common.GetCurrentMethodName(), "file " + (string)InputParametersSendSistemi[(int)action.OutputParameters[1]] + " not sent", (int)LogTypeEnum.Debug);
                    inputParametersERRORSistemi[0] = InputParametersSendSistemi[(int)action.OutputParameters[1]];
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORSistemi, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.TestDiagnosisSendSistemiFilesToDeviceERROR);
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendSistemiFilesToDeviceOK:
                    // update UI
                    object[] inputParametersOKSistemiFiles = new object[InputParametersSendSistemi.Length + 1];
                    // The summary lists SISTEMI.LST first, then each sistemi file.
                    inputParametersOKSistemiFiles[0] = "SISTEMI.LST";
                    for (int isistema = 0; isistema < InputParametersSendSistemi.Length; isistema++)
                        inputParametersOKSistemiFiles[isistema + 1] = InputParametersSendSistemi[isistema];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + inputParametersOKSistemiFiles.Length.ToString() + " file sent", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDeviceOK, inputParametersOKSistemiFiles, out outputParameters);

                    // ready to send TMDE.CFG file
                    SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirm);

                    // Restore param readFileMaxDelay Set Timeout READ_FILE to 3 sec
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendSistemiFilesToDeviceERROR:
                    // update UI
                    object[] inputParametersERRORSistemiFiles = new object[InputParametersSendSistemi.Length + 1];
                    inputParametersERRORSistemiFiles[0] = "SISTEMI.LST";
                    for (int isistema = 0; isistema < InputParametersSendSistemi.Length; isistema++)
                        inputParametersERRORSistemiFiles[isistema + 1] = InputParametersSendSistemi[isistema];
                    pluginManager.Log(Common.GetCurrentMethodName(), "N. " + inputParametersERRORSistemiFiles.Length.ToString() + " file not sent", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFilesToDeviceERROR, inputParametersERRORSistemiFiles, out outputParameters);

                    // new status
                    DiagnosisError = (int)DiagnosisErrorEnum.SendDiagnosisFiles;
                    // A failed transfer ends the diagnosis before the plug prompt.
                    SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);

                    // Restore param readFileMaxDelay Set Timeout READ_FILE to 3 sec
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
                    break;


                case StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirm:
                    // Notify UI
                    object[] inputParameters5 = new object[] { };
                    // The message only starts the prompt. The answer comes back as a separate
                    // TestDiagnosisPlugLORRATIXNanoRequestUserSelection action, with a bool in
                    // InputParameters[0].
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartPlugLORRATIXNano, null, out inputParameters5);

                    // Parks here. The case for this status does no work until the selection action
                    // arrives.
                    SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirmWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserSelection:
                    // check user response
                    bool bUserSelectionPlugLORRATIXNano = (bool)action.InputParameters[0];

                    // Info to log file
                    pluginManager.Log(Common.GetCurrentMethodName(), "user selection: " + bUserSelectionPlugLORRATIXNano.ToString(), (int)LogTypeEnum.Debug);

                    // false leads to the aborted status, which ends the diagnosis with
                    // AbortedFromUser.
                    if (bUserSelectionPlugLORRATIXNano == true)   // Sim Yes
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirmed);
                    }
                    else    // Sim No
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserAborted);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirmed:
                    // Notify UI
                    object[] inputParameterSendUserConfirm = new object[] { };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartPlugLORRATIXNanoUserConfirm, null, out inputParameterSendUserConfirm);

                    SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNano);
                    break;

                case StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserAborted:
                    // Notify UI
                    object[] inputParameterSendUserAbort = new object[] { };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartPlugLORRATIXNanoUserAbort, null, out inputParameterSendUserAbort);

                    // A user abort is reported through the common diagnosis error end, like any
                    // device failure.
                    DiagnosisError = (int)DiagnosisErrorEnum.AbortedFromUser;

                    SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNano:
                    // Both flags are reset here so that values from a previous run cannot steer
                    // this connection.
                    DisableDiag = false;
                    LORRATIXNanoUpdateIsPossible = false;

                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartConnectToLORRATIXNano, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestDiagnosisRequestVersion);
                    break;

                case StateMachineStatusEnum.TestDiagnosisRequestVersion:
                    // execute command
                    Command_VER(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strVersionDiagnosis = (string)outputParameters[1];
                        // Firmware newer than the threshold sets LORRATIXNanoUpdateIsPossible,
                        // which TestDiagnosisLoadCFG uses to decide whether to switch diag test on
                        // again. Older firmware goes straight to building the configuration.
                        if (strVersionDiagnosis.CompareTo("2.0.01.07c") > 0)
                        {
                            LORRATIXNanoUpdateIsPossible = true;
                            SetNewState(StateMachineStatusEnum.TestDiagnosisGetCFGParameter);
                        }
                        else
                            SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileCFG);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.GetLORRATIX2FwVersion;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisGetCFGParameter:
                    // execute command
                    object[] inputGetCFGParameterDiagnosis = new object[] { (int)SyraVio.CFG_PARAMETERS.DIAGNOSIS_AND_INTERFACE };
                    Command_GETCFG(inputGetCFGParameterDiagnosis, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strNLogRepMode = (string)outputParameters[1];
                        if (strNLogRepMode == "0")
                        {
                            // diagTest already enabled
                            SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileCFG);
                        }
                        else
                        {
                            // enable diagTest
                            SetNewState(StateMachineStatusEnum.TestDiagnosisEnableDiagCMD); 
                        }   
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.GetCFGParameter;
                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisEnableDiagCMD:
                    // execute command
                    object[] inputEnableDiagCMDDiagnosis = new object[] { true };
                    Command_DIAGTEST(inputEnableDiagCMDDiagnosis, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        DisableDiag = true;
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileCFG);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.EnableDiagCMD;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisCreateFileCFG:
                    // create file CFG
                    CFGUtils cfgPlus = new CFGUtils();
                    // Two fixed text settings are placed on CFGUtils before the build. The
                    // diagnosis interface serial and Bluetooth address come from the input
                    // parameters.
                    cfgPlus.InterfacciaBluetooth = "1";
                    cfgPlus.DiagnosiInterfacciaComunicazione = "2";

					cfgPlus.SNInterfacciaDiagnosi = InputDiagParameters.TMDnanoSN;
                    // The text 00:00:00:00:00:00 is replaced by an empty string; any other address
                    // is passed as given.
                    cfgPlus.BluetoothAddressInterfacciaDiagnosi = InputDiagParameters.TMDnanoBTAddress == "00:00:00:00:00:00" ? "" : InputDiagParameters.TMDnanoBTAddress;

                    if (cfgPlus.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileCFGToDevice);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.CreateCFG;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileCFGToDevice:
                    // wait for a while
                    System.Threading.Thread.Sleep(3000);

                    // Send CFG file for Tradic(BT)
                    if (Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileCFGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileCFGToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileCFGToDeviceOK:
                    SetNewState(StateMachineStatusEnum.TestDiagnosisLoadCFG);
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileCFGToDeviceERROR:
                    DiagnosisError = (int)DiagnosisErrorEnum.SendCFGFile;

                    SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestDiagnosisLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for a while
                        Thread.Sleep(5000);

                        // After a 5 s pause: if this flow switched diag test on earlier, it starts
                        // diag directly. Otherwise newer firmware switches diag test on first and
                        // older firmware starts directly. Example: newer firmware that reported
                        // "0" has DisableDiag false and the update flag true, so
                        // EnableDiagCMDAgain runs.
                        if (DisableDiag)
                            SetNewState(StateMachineStatusEnum.TestDiagnosisStartDiag);
                        else
                        {
                            if (LORRATIXNanoUpdateIsPossible)
                                SetNewState(StateMachineStatusEnum.TestDiagnosisEnableDiagCMDAgain);
                            else
                                SetNewState(StateMachineStatusEnum.TestDiagnosisStartDiag);
                        }
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.LoadCFG;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisEnableDiagCMDAgain:
                    // execute command
                    object[] inputEnableDiagCMDDiagnosisAgain = new object[] { true };
                    Command_DIAGTEST(inputEnableDiagCMDDiagnosisAgain, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Sets DisableDiag so that the MAP summaries switch diag test off again.
                        DisableDiag = true;
                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartDiag);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.EnableDiagCMD;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartDiag:
                    // execute command
                    Command_STARTDIAG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Sets the start time for the Bluetooth wait.
                        // TestDiagnosisVerifyTimeoutBTConnection allows
                        // TIMEOUT_TEST_DIAG_CONNECTION seconds from here.
                        testDiagnosticVerifyConnectionStartTime = DateTime.Now;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisWaitBTConnection);
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.StartDiag;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisWaitBTConnection:
                    // execute command
                    Command_BTHACTIVE(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // Only the value 1 counts as connected. Any other value goes to the
                        // timeout check, which sleeps 5 s and asks again.
                        int stateBT = (int)outputParameters[1];
                        if (stateBT == 1)
                            SetNewState(StateMachineStatusEnum.TestDiagnosisBTConnectionReady);
                        else
                            SetNewState(StateMachineStatusEnum.TestDiagnosisVerifyTimeoutBTConnection);
                    }
                    else
                    {
                        // A failed BTHACTIVE command ends the connection at once, without a retry.
                        DiagnosisError = (int)DiagnosisErrorEnum.ConnectionTimeout;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisVerifyTimeoutBTConnection:
                    // get current time
                    DateTime testDiagnosisVerifyConnectionCurrentTime = DateTime.Now;

                    // check timeout
                    TimeSpan testDiagnosisVerifyConnectionSpan = testDiagnosisVerifyConnectionCurrentTime.Subtract(testDiagnosticVerifyConnectionStartTime);
                    // The same loop shape as the GPRS wait: elapsed seconds since STARTDIAG are
                    // checked against the limit, then a 5 s pause comes before asking again.
                    if (testDiagnosisVerifyConnectionSpan.TotalSeconds > TIMEOUT_TEST_DIAG_CONNECTION)
                    {
                        // BT connection to fail
                        DiagnosisError = (int)DiagnosisErrorEnum.VerifyConnection;
                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    else
                    {
                        // wait before retry Command_BTHACTIVE()
                        System.Threading.Thread.Sleep(5000);
                        SetNewState(StateMachineStatusEnum.TestDiagnosisWaitBTConnection);
                    }

                    break;

                case StateMachineStatusEnum.TestDiagnosisBTConnectionReady:
                    SetNewState(StateMachineStatusEnum.TestDiagnosisGetLORRATIXNanoFwVersion);
                    break;

                case StateMachineStatusEnum.TestDiagnosisGetLORRATIXNanoFwVersion:
                    // Cleared first, so a failed read reports an empty version rather than one
                    // from an earlier run.
                    strLORRATIXNanoFwVersion = "";

                    // execute command
                    Command_GETFWNANO(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        strLORRATIXNanoFwVersion = (string)outputParameters[1];
                        // Compared as text with strMinLORRATIXNanoFwVersion, and a version that
                        // sorts before it is out of date. Example: "1.05" against a minimum of
                        // "1.10" sorts before it and fails.
                        if (strLORRATIXNanoFwVersion.CompareTo(strMinLORRATIXNanoFwVersion) < 0)
                        {
                            DiagnosisError = (int)DiagnosisErrorEnum.LORRATIXNanoFwVersionOutOfDate;
                            SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                        }
                        else
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedSuccessfully);
                        }
                    }
                    else
                    {
                        DiagnosisError = (int)DiagnosisErrorEnum.GetLORRATIXNanoFwVersion;

                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedSuccessfully:
                    // wait for a while
                    System.Threading.Thread.Sleep(5000);

                    // Notify UI
                    object[] inputParametersSendConnectToLORRATIXNanoFinishedOkDiag = new object[] { strLORRATIXNanoFwVersion };
                    // After a 5 s pause the UI gets the firmware version just read.
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartConnectToLORRATIXNanoFinishedOk, inputParametersSendConnectToLORRATIXNanoFinishedOkDiag, out outputParameters);

                    // send MAP files only if sistemi are present
                    if (InputDiagParameters.Sistemi.Count > 0)
                    {
                        // create multiple MAP files
                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartCreateMAPFiles);
                    }
                    else
                    {
                        // end of diagnosis phase
                        SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedSuccessfully);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedWithErrors:
                    // Notify UI
                    object[] inputParametersSendConnectToLORRATIXNanoFinishedErrorDiag = new object[]{ DiagnosisError, 
                                                                                                 strLORRATIXNanoFwVersion};
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartConnectToLORRATIXNanoFinishedError, inputParametersSendConnectToLORRATIXNanoFinishedErrorDiag, out outputParameters);

                    // Only an out-of-date firmware at logLevel 5 may continue as if connected.
                    // Every other error, or that error at another level, ends the diagnosis.
                    if (DiagnosisError == (int)DiagnosisErrorEnum.LORRATIXNanoFwVersionOutOfDate && logLevel == 5)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisStartConnectToLORRATIXNanoFinishedSuccessfully);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartCreateMAPFiles:
                    // init variables
                    if (logLevel == 4 || logLevel == 5)
                    {
                        // enable Log Level 5     
                        object[] outputEXT_LOGON = null;
                        // Levels 4 and 5 switch extended device logging on for the MAP phase. Both
                        // MAP summaries switch it off under the same condition, and neither result
                        // is checked.
                        Command_EXT_LOGON(null, out outputEXT_LOGON);
                    }

                    // Notify UI
                    object[] inputParametersDiagStartMapFile = new object[] { InputDiagParameters.Sistemi.Count };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateMAPFiles, inputParametersDiagStartMapFile , out outputParameters);

                    // check if sub-state machine required
                    if (action.OutputParameters == null)
                    {
                        // The counter starts at 0 only when the action has no array yet; an array
                        // already on the action is kept as it is, counter included. The counter
                        // indexes Sistemi, InputParametersCreateMAPFiles and the Finished pairs
                        // alike.
                        action.OutputParameters = new object[2];
                        action.OutputParameters[1] = 0;
                    }

                    SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAP);
                    break;

                case StateMachineStatusEnum.TestDiagnosisCreateFileMAP:
                    // Notify UI start MAP file creation for sistema n.
                    object[] inputParametersDiagCreateFile = new object[] { InputDiagParameters.Sistemi[(int)action.OutputParameters[1]], (int)action.OutputParameters[1] + 1, InputDiagParameters.Sistemi.Count };
                    // The UI gets the sistema object, its number counted from 1 and the total.
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisCreateFileMAP, inputParametersDiagCreateFile, out outputParameters);

                    // Each MAP file gets its own Bluetooth wait window, measured from here.
                    testDiagnosticVerifyConnectionStartTime = DateTime.Now;

                    // Every MAP file starts by checking the Bluetooth link again. Once the link is
                    // ready, BTConnectionReadyAgain runs CreateMAPFile.
                    SetNewState(StateMachineStatusEnum.TestDiagnosisWaitBTConnectionAgain);
                    break;

                case StateMachineStatusEnum.TestDiagnosisCreateFileMAPOK:
                    // update UI
                    object[] inputParametersCreateMapFileOk = new object[] { InputDiagParameters.Sistemi[(int)action.OutputParameters[1]], (int)action.OutputParameters[1] + 1, InputDiagParameters.Sistemi.Count };
                    pluginManager.Log(Common.GetCurrentMethodName(), "file MAP " + (string)InputParametersCreateMAPFiles[(int)action.OutputParameters[1]] + " created", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisCreateFileMAPOK, inputParametersCreateMapFileOk, out outputParameters);

                    // set state end for this sistema
                    SetNewState(StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDevice);
                    break;

                // The DIAGDOMAPError text is stored on the sistema, so the InputDiagParameters
                // sent in the final notices carries it.
                case StateMachineStatusEnum.TestDiagnosisCreateFileMAPERROR:
                    // Update data bus file list dateGeneration for this sistemas
                    InputDiagParameters.Sistemi[(int)action.OutputParameters[1]].ErrorCode = DIAGDOMAPError;

                    // update UI
                    object[] inputParametersCreateMapFileError = new object[] { InputDiagParameters.Sistemi[(int)action.OutputParameters[1]], (int)action.OutputParameters[1] + 1, InputDiagParameters.Sistemi.Count, DIAGDOMAPError };
                    pluginManager.Log(Common.GetCurrentMethodName(), "file MAP" + (string)InputParametersCreateMAPFiles[(int)action.OutputParameters[1]] + " not created", (int)LogTypeEnum.Debug);
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisCreateFileMAPERROR, inputParametersCreateMapFileError, out outputParameters);

                    // update input parameters for next state
                    InputParametersCreateMAPFilesFinished[(int)action.OutputParameters[1] * 2] = InputParametersCreateMAPFiles[(int)action.OutputParameters[1]];
                    // The pair for this sistema holds its request string, with null in place of
                    // the MAP bytes.
                    InputParametersCreateMAPFilesFinished[(int)action.OutputParameters[1] * 2 + 1] = null;

                    // check if it needed to abort other next  reading                    
                    if (DIAGDOMAPError == "-3" || DIAGDOMAPError == "-4" || DIAGDOMAPError == "-5")
                    {
                        // Codes "-3", "-4" and "-5" stop the whole MAP phase. "-4" and "-5" are
                        // set in this method, for a failed BTHACTIVE command and for a wait
                        // timeout. Any other code skips only this sistema.
                        if (DIAGDOMAPError == "-3")
                            DiagnosisError = (int)DiagnosisErrorEnum.CreateMAPFile;
                        if (DIAGDOMAPError == "-4")
                            DiagnosisError = (int)DiagnosisErrorEnum.ConnectionTimeout;
                        if (DIAGDOMAPError == "-5")
                            DiagnosisError = (int)DiagnosisErrorEnum.VerifyConnection;

                        // Abort last sistema because DOMAP for next created files will be aborted also
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedWithErrors);
                    }
                    else
                    {
                        // check if more files have to be created (next sistema)
                        int count5 = (int)action.OutputParameters[1] + 1;
                        // Example: three sistemi with the second failing on another code. The
                        // counter moves from 1 to 2 and the third is tried. The length compared
                        // here equals Sistemi.Count.
                        action.OutputParameters[1] = count5;

                        // new status
                        if (count5 >= InputParametersCreateMAPFiles.Length)
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedSuccessfully);
                        }
                        else
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAP);
                        }
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisWaitBTConnectionAgain:
                    // execute command
                    Command_BTHACTIVE(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        if ((int)outputParameters[1] == 1)
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisBTConnectionReadyAgain);
                        }
                        else
                        {
                            SetNewState(StateMachineStatusEnum.TestDiagnosisVerifyTimeoutBTConnectionAgain);
                        }
                    }
                    else
                    {
                        DIAGDOMAPError = "-4";

                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAPERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisVerifyTimeoutBTConnectionAgain:
                    // get current time
                    DateTime testDiagnosisVerifyConnectionCurrentTimeAgain = DateTime.Now;

                    // check timeout
                    TimeSpan testDiagnosisVerifyConnectionSpanAgain = testDiagnosisVerifyConnectionCurrentTimeAgain.Subtract(testDiagnosticVerifyConnectionStartTime);
                    if (testDiagnosisVerifyConnectionSpanAgain.TotalSeconds > TIMEOUT_TEST_DIAG_CONNECTION)
                    {
                        // BT connection to fail
                        DIAGDOMAPError = "-5";

                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAPERROR);
                    }
                    else
                    {
                        // wait before retry Command_BTHACTIVE()
                        System.Threading.Thread.Sleep(5000);
                        SetNewState(StateMachineStatusEnum.TestDiagnosisWaitBTConnectionAgain);
                    }
                    break;

                // CreateMAPFile gets every request string, plus by ref the action array that holds
                // the counter. It must leave a bool in slot 0, which decides between OK and ERROR.
                case StateMachineStatusEnum.TestDiagnosisBTConnectionReadyAgain:
                    // execute command
                    Command_CreateMAPFile(InputParametersCreateMAPFiles, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAPOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAPERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDevice:
                    // Get MAP file name
                    string strMAPnameWithVersion = (string)InputParametersCreateMAPFiles[(int)action.OutputParameters[1]];
                    // Rebuilds the device file name from the request string. Example:
                    // "ABC.12,7,3,X" splits into four parts, the text before the last dot of part
                    // 0 is "ABC", and the name becomes "ABC_7_3.MAP". Part 0 must contain a dot,
                    // and at least three non-empty parts must remain.
                    string[] strMAPnameWithVersionSplit = strMAPnameWithVersion.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPointToDeleteVersion = strMAPnameWithVersionSplit[0].LastIndexOf('.');
                    // Change MAP filename and remove version
                    string strMAPNameWithoutVersion = strMAPnameWithVersionSplit[0].Substring(0, iPointToDeleteVersion) + "_" + strMAPnameWithVersionSplit[1] + "_" + strMAPnameWithVersionSplit[2] + ".MAP";

                    // Update UI
                    object[] inputParametersReceiveMAP = new object[1];
                    inputParametersReceiveMAP[0] = strMAPNameWithoutVersion;
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDevice, inputParametersReceiveMAP, out outputParameters);

                    // Update with file name with version
                    InputParametersCreateMAPFilesFinished[(int)action.OutputParameters[1] * 2] = strMAPnameWithVersion;

                    // Call api to copy file in the memory managed by the driver LORRATIX
                    byte[] bufferMap;
                    // ReceiveFile fills bufferMap. On success the bytes go to the odd slot of the
                    // pair and to the sistema's MAP, and InsertDIAGInfo runs for this index. On
                    // failure the odd slot is set to null.
                    if (LORRATIXConnect.LORRATIX.ReceiveFile(0, strMAPNameWithoutVersion, out bufferMap) == true)
                    {
                        InputParametersCreateMAPFilesFinished[(int)action.OutputParameters[1] * 2 + 1] = bufferMap;

                        // Update datatbus file list
                        InputDiagParameters.Sistemi[(int)action.OutputParameters[1]].MAP = bufferMap;

                        // Set dateGeneration if sistema is OK
                        InsertDIAGInfo((int)action.OutputParameters[1]);

                        // next state
                        SetNewState(StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDeviceOK);
                    }
                    else
                    {
                        InputParametersCreateMAPFilesFinished[(int)action.OutputParameters[1] * 2 + 1] = null;

                        // next state
                        SetNewState(StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDeviceERROR);
                    }
                    
                    break;

                case StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDeviceOK:
                    // update UI
                    // Get MAP file name
                    string strMAPnameWithVersion1 = (string)InputParametersCreateMAPFiles[(int)action.OutputParameters[1]];
                    // Locals do not survive between calls, so the file name is rebuilt the same
                    // way as in the previous status.
                    string[] strMAPnameWithVersionSplit1 = strMAPnameWithVersion1.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPointToDeleteVersion1 = strMAPnameWithVersionSplit1[0].LastIndexOf('.');
                    // Change MAP filename and remove version
                    string strMAPNameWithoutVersion1 = strMAPnameWithVersionSplit1[0].Substring(0, iPointToDeleteVersion1) + "_" + strMAPnameWithVersionSplit1[1] + "_" + strMAPnameWithVersionSplit1[2] + ".MAP";

                    pluginManager.Log(Common.GetCurrentMethodName(), "file MAP" + strMAPNameWithoutVersion1 + " received", (int)LogTypeEnum.Debug);
                    object[] inputParametersReceiveFile = new object[1];
                    inputParametersReceiveFile[0] = strMAPNameWithoutVersion1;
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDeviceOK, inputParametersReceiveFile, out outputParameters);

                    // update UI
                    object[] inputParametersOKMapFileReceived = new object[] { InputDiagParameters.Sistemi[(int)action.OutputParameters[1]], (int)action.OutputParameters[1] + 1, InputDiagParameters.Sistemi.Count };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisReceiveFileMAPOK, inputParametersOKMapFileReceived, out outputParameters);

                    // check if more files have to be transferred
                    int count6 = (int)action.OutputParameters[1] + 1;
                    action.OutputParameters[1] = count6;

                    // new status
                    if (count6 >= InputParametersCreateMAPFiles.Length)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedSuccessfully);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateFileMAP);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisReceiveFileMAPFromDeviceERROR:
                    // update UI
                    // Get MAP file name
                    string strMAPnameWithVersion2 = (string)InputParametersCreateMAPFiles[(int)action.OutputParameters[1]];
                    string[] strMAPnameWithVersionSplit2 = strMAPnameWithVersion2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    int iPointToDeleteVersion2 = strMAPnameWithVersionSplit2[0].LastIndexOf('.');
                    // Change MAP filename and remove version
                    string strMAPNameWithoutVersion2 = strMAPnameWithVersionSplit2[0].Substring(0, iPointToDeleteVersion2) + "_" + strMAPnameWithVersionSplit2[1] + "_" + strMAPnameWithVersionSplit2[2] + ".MAP";

                    pluginManager.Log(Common.GetCurrentMethodName(), "file MAP" + strMAPNameWithoutVersion2 + " not received", (int)LogTypeEnum.Debug);
                    object[] inputParametersErrorMapFileReceive = new object[1];
                    inputParametersErrorMapFileReceive[0] = strMAPNameWithoutVersion2;
                    pluginManager.Notify(pluginID, InfoTypeEnum.ReceiveFileFromDeviceERROR, inputParametersErrorMapFileReceive, out outputParameters);

                    // A failed receive ends the MAP phase for every remaining sistema.
                    DiagnosisError = (int)DiagnosisErrorEnum.ReceiveMAPFile;

                    // new status
                    SetNewState(StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedWithErrors);

                    break;

                case StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedSuccessfully:
                    // initialize variables
                    if (logLevel == 4 || logLevel == 5)
                    {
                        // disable Log Level 5     
                        object[] outputEXT_LOGOFF = null;
                        Command_EXT_LOGOFF(null, out outputEXT_LOGOFF);
                    }

                    // Notify UI
                    object[] inputParametersSendCreatedMapFileFinishedOkDiag = new object[] { InputDiagParameters };
                    // The UI gets the whole InputDiagParameters, with MAP bytes and error codes as
                    // stored per sistema.
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateMAPFilesFinishedOk, inputParametersSendCreatedMapFileFinishedOkDiag, out outputParameters);

                    // exit from diag mode
                    if (DisableDiag == true)
                    {
                        // execute command
                        inputEnableDiagCMDDiagnosis = new object[] {false};
                        // inputEnableDiagCMDDiagnosis is the local declared in the
                        // TestDiagnosisEnableDiagCMD case. C# switch sections share one scope, so
                        // the name is reachable here and is assigned before use.
                        Command_DIAGTEST(inputEnableDiagCMDDiagnosis, out outputParameters);
                    }

                    // Start creation DIAG.CFG file
                    SetNewState(StateMachineStatusEnum.TestDiagnosisStartCreateDIAGFile);
                    break;


                case StateMachineStatusEnum.TestDiagnosisCreateMAPFilesFinishedWithErrors:
                    // initialize variables
                    if (logLevel == 4 || logLevel == 5)
                    {
                        // disable Log Level 5     
                        object[] outputEXT_LOGOFF = null;
                        Command_EXT_LOGOFF(null, out outputEXT_LOGOFF);
                    }

                    // Notify UI
                    object[] inputParametersSendCreatedMapFileFinishedErrorDiag = new object[] { DiagnosisError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateMAPFilesFinishedError, inputParametersSendCreatedMapFileFinishedErrorDiag, out outputParameters);

                    // exit from diag mode
                    if (DisableDiag == true)
                    {
                        // execute command
                        inputEnableDiagCMDDiagnosis = new object[] { false };
                        // The same shared local as in the success summary, assigned afresh here.
                        Command_DIAGTEST(inputEnableDiagCMDDiagnosis, out outputParameters);
                    }

                    SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestDiagnosisStartCreateDIAGFile:
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateDIAGFile, null, out outputParameters);

                    // CreateFileDIAG returning true with a null buffer means there is nothing to
                    // send. The flow then reports success without touching the device.
                    if (CreateFileDIAG(out DiagCFG) == true)
                    {
                        if (DiagCFG != null)
                            SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDevice);
                        else // no reply
                            SetNewState(StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedSuccessfully);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedWithErrors);
                    }
                    break;


                case StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDevice:
                    // update UI
                    object[] inputParametersSendFileDiag = new object[] { @"\\.\DIAG.CFG", 1, 1 };
                    // One file, number 1 of 1, shown under its device path name.
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDevice, inputParametersSendFileDiag, out outputParameters);

                    // execute command
                    if (Command_SendFileToDevice(0, "DIAG.CFG", DiagCFG) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDeviceERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDeviceOK:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file DIAG.CFG sent", (int)LogTypeEnum.Debug);
                    object[] inputParametersOKSendFileDiagcfg = new object[] { @"\\.\DIAG.CFG" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceOK, inputParametersOKSendFileDiagcfg, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedSuccessfully);
                    break;

                case StateMachineStatusEnum.TestDiagnosisSendFileDIAGToDeviceERROR:
                    // update UI
                    pluginManager.Log(Common.GetCurrentMethodName(), "file DIAG.CFG not sent", (int)LogTypeEnum.Debug);
                    object[] inputParametersERRORSendFileDiagcfg = new object[] { @"\\.\DIAG.CFG" };
                    pluginManager.Notify(pluginID, InfoTypeEnum.SendFileToDeviceERROR, inputParametersERRORSendFileDiagcfg, out outputParameters);

                    DiagnosisError = (int)DiagnosisErrorEnum.SendDIAGFile;

                    SetNewState(StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedWithErrors);
                    break;


                case StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedSuccessfully:
                    // Notify UI
                    object[] inputParametersSendCreatedDIAGFileFinishedOkDiag = new object[] { InputDiagParameters };
                    // The success notice carries the full InputDiagParameters.
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateDIAGFileFinishedOk, inputParametersSendCreatedDIAGFileFinishedOkDiag, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedSuccessfully);
                    break;

                case StateMachineStatusEnum.TestDiagnosisCreateDIAGFileFinishedWithErrors:
                    // Notify UI
                    object[] inputParametersSendCreatedDIAGFileFinishedErrorDiag = new object[] { InputDiagParameters, DiagnosisError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisStartCreateDIAGFileFinishedError, inputParametersSendCreatedDIAGFileFinishedErrorDiag, out outputParameters);

                    // go to focus error and back  to idle state
                    SetNewState(StateMachineStatusEnum.TestDiagnosisFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestDiagnosisFinishedSuccessfully:
                    // update UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisFinishedOk, new object[] { InputDiagParameters }, out outputParameters);

                    // go to idle state
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.TestDiagnosisFinishedWithErrors:
                    // Every diagnosis failure ends here with the parameters and the last
                    // DiagnosisError.
                    object[] inputParameters6 = new object[] { InputDiagParameters, DiagnosisError };

                    pluginManager.Notify(pluginID, InfoTypeEnum.DiagnosisFinishedError, inputParameters6, out outputParameters);

                    // go to idle state
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End diagnosis phase  ****************


                // ****************  Start kit installation phase  ****************
                case StateMachineStatusEnum.TestKit:
                    // Read parameters passed to external plugin
                    ReadKitParameters(action.InputParameters, ref outputParameters);

                    // One reusable argument array: it holds the parameter id for GETCFG, then true
                    // and false for DIAGTEST.
                    object[] inputKitCommand = new object[1];

                    // request file version
                    Command_VER(action.InputParameters, out outputParameters);
                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        string strVersionTestKit = (string)outputParameters[1];
                        // The diag shutdown runs inline in this one status. Newer firmware with a
                        // setting other than "0" gets DIAGTEST true, STOPDIAG and DIAGTEST false.
                        // Older firmware gets STOPDIAG only, and a setting of "0" does nothing.
                        // Failures are ignored, and the kit steps start regardless.
                        if (strVersionTestKit.CompareTo("2.0.01.07c") > 0)
                        {
                            // request status diag
                            inputKitCommand[0] = (int)SyraVio.CFG_PARAMETERS.DIAGNOSIS_AND_INTERFACE;
                            Command_GETCFG(inputKitCommand, out outputParameters);
                            if ((bool)outputParameters[0] == true)
                            {
                                if ((string)outputParameters[1] != "0")
                                {
                                    // enable diag CMD
                                    inputKitCommand[0] = true;
                                    Command_DIAGTEST(inputKitCommand, out outputParameters);
                                    if ((bool)outputParameters[0] == true)
                                    {
                                        // stop diag
                                        Command_STOPDIAG(action.InputParameters, out outputParameters);

                                        // disable diag CMD
                                        inputKitCommand[0] = false;
                                        Command_DIAGTEST(inputKitCommand, out outputParameters);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // stop diag
                            Command_STOPDIAG(action.InputParameters, out outputParameters);
                        }
                    }

                    // update UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.Start, null, out outputParameters);

                    // Sub-tests run in the fixed order TRFID, TTK, TMDTS, and each finishing
                    // status checks the flags for the later ones. A kit with only BM counts as
                    // done with no test, and one with none of the four fails as not supported.
                    if (TRFIDIsPresent)     // LORRATIX-TR
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFID);
                    }
                    else if (TTKIsPresent)     // LORRATIX-TTK
                    {
                        SetNewState(StateMachineStatusEnum.TestTTK);
                    }
                    else if (TMDTSIsPresent)     // LORRATIX-TS
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTS);
                    }
                    else if (BMIsPresent)     // LORRATIX-LBM
                    {
                        SetNewState(StateMachineStatusEnum.TestKitFinishedSuccessfully);
                    }
                    else
                    {
                        KITError = (int)KITErrorEnum.KitNotSupported;

                        SetNewState(StateMachineStatusEnum.TestKitFinishedWithErrors);
                    }

                    break;

                case StateMachineStatusEnum.TestTRFID:
                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.StartTRFID, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestTRFIDCreateFileCFG);
                    break;

                case StateMachineStatusEnum.TestTRFIDCreateFileCFG:
                    // create file CFG
                    CFGUtils cfgTRFID = new CFGUtils();
                    // Each kit sub-test builds the default configuration into TMDECFGData with a
                    // fresh CFGUtils and sends it as TMDE.CFG.
                    if (cfgTRFID.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileCFGToDevice);
                    }
                    else
                    {
                        TRFIDError = (int)TRFIDErrorEnum.CreateCFG;

                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileCFGToDevice:
                    // Set file CFG, timeout TCP 10s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 10000;
                    // MaxTimeoutWaitRx is 10000 only for this send and is set back to 3000 right
                    // after, whatever the outcome.
                    if (Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileCFGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileCFGToDeviceERROR);
                    }

                    // Restore timeout TCP to 3s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;

                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileCFGToDeviceOK:
                    SetNewState(StateMachineStatusEnum.TestTRFIDLoadCFG);
                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileCFGToDeviceERROR:
                    TRFIDError = (int)TRFIDErrorEnum.SendCFGFile;

                    SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestTRFIDLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for a while
                        Thread.Sleep(5000);

                        // The 5 s pause after LOADCFG comes before the bus is queried for the
                        // serial.
                        SetNewState(StateMachineStatusEnum.TestTRFIDGetSN);
                    }
                    else
                    {
                        TRFIDError = (int)TRFIDErrorEnum.LoadCFG;

                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTRFIDGetSN:
                    // Prepare parameters for TBUSCMD (check SerialNumber TRFID)
                    object[] strValuesGetSNTRFID = new object[3];
                    // TBUSCMD gets the device address, the command id and an empty payload. Its
                    // results land in action.OutputParameters: success in 0, a two-character
                    // result code in 1, and the reply payload as space-separated hex in 2.
                    strValuesGetSNTRFID[0] = DEVICE_ADDRESS_TRFID;
                    strValuesGetSNTRFID[1] = IDGetSerialNumberTRFID;
                    strValuesGetSNTRFID[2] = "";

                    // execute command
                    Command_TBUSCMD(strValuesGetSNTRFID, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        // Check command result (00=OK, 05=CMDERRor)
                        if ((string)action.OutputParameters[1] == "00")
                        {
                            // initialize SerialNumber
                            strSerialNumberTRFID = "";

                            // Check payload response
                            if ((string)action.OutputParameters[2] != "")
                            {
                                try
                                {
                                    // Convert from ASCII Hex to Char and compose SerialNumber
                                    string strPayload = (string)action.OutputParameters[2];
                                    // Each hex item is one ASCII byte. Example: payload "41 42 31"
                                    // gives bytes 65, 66 and 49 and the serial "AB1". An item that
                                    // is not hex makes Convert.ToByte throw, and the catch reports
                                    // GetSerialNumber.
                                    string[] ASCIIHexArray = strPayload.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    byte[] ASCIIByteArray = new byte[ASCIIHexArray.Length];
                                    char[] CharArray = new char[ASCIIHexArray.Length];
                                    // Convert Hex string to Int Array
                                    for (int i = 0; i < ASCIIHexArray.Length; i++)
                                    {
                                        ASCIIByteArray[i] = Convert.ToByte(ASCIIHexArray[i], 16);
                                    }
                                    // Convert Int Array to Char Array (Ascii)
                                    foreach (char character in Encoding.ASCII.GetChars(ASCIIByteArray))
                                    {
                                        string strChar = Convert.ToString(character);
                                        strSerialNumberTRFID = strSerialNumberTRFID + strChar;
                                    }

                                    // next state
                                    SetNewState(StateMachineStatusEnum.TestTRFIDGetSNOK);
                                }
                                catch
                                {
                                    TRFIDError = (int)TRFIDErrorEnum.GetSerialNumber;

                                    SetNewState(StateMachineStatusEnum.TestTRFIDGetSNERROR);
                                };
                            }
                            else
                            {
                                TRFIDError = (int)TRFIDErrorEnum.GetSerialNumber;

                                SetNewState(StateMachineStatusEnum.TestTRFIDGetSNERROR);
                            }
                        }
                        else
                        {
                            TRFIDError = (int)TRFIDErrorEnum.GetSerialNumberStatusKO;

                            SetNewState(StateMachineStatusEnum.TestTRFIDGetSNERROR);
                        }
                    }
                    else
                    {
                        // When the command itself fails, TBUSCMDError "-3" maps to the timeout
                        // code and anything else to the generic failure.
                        TRFIDError = TBUSCMDError == "-3" ? (int)TRFIDErrorEnum.GetSerialNumberTimeout : (int)TRFIDErrorEnum.GetSerialNumberKO;      // 4: panel not found or internal tx error

                        SetNewState(StateMachineStatusEnum.TestTRFIDGetSNERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestTRFIDGetSNOK:
                    SetNewState(StateMachineStatusEnum.TestTRFIDValidateSNRequest);
                    break;

                case StateMachineStatusEnum.TestTRFIDGetSNERROR:
                    SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    break;

                // ValidateSN sends a device kind number, the serial read and the status value that
                // will carry the answer. The answer later arrives as an int in InputParameters[0].
                case StateMachineStatusEnum.TestTRFIDValidateSNRequest:
                    // Update User Interface to Validate SN TRFID phase
                    pluginManager.Notify(pluginID, InfoTypeEnum.ValidateSN, new object[3] { 1, strSerialNumberTRFID, (int)StateMachineStatusEnum.TestTRFIDValidateSNResponse }, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestTRFIDValidateSNWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestTRFIDValidateSNResponse:
                    int choosedValidateSNOptionTRFID = (int)action.InputParameters[0];
                    // 0 accepts the serial. 1 still goes on to build TBUSDEV.CFG, but with
                    // SerialNumberNotMatch set, and that code is sent with TRFIDFinishedOk. Any
                    // other value ends TRFID with errors.
                    if (choosedValidateSNOptionTRFID == 0)
                    {
                        // SerialNumber TRFID validated
                        TRFIDError = (int)TRFIDErrorEnum.None;
                        SetNewState(StateMachineStatusEnum.TestTRFIDCreateTBUSDEVConfig);
                    }
                    else if (choosedValidateSNOptionTRFID == 1)     // LORRATIX-TR Abort
                    {
                        // Force NOK
                        TRFIDError = (int)TRFIDErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTRFIDCreateTBUSDEVConfig);
                    }
                    else
                    {
                        // Force NOK
                        TRFIDError = (int)TRFIDErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    }
                    break;


                case StateMachineStatusEnum.TestTRFIDCreateTBUSDEVConfig:
                    // Prepare parameters to write TBUSDEV.CFG file
                    object[] strValues = new object[] { strSerialNumberTRFID, TBUSDEV_CFG_SERVER };
                    // Construct TBUSDEV.CFG file
                    CreateTBUSDEV(strValues, out outputParameters);
                    // CreateTBUSDEV gets the serial and TBUSDEV_CFG_SERVER. The next status sends
                    // the TBUSDEV_CFG field.
                    if ((bool)outputParameters[0] == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDevice);
                    }
                    else
                    {
                        TRFIDError = (int)TRFIDErrorEnum.CreateTBUSDEVConfig;
                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDevice:
                    // Set file TBUSDEV.CFG, timeout TCP 10s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 10000;
                    // The same raised receive timeout as the configuration send, restored after
                    // either outcome.
                    if (Command_SendFileToDevice(0, "TBUSDEV.CFG", TBUSDEV_CFG) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDeviceERROR);
                    }

                    // Restore timeout TCP to 3s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDeviceOK:
                    SetNewState(StateMachineStatusEnum.TestTRFIDConfig);
                    break;

                case StateMachineStatusEnum.TestTRFIDSendFileTBUSDEVToDeviceERROR:
                    TRFIDError = (int)TRFIDErrorEnum.SendTBUSDEVConfig;
                    SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestTRFIDConfig:
                    // ConfigTRFID works on the same TBUSDEV_CFG buffer that was just sent.
                    if (ConfigTRFID(TBUSDEV_CFG))
                    {
                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedSuccessfully);
                    }
                    else
                    {
                        // Force NOK
                        TRFIDError = (int)TRFIDErrorEnum.ConfigTRFID;
                        SetNewState(StateMachineStatusEnum.TestTRFIDFinishedWithErrors);
                    }
                    break;

                // Success still carries TRFIDError, which is SerialNumberNotMatch when the user
                // chose option 1. The presence flags decide whether TTK or TMDTS follows.
                case StateMachineStatusEnum.TestTRFIDFinishedSuccessfully:
                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.TRFIDFinishedOk, new object[3] { strSerialNumberTRFID, "", TRFIDError }, out outputParameters);

                    // check for go to TTK
                    if (TTKIsPresent)     // LORRATIX-TTK
                    {
                        SetNewState(StateMachineStatusEnum.TestTTK);
                    }
                    else if (TMDTSIsPresent)     // LORRATIX-TS
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTS);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestKitFinishedSuccessfully);
                    }
                    break;

                case StateMachineStatusEnum.TestTRFIDFinishedWithErrors:
                    pluginManager.Notify(pluginID, InfoTypeEnum.TRFIDFinishedError, new object[2] { TRFIDError, strSerialNumberTRFID }, out outputParameters);

                    // The kit-level code only records that TRFID failed; the detail went in the
                    // notification above.
                    KITError = (int)KITErrorEnum.TRFID;

                    SetNewState(StateMachineStatusEnum.TestKitFinishedWithErrors);
                    break;


                case StateMachineStatusEnum.TestTTK:
                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.StartTTK, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestTTKCreateFileCFG);
                    break;

                case StateMachineStatusEnum.TestTTKCreateFileCFG:
                    // create file CFG
                    CFGUtils cfgTTK = new CFGUtils();
                    if (cfgTTK.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTTKSendFileCFGToDevice);
                    }
                    else
                    {
                        TTKError = (int)TTKErrorEnum.CreateCFG;

                        SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTTKSendFileCFGToDevice:
                    // Set file CFG, timeout TCP 10s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 10000;
                    if (Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTTKSendFileCFGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTTKSendFileCFGToDeviceERROR);
                    }

                    // Restore timeout TCP to 3s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
                    break;

                case StateMachineStatusEnum.TestTTKSendFileCFGToDeviceOK:
                    SetNewState(StateMachineStatusEnum.TestTTKLoadCFG);
                    break;

                case StateMachineStatusEnum.TestTTKSendFileCFGToDeviceERROR:
                    TTKError = (int)TTKErrorEnum.SendCFGFile;
                    SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestTTKLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for a while
                        Thread.Sleep(5000);

                        SetNewState(StateMachineStatusEnum.TestTTKGetSN);
                    }
                    else
                    {
                        TTKError = (int)TTKErrorEnum.LoadCFG;
                        SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    }
                    break;

                // The same serial read as TRFID, at the TTK address and with the TTK command id.
                case StateMachineStatusEnum.TestTTKGetSN:
                    // Prepare parameters for TBUSCMD (check SerialNumber ttk)
                    object[] strValuesGetSNTTK = new object[3];
                    strValuesGetSNTTK[0] = DEVICE_ADDRESS_TTK;
                    strValuesGetSNTTK[1] = IDGetSerialNumberTTK;
                    strValuesGetSNTTK[2] = "";

                    // execute command
                    Command_TBUSCMD(strValuesGetSNTTK, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        // Check command result (00=OK, 05=CMDERRor)
                        if ((string)action.OutputParameters[1] == "00")
                        {
                            // initialize SerialNumber
                            strSerialNumberTTK = "";

                            // Check payload response
                            if ((string)action.OutputParameters[2] != "")
                            {
                                try
                                {
                                    // Convert from ASCII Hex to Char and compose SerialNumber
                                    string strPayload = (string)action.OutputParameters[2];
                                    string[] ASCIIHexArray = strPayload.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    byte[] ASCIIByteArray = new byte[ASCIIHexArray.Length];
                                    char[] CharArray = new char[ASCIIHexArray.Length];
                                    // Convert Hex string to Int Array
                                    for (int i = 0; i < ASCIIHexArray.Length; i++)
                                    {
                                        ASCIIByteArray[i] = Convert.ToByte(ASCIIHexArray[i], 16);
                                    }
                                    // Convert Int Array to Char Array (Ascii)
                                    foreach (char character in Encoding.ASCII.GetChars(ASCIIByteArray))
                                    {
                                        string strChar = Convert.ToString(character);
                                        strSerialNumberTTK = strSerialNumberTTK + strChar;
                                    }

                                    // next state
                                    SetNewState(StateMachineStatusEnum.TestTTKGetSNOK);
                                }
                                catch
                                {
                                    TTKError = (int)TTKErrorEnum.GetSerialNumber;
                                    SetNewState(StateMachineStatusEnum.TestTTKGetSNERROR);
                                };
                            }
                            else
                            {
                                TTKError = (int)TTKErrorEnum.GetSerialNumber;
                                SetNewState(StateMachineStatusEnum.TestTTKGetSNERROR);
                            }
                        }
                        else
                        {
                            TTKError = (int)TTKErrorEnum.GetSerialNumberStatusKO;
                            SetNewState(StateMachineStatusEnum.TestTTKGetSNERROR);
                        }
                    }
                    else
                    {
                        TTKError = TBUSCMDError == "-3" ? (int)TTKErrorEnum.GetSerialNumberTimeout : (int)TTKErrorEnum.GetSerialNumberKO;      // 4: panel not found or internal tx error
                        SetNewState(StateMachineStatusEnum.TestTTKGetSNERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestTTKGetSNOK:
                    SetNewState(StateMachineStatusEnum.TestTTKValidateSNRequest);
                    break;

                case StateMachineStatusEnum.TestTTKGetSNERROR:
                    SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestTTKValidateSNRequest:
                    // Update User Interface to Validate SN ttk phase
                    pluginManager.Notify(pluginID, InfoTypeEnum.ValidateSN, new object[3] { 4, strSerialNumberTTK, (int)StateMachineStatusEnum.TestTTKValidateSNResponse }, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestTTKValidateSNWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestTTKValidateSNResponse:
                    int choosedValidateSNOptionTTK = (int)action.InputParameters[0];
                    // Unlike TRFID, option 1 ends TTK as successful but with SerialNumberNotMatch,
                    // while 2 and any other value fail it.
                    if (choosedValidateSNOptionTTK == 0)
                    {
                        // SerialNumber ttk validated
                        TTKError = (int)TTKErrorEnum.None;
                        SetNewState(StateMachineStatusEnum.TestTTKFinishedSuccessfully);
                    }
                    else if (choosedValidateSNOptionTTK == 1)     // ttk Abort
                    {
                        // Force NOK
                        TTKError = (int)TTKErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTTKFinishedSuccessfully);
                    }
                    else if (choosedValidateSNOptionTTK == 2)     // Timeout
                    {
                        // Force NOK
                        TTKError = (int)TTKErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    }
                    else
                    {
                        // Force NOK
                        TTKError = (int)TTKErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTTKFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTTKFinishedSuccessfully:
                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.TTKFinishedOk, new object[3] { strSerialNumberTTK, "", TTKError }, out outputParameters);

                    // check for go to TMDTS
                    if (TMDTSIsPresent)
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTS);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestKitFinishedSuccessfully);
                    }
                    break;

                case StateMachineStatusEnum.TestTTKFinishedWithErrors:
                    pluginManager.Notify(pluginID, InfoTypeEnum.TTKFinishedError, new object[2] { TTKError, strSerialNumberTTK }, out outputParameters);

                    KITError = (int)KITErrorEnum.Tastierino;
                    SetNewState(StateMachineStatusEnum.TestKitFinishedWithErrors);
                    break;


                case StateMachineStatusEnum.TestTMDTS:
                    // TMDTSError starts at None. A failure on any unit later leaves it set, and
                    // TestTMDTSCheckInstallation then fails the whole sub-test.
                    TMDTSError = (int)TMDTSErrorEnum.None;

                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.StartTMDTS, null, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestTMDTSCreateFileCFG);
                    break;

                case StateMachineStatusEnum.TestTMDTSCreateFileCFG:
                    // create file CFG
                    CFGUtils cfgTMDTS = new CFGUtils();
                    if (cfgTMDTS.CreateFile(out TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSSendFileCFGToDevice);
                    }
                    else
                    {
                        TMDTSError = (int)TMDTSErrorEnum.CreateCFG;

                        SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSSendFileCFGToDevice:
                    // Set file CFG, timeout TCP 10s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 10000;
                    if (Command_SendFileToDevice(0, "TMDE.CFG", TMDECFGData) == true)
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSSendFileCFGToDeviceOK);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSSendFileCFGToDeviceERROR);
                    }
                    // Restore timeout TCP to 3s
                    LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;
                    break;

                case StateMachineStatusEnum.TestTMDTSSendFileCFGToDeviceOK:
                    SetNewState(StateMachineStatusEnum.TestTMDTSLoadCFG);
                    break;

                case StateMachineStatusEnum.TestTMDTSSendFileCFGToDeviceERROR:
                    TMDTSError = (int)TMDTSErrorEnum.SendCFGFile;

                    SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestTMDTSLoadCFG:
                    // execute command
                    Command_LOADCFG(action.InputParameters, out outputParameters);

                    // new status
                    if ((bool)outputParameters[0] == true)
                    {
                        // wait for a while
                        Thread.Sleep(5000);

                        // init LORRATIX-TS installation
                        TMDTSGetSNCount = 0;
                        // TMDTSGetSNCount indexes both InputParametersTestTMDTSKit and
                        // OutputParametersTestTMDTSKit. It is reset here, after LOADCFG and before
                        // the per-unit loop.
                        TMDTSError = (int)TMDTSErrorEnum.None;

                        SetNewState(StateMachineStatusEnum.TestTMDTSGetSN);
                    }
                    else
                    {
                        TMDTSError = (int)TMDTSErrorEnum.LoadCFG;

                        SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSGetSN:
                    // Prepare parameters for TBUSCMD (check SerialNumber TMDTS)
                    object[] strValuesGetSNTMDTS = new object[3];
                    // Each LORRATIX-TS is reached at a consecutive bus address, starting address plus
                    // loop index, written in hex without padding. Example: if the start is 0x20,
                    // the second unit (count 1) is addressed as "21".
                    strValuesGetSNTMDTS[0] = Convert.ToString(START_DEVICE_ADDRESS_TMDTS + TMDTSGetSNCount, 16);
                    strValuesGetSNTMDTS[1] = IDGetSerialNumberTMDTS;
                    strValuesGetSNTMDTS[2] = "";

                    // execute command
                    Command_TBUSCMD(strValuesGetSNTMDTS, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        // Check command result (00=OK, 05=CMDERRor)
                        if ((string)action.OutputParameters[1] == "00")
                        {
                            // initialize SerialNumber
                            strSerialNumberTMDTS = "";

                            // Check payload response
                            if ((string)action.OutputParameters[2] != "")
                            {
                                try
                                {
                                    // Convert from ASCII Hex to Char and compose SerialNumber
                                    string strPayload = (string)action.OutputParameters[2];
                                    string[] ASCIIHexArray = strPayload.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    byte[] ASCIIByteArray = new byte[ASCIIHexArray.Length];
                                    char[] CharArray = new char[ASCIIHexArray.Length];
                                    // Convert Hex string to Int Array
                                    for (int i = 0; i < ASCIIHexArray.Length; i++)
                                    {
                                        ASCIIByteArray[i] = Convert.ToByte(ASCIIHexArray[i], 16);
                                    }
                                    // Convert Int Array to Char Array (Ascii)
                                    foreach (char character in Encoding.ASCII.GetChars(ASCIIByteArray))
                                    {
                                        string strChar = Convert.ToString(character);
                                        strSerialNumberTMDTS = strSerialNumberTMDTS + strChar;
                                    }

                                    // next state
                                    SetNewState(StateMachineStatusEnum.TestTMDTSGetSNOK);
                                }
                                catch
                                {
                                    TMDTSError = (int)TMDTSErrorEnum.GetSerialNumber;
                                    SetNewState(StateMachineStatusEnum.TestTMDTSGetSNERROR);
                                };
                            }
                            else
                            {
                                TMDTSError = (int)TMDTSErrorEnum.GetSerialNumber;
                                SetNewState(StateMachineStatusEnum.TestTMDTSGetSNERROR);
                            }
                        }
                        else
                        {
                            TMDTSError = (int)TMDTSErrorEnum.GetSerialNumberStatusKO;
                            SetNewState(StateMachineStatusEnum.TestTMDTSGetSNERROR);
                        }
                    }
                    else
                    {
                        // The same timeout mapping as the other bus reads.
                        TMDTSError = TBUSCMDError == "-3" ? (int)TMDTSErrorEnum.GetSerialNumberTimeout : (int)TMDTSErrorEnum.GetSerialNumberKO;
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetSNERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSGetSNOK:
                    // create ouput params
                    object[] input5 = new object[] { "", "", "", 0, -1 };
                    object[] outputParametersNext5 = input5;

                    // The prepared entry for this LORRATIX-TS is changed in place: slot 0 gets the SN
                    // and slot 3 gets the unit number counted from 1. The new array assigned to
                    // the local variable above is replaced at once and never used.
                    // OutputParametersTestTMDTSKit must already hold an object[] of at least 5
                    // items for every index.
                    outputParametersNext5 = (object[])(OutputParametersTestTMDTSKit[TMDTSGetSNCount]);
                    outputParametersNext5[0] = strSerialNumberTMDTS;
                    // Slot 3 holds the unit number counted from 1. Slot 2 keeps its prepared value
                    // until the temperature read fills it.
                    outputParametersNext5[3] = TMDTSGetSNCount + 1;
                    OutputParametersTestTMDTSKit[TMDTSGetSNCount] = outputParametersNext5;

                    SetNewState(StateMachineStatusEnum.TestTMDTSValidateSNRequest);
                    break;

                case StateMachineStatusEnum.TestTMDTSGetSNERROR:
                    // create ouput params
                    object[] input7 = new object[] { "", "", "", 0, -1 };
                    object[] outputParametersNext7 = input7;

                    outputParametersNext7 = (object[])(OutputParametersTestTMDTSKit[TMDTSGetSNCount]);
                    // A unit whose serial could not be read gets "N/D" and keeps its number, but
                    // skips validation and the temperature read, and the loop moves on. TMDTSError
                    // stays set, so CheckInstallation fails the sub-test.
                    outputParametersNext7[0] = "N/D";
                    outputParametersNext7[3] = TMDTSGetSNCount + 1;
                    OutputParametersTestTMDTSKit[TMDTSGetSNCount] = outputParametersNext7;

                    SetNewState(StateMachineStatusEnum.TestTMDTSGetSNCount);
                    break;

                // The same request as the TRFID and TTK validations, with 3 as the first item.
                case StateMachineStatusEnum.TestTMDTSValidateSNRequest:
                    // Notify UI
                    pluginManager.Notify(pluginID, InfoTypeEnum.ValidateSN, new object[3] { 3, strSerialNumberTMDTS , (int)StateMachineStatusEnum.TestTMDTSValidateSNResponse }, out action.OutputParameters);

                    SetNewState(StateMachineStatusEnum.TestTMDTSValidateSNWaitForResponse);
                    break;

                case StateMachineStatusEnum.TestTMDTSValidateSNResponse:
                    // create ouput params
                    object[] input8 = new object[] { "", "", "", 0, -1 };
                    object[] outputParametersNext8 = input8;

                    outputParametersNext8 = (object[])(OutputParametersTestTMDTSKit[TMDTSGetSNCount]);
                    // Slot 4 records the user's choice, 0, 1 or 2, and every choice goes on to the
                    // temperature read. Later only 0 counts as assigned in the result lists, and 2
                    // fails CheckInstallation with SerialNumberNotMatch.
                    if ((int)action.InputParameters[0] == 0)    // LORRATIX-TS S/N validated
                    {
                        // OK
                        outputParametersNext8[4] = 0;

                        // get next measurement
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperature);
                    }
                    else if ((int)action.InputParameters[0] == 1)     // default value in the barcode label
                    {
                        // OK
                        outputParametersNext8[4] = 1;

                        // get next measurement
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperature);
                    }
                    else
                    {
                        // S/N LORRATIX-TS abort
                        outputParametersNext8[4] = 2;

                        // next TMDTS
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperature);
                    }
                    // The element was changed in place, so writing it back stores the same array.
                    OutputParametersTestTMDTSKit[TMDTSGetSNCount] = outputParametersNext8;
                    break;

                case StateMachineStatusEnum.TestTMDTSGetTemperature:
                    // Prepare parameters for TBUSCMD (check SerialNumber TMDTS)
                    object[] strValuesGetTemperatureTMDTS = new object[3];
                    // The unit is addressed exactly as in TestTMDTSGetSN.
                    strValuesGetTemperatureTMDTS[0] = Convert.ToString(START_DEVICE_ADDRESS_TMDTS + TMDTSGetSNCount, 16);
                    strValuesGetTemperatureTMDTS[1] = IDGetTemperatureTMDTS;
                    strValuesGetTemperatureTMDTS[2] = "";

                    // execute command
                    Command_TBUSCMD(strValuesGetTemperatureTMDTS, ref action.OutputParameters);

                    // new status
                    if ((bool)action.OutputParameters[0] == true)
                    {
                        // Check command result (00=OK, 05=CMDERRor)
                        if ((string)action.OutputParameters[1] == "00")
                        {
                            // initialize CISTemperature
                            strTemperatureTMDTS = "";

                            // Check payload response
                            if ((string)action.OutputParameters[2] != "")
                            {
                                try
                                {
                                    // Convert from ASCII Hex to Char and compose CIS Temperature
                                    string strPayload = (string)action.OutputParameters[2];
                                    string[] ASCIIHexArray = strPayload.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    // The temperature is the third and second payload items read
                                    // as one hex number, third first. Example: payload "00 E8 03"
                                    // gives "03E8" = 1000, and 1000 * 0.1 - 40 = 60.0. The first
                                    // item is skipped; fewer than three items makes the indexing
                                    // throw, which reports GetTemperature.
                                    string strTemp = ASCIIHexArray[2] + ASCIIHexArray[1];
                                    int iTemp = Convert.ToInt32(strTemp, 16);
                                    Double doubleTemp = Convert.ToDouble(iTemp) * 0.1 - 40.0;
                                    // Formatted in the current culture, so the separator may be a
                                    // comma. The later -40 checks accept both "-40.0" and "-40,0".
                                    strTemperatureTMDTS = doubleTemp.ToString("00.0");

                                    // next state
                                    SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperatureOK);
                                }
                                catch
                                {
                                    TMDTSError = (int)TMDTSErrorEnum.GetTemperature;
                                    SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperatureERROR);
                                };
                            }
                            else
                            {
                                TMDTSError = (int)TMDTSErrorEnum.GetTemperature;
                                SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperatureERROR);
                            }
                        }
                        else
                        {
                            TMDTSError = (int)TMDTSErrorEnum.GetTemperatureStatusKO;
                            SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperatureERROR);
                        }
                    }
                    else
                    {
                        TMDTSError = TBUSCMDError == "-3" ? (int)TMDTSErrorEnum.GetTemperatureTimeout : (int)TMDTSErrorEnum.GetTemperatureKO;
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetTemperatureERROR);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSGetTemperatureOK:
                    // create ouput params
                    object[] input9 = new object[] { "", "", "", 0, -1 };
                    object[] outputParametersNext9 = input9;

                    outputParametersNext9 = (object[])(OutputParametersTestTMDTSKit[TMDTSGetSNCount]);
                    // Only the temperature slot changes; the unit's serial, number and choice stay
                    // as set before.
                    outputParametersNext9[2] = strTemperatureTMDTS;
                    OutputParametersTestTMDTSKit[TMDTSGetSNCount] = outputParametersNext9;

                    SetNewState(StateMachineStatusEnum.TestTMDTSGetSNCount);
                    break;

                case StateMachineStatusEnum.TestTMDTSGetTemperatureERROR:
                    // A failed temperature read leaves slot 2 as it was, so the -40 checks do not
                    // see it. TMDTSError is set instead, which fails CheckInstallation.
                    SetNewState(StateMachineStatusEnum.TestTMDTSGetSNCount);
                    break;

                case StateMachineStatusEnum.TestTMDTSGetSNCount:
                    // Example with two units: the count goes from 0 to 1 and loops back to GetSN,
                    // then goes to 2 and moves on to CheckInstallation.
                    TMDTSGetSNCount++;
                    if (TMDTSGetSNCount < InputParametersTestTMDTSKit.Length)
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSGetSN);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSCheckInstallation);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSCheckInstallation:
                    // check if error
                    bool bExitLoop = false;
                    // An error left by any unit ends the sub-test with errors, because TMDTSError
                    // is reset only at the start and after LOADCFG.
                    if (TMDTSError != (int)TMDTSErrorEnum.None)
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                        bExitLoop = true;
                    }

                    if (!bExitLoop)
                    {
                        // single or multiple LORRATIX-TS installation?
                        if (InputParametersTestTMDTSKit.Length <= 1)    // single LORRATIX-TS
                        {
                            // check if installation failed
                            object[] input14 = new object[] { "", "", "", 0, -1 };
                            object[] outputParametersNext14 = input14;

                            // Get first field of output parameters list
                            outputParametersNext14 = (object[])OutputParametersTestTMDTSKit[0];
                            // With a single LORRATIX-TS, a temperature of exactly -40.0 (raw value 0)
                            // counts as a failed unit.
                            if ((string)outputParametersNext14[2] == "-40.0" || (string)outputParametersNext14[2] == "-40,0")      // Error Temperature
                            {
                                // Error LORRATIX-TS
                                TMDTSError = (int)TMDTSErrorEnum.WrongInstallation;
                                SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                                bExitLoop = true;
                            }
                            else
                            {
                                // LORRATIX-TS S/N acquired OK
                                SetNewState(StateMachineStatusEnum.TestTMDTSFinishedSuccessfully);
                            }
                        }
                        else    // multiple LORRATIX-TS
                        {
                            // check if installation failed
                            bool bTemperatureErrorTMDTS = false;
                            int iNumTMDTS = 1;
                            foreach (object[] outputTMDTS in OutputParametersTestTMDTSKit)
                            {
                                // A -40 reading fails the installation only when the unit number
                                // in slot 3 is below the unit count, so the last unit is exempt.
                                // Example: with three units, unit 3 at "-40.0" passes this check
                                // and unit 2 at "-40.0" fails it.
                                if ((string)outputTMDTS[2] == "-40.0" || (string)outputTMDTS[2] == "-40,0")       // Error temperatura
                                {
                                    // Check if TMDTS is assigned
                                    if ((int)outputTMDTS[3] < InputParametersTestTMDTSKit.Length)
                                    {
                                        // Error LORRATIX-TS
                                        bTemperatureErrorTMDTS = true;
                                        break;
                                    }
                                }
                                iNumTMDTS++;
                            }

                            if (bTemperatureErrorTMDTS)
                            {
                                TMDTSError = (int)TMDTSErrorEnum.WrongInstallation;
                                SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                                bExitLoop = true;
                            }
                            else
                            {
                                // LORRATIX-TS S/N acquired OK for every LORRATIX-TS
                                SetNewState(StateMachineStatusEnum.TestTMDTSFinishedSuccessfully);
                            }
                        } 
                    }
                    if (bExitLoop)
                    {
                        // Leaves the case once an error status has been chosen, skipping the lock
                        // check.
                        break;
                    }
                    
                    // Locking LORRATIX-TS
                    bool bTMDTSAlreadyAssigned = false;
                    // Any unit whose choice was 2 fails the sub-test with SerialNumberNotMatch.
                    foreach (object[] TMDTSLock in OutputParametersTestTMDTSKit)
                    {
                        if ((int)TMDTSLock[4] == 2) // Already assigned
                        {
                            bTMDTSAlreadyAssigned = true;
                            break;
                        }
                    }

                    if (bTMDTSAlreadyAssigned)
                    {
                        TMDTSError = (int)TMDTSErrorEnum.SerialNumberNotMatch;
                        SetNewState(StateMachineStatusEnum.TestTMDTSFinishedWithErrors);
                    }
                    else
                    {
                        SetNewState(StateMachineStatusEnum.TestTMDTSFinishedSuccessfully);
                    }
                    break;

                case StateMachineStatusEnum.TestTMDTSFinishedSuccessfully:
                    // Check temperature for the last LORRATIX-TS
                    object[] input10 = new object[] { "", "", "", 0, -1 };
                    object[] outputParametersNext10 = input10;

                    // Only the last unit's reading changes the count: -40 there leaves that unit
                    // out. Example: three units with the last at "-40.0" give numberTMDTSInstalled
                    // 2.
                    outputParametersNext10 = (object[])OutputParametersTestTMDTSKit[InputParametersTestTMDTSKit.Length - 1];
                    if ((string)outputParametersNext10[2] == "-40.0" || (string)outputParametersNext10[2] == "-40,0") // Error Temperature
                    {
                        numberTMDTSInstalled = InputParametersTestTMDTSKit.Length - 1;
                    }
                    else
                    {
                        numberTMDTSInstalled = InputParametersTestTMDTSKit.Length;
                    }

                    // Create array for every LORRATIX-TS
                    object[] outputParametersAll = new object[InputParametersTestTMDTSKit.Length];
                    for (int i = 0; (i < InputParametersTestTMDTSKit.Length); i++)
                    {
                        // The result list has one entry per input unit, each starting with an
                        // empty serial and false.
                        object[] input25 = new object[] { "", "", "", 0, false };
                        outputParametersAll[i] = input25;
                    }

                    // Create list with assigned LORRATIX-TS
                    foreach (object[] outputTMDTSAll in OutputParametersTestTMDTSKit)
                    {
                        // First pass: each unit the user accepted (choice 0) goes to the position
                        // of the input entry whose slot 0 equals its serial. Example: inputs S1,
                        // S2 and an accepted read of S2 put it at index 1 with true. An accepted
                        // unit that matches no input is left out.
                        if ((int)outputTMDTSAll[4] == 0) // Already assigned and ok
                        {
                            // Retrieve input parameters
                            int iInputParametersAssigned = 0;
                            foreach (object[] outputTMDTSInput in InputParametersTestTMDTSKit)
                            {
                                if ((string)outputTMDTSInput[0] == (string)outputTMDTSAll[0])
                                {
                                    // Fill new output parameters
                                    object[] input27 = new object[] { "", "", "", 0, false };
                                    object[] outputParametersNext27 = input27;

                                    outputParametersNext27[0] = (string)outputTMDTSAll[0];         // SN
                                    outputParametersNext27[1] = (string)outputTMDTSAll[1];         // description
                                    outputParametersNext27[2] = (string)outputTMDTSAll[2];         // temperature
                                    outputParametersNext27[3] = (int)outputTMDTSAll[3];            // number N.
                                    outputParametersNext27[4] = true;                              // assigned

                                    outputParametersAll[iInputParametersAssigned] = outputParametersNext27;

                                    break;
                                }
                                else
                                {
                                    iInputParametersAssigned++;
                                }
                            }
                        }
                    }

                    // Create list with unassigned LORRATIX-TS             
                    foreach (object[] outputTMDTSNotAssigned in OutputParametersTestTMDTSKit)
                    {
                        // Second pass: every other unit takes the first entry whose serial is
                        // still empty, with false in slot 4. Once every entry is filled, further
                        // units are left out.
                        if ((int)outputTMDTSNotAssigned[4] != 0) // Not assigned
                        {
                            // Retrieve input parameters
                            int iInputParametersNotAssigned = 0;
                            foreach (object[] outputTMDTSInput in outputParametersAll)
                            {
                                if ((string)outputTMDTSInput[0] == "")
                                {
                                    // Fill new output parameters
                                    object[] input27 = new object[] { "", "", "", 0, false };
                                    object[] outputParametersNext27 = input27;

                                    outputParametersNext27[0] = (string)outputTMDTSNotAssigned[0];         // SN
                                    outputParametersNext27[1] = (string)outputTMDTSNotAssigned[1];         // description
                                    outputParametersNext27[2] = (string)outputTMDTSNotAssigned[2];         // temperature
                                    outputParametersNext27[3] = (int)outputTMDTSNotAssigned[3];            // number N.
                                    outputParametersNext27[4] = false;                              // not assigned

                                    outputParametersAll[iInputParametersNotAssigned] = outputParametersNext27;

                                    break;
                                }
                                else
                                {
                                    iInputParametersNotAssigned++;
                                }
                            }
                        }
                    }

                    // TMDTSError is None on the only path here, since CheckInstallation goes to
                    // the error status otherwise.
                    object[] inputParametersOK3 = new object[] { outputParametersAll, TMDTSError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.TMDTSFinishedOk, inputParametersOK3, out outputParameters);

                    SetNewState(StateMachineStatusEnum.TestKitFinishedSuccessfully);
                    break;

                // Builds the same merged list as the success case so the UI still sees every unit,
                // but records zero units installed.
                case StateMachineStatusEnum.TestTMDTSFinishedWithErrors:
                    // no LORRATIX-TS installed
                    numberTMDTSInstalled = 0;

                    // Create array for every LORRATIX-TS
                    object[] outputParametersAllError = new object[InputParametersTestTMDTSKit.Length];
                    for (int i = 0; (i < InputParametersTestTMDTSKit.Length); i++)
                    {
                        object[] input25 = new object[] { "", "", "", 0, false };
                        outputParametersAllError[i] = input25;
                    }

                    // Create list with assigned LORRATIX-TS
                    foreach (object[] outputTMDTSAll in OutputParametersTestTMDTSKit)
                    {
                        if ((int)outputTMDTSAll[4] == 0) // Already assigned and ok
                        {
                            // Retrieve input parameters
                            int iInputParametersAssigned = 0;
                            foreach (object[] outputTMDTSInput in InputParametersTestTMDTSKit)
                            {
                                if ((string)outputTMDTSInput[0] == (string)outputTMDTSAll[0])
                                {
                                    // Fill new output parameters
                                    object[] input27 = new object[] { "", "", "", 0, false };
                                    object[] outputParametersNext27 = input27;

                                    outputParametersNext27[0] = (string)outputTMDTSAll[0];         // SN
                                    outputParametersNext27[1] = (string)outputTMDTSAll[1];         // description
                                    outputParametersNext27[2] = (string)outputTMDTSAll[2];         // temperature
                                    outputParametersNext27[3] = (int)outputTMDTSAll[3];            // number N.
                                    outputParametersNext27[4] = true;                              // assigned

                                    outputParametersAllError[iInputParametersAssigned] = outputParametersNext27;

                                    break;
                                }
                                else
                                {
                                    iInputParametersAssigned++;
                                }
                            }
                        }
                    }

                    // Create list with unassigned LORRATIX-TS             
                    foreach (object[] outputTMDTSNotAssigned in OutputParametersTestTMDTSKit)
                    {
                        if ((int)outputTMDTSNotAssigned[4] != 0) // Not assigned
                        {
                            // Retrieve input parameters
                            int iInputParametersNotAssigned = 0;
                            foreach (object[] outputTMDTSInput in outputParametersAllError)
                            {
                                if ((string)outputTMDTSInput[0] == "")
                                {
                                    // Fill new output parameters
                                    object[] input27 = new object[] { "", "", "", 0, false };
                                    object[] outputParametersNext27 = input27;

                                    outputParametersNext27[0] = (string)outputTMDTSNotAssigned[0];         // SN
                                    outputParametersNext27[1] = (string)outputTMDTSNotAssigned[1];         // description
                                    outputParametersNext27[2] = (string)outputTMDTSNotAssigned[2];         // temperature
                                    outputParametersNext27[3] = (int)outputTMDTSNotAssigned[3];            // number N.
                                    outputParametersNext27[4] = false;                              // not assigned

                                    outputParametersAllError[iInputParametersNotAssigned] = outputParametersNext27;

                                    break;
                                }
                                else
                                {
                                    iInputParametersNotAssigned++;
                                }
                            }
                        }
                    }

                    object[] inputParametersNOK = new object[] { outputParametersAllError, TMDTSError };
                    pluginManager.Notify(pluginID, InfoTypeEnum.TMDTSFinishedError, inputParametersNOK, out outputParameters);

                    KITError = (int)KITErrorEnum.SondaTemperatura;
                    SetNewState(StateMachineStatusEnum.TestKitFinishedWithErrors);
                    break;

                case StateMachineStatusEnum.TestKitFinishedSuccessfully:
                    // The success payload is the TBUSDEV_CFG buffer, which is built in this run
                    // only when the TRFID sub-test ran.
                    pluginManager.Notify(pluginID, InfoTypeEnum.FinishedOk, new object[]{TBUSDEV_CFG}, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                case StateMachineStatusEnum.TestKitFinishedWithErrors:
                    // KITError names the sub-test that failed, or is KitNotSupported.
                    pluginManager.Notify(pluginID, InfoTypeEnum.FinishedError, new object[]{KITError}, out outputParameters);

                    // new status
                    SetNewState(StateMachineStatusEnum.Idle);
                    break;

                // ****************  End kit installation phase  ****************

				// ****************  Start reboot phase  ****************
				case StateMachineStatusEnum.RebootDevice:
					// Notify GUI
					pluginManager.Notify(pluginID, InfoTypeEnum.RebootDevice, null, out outputParameters);

					// REBOOT command
					Command_REBOOT(action.InputParameters, out outputParameters);
					// A failed REBOOT command is always reported as a timeout.
					if ((bool)outputParameters[0] == true)
					{
						// notify OK to GUI
						SetNewState(StateMachineStatusEnum.RebootDeviceOK);
					}
					else
					{
						// notify error to GUI
						RebootError = (int)RebootErrorEnum.Timeout;
						SetNewState(StateMachineStatusEnum.RebootDeviceERROR);
					}
					break;

				case StateMachineStatusEnum.RebootDeviceOK:
					// notify OK to GUI
					pluginManager.Notify(pluginID, InfoTypeEnum.RebootDeviceOK, null, out outputParameters);

					// new status
					SetNewState(StateMachineStatusEnum.Idle);
					break;

				case StateMachineStatusEnum.RebootDeviceERROR:
					// notify error to GUI
					object[] input28 = new object[] { RebootError };
					pluginManager.Notify(pluginID, InfoTypeEnum.RebootDeviceERROR, input28, out outputParameters);

					// new status
					SetNewState(StateMachineStatusEnum.Idle);
					break;
				// ****************  End reboot phase  ****************

				// ****************  Start Idle phase  ****************
                case StateMachineStatusEnum.Idle:
                    // Idle and the waiting statuses below do no work and set no new status, so the
                    // machine stays where it is until some action supplies a status.
                    break;

                case StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserConfirmWaitForResponse:
                    break;

                // Unlike the antenna prompts, the 3D fix prompt wait does not check bStopTest.
                case StateMachineStatusEnum.TestUnitGPS3DFixRequestUserInputWaitForResponse:
                    break;

                case StateMachineStatusEnum.TestTRFIDValidateSNWaitForResponse:
                    break;

                case StateMachineStatusEnum.TestTTKValidateSNWaitForResponse:
                    break;

                case StateMachineStatusEnum.TestTMDTSValidateSNWaitForResponse:
                    break;

                // This is where a successful disconnect command parks.
                case StateMachineStatusEnum.DisconnectFromDeviceWaitForResponse:
                    break;
				// ****************  End Idle phase  ****************

				default:
                    // tracing unexpected status value
                    pluginManager.Log(Common.GetCurrentMethodName(), "ERROR unknown status value: " + status.ToString(), (int)LogTypeEnum.Debug);
                    break;
            }
        }
    }
}
