/*
 * Turns host actions into state-machine state changes and carries out the device commands those
 * states run. ExecuteAction maps each action ID to a new state through SetNewState, or signals
 * events directly for a stop request. Command_ConnectToDevice opens the serial link, trying two
 * baud rates and several retries, and reports its result through an output array. CreateFileTMDE
 * rebuilds a numbered "id=value" parameter map from the input bytes and the diagnosis and
 * accessory fields. InsertDIAGInfo matches one diagnosis system's MAP sections against its input
 * states and parameters, writing that system's CFG bytes.
 */
using System;
using System.Resources;// Required for the manipulation of resources in satellite assemblies
using System.Text;// Required for the data encoding (Reference: http://msdn.microsoft.com/en-us/library/system.text.aspx)
using System.Threading;
using System.Xml;
using System.Collections.Generic;// Required for using Dictionary<TKey, TValue>, KeyValuePair<TKey, TValue> and List<TValue> (Reference: http://msdn.microsoft.com/en-us/library/system.collections.generic.aspx)
using System.Xml.XPath; // Required for manipulation of XPath
using System.Xml.Schema;
using System.Windows.Forms;
using System.Reflection.Emit;

using SyraVio;

// GarreLor External libraries
using GarreLor.Interfaces;
using GarreLor.Download;
using GarreLor.DiagManager;

namespace GarreLor.Plugins
{
	partial class StateMachine : IDisposable
	{
		#region Execute Action from GarreLor
		/// <summary>
		/// Runs on the action's ActionID. Most cases only set the matching state, so the work
		/// itself happens later in the state machine and not in this call.
		/// </summary>
		void ExecuteAction(Action action)
		{
			pluginManager.Log(Common.GetCurrentMethodName(), "start executing action: " + ((ActionIDEnum)action.ActionID).ToString(), (int)FilterLogEnum.DETAIL);
			switch ((ActionIDEnum)action.ActionID)
			{
				case ActionIDEnum.ConnectToDevice            :  { SetNewState(StateMachineStatusEnum.ConnectToDevice); } break;
				
				
                case ActionIDEnum.DisconnectFromDevice       :	{ SetNewState(StateMachineStatusEnum.DisconnectFromDevice); break; }
                case ActionIDEnum.GetDeviceInfo              :  { SetNewState(StateMachineStatusEnum.GetDeviceInfo); break; }
				case ActionIDEnum.GetAccelerometerInfo       :  { SetNewState(StateMachineStatusEnum.GetAccelerometerInfo); break; }
				
                
                case ActionIDEnum.LoadConfiguration          :	{ SetNewState(StateMachineStatusEnum.LoadConfiguration); break; }
                case ActionIDEnum.SendFilesToDevice          :	{ SetNewState(StateMachineStatusEnum.SendFilesToDevice); break; }
                case ActionIDEnum.ReceiveFilesFromDevice     :	{ SetNewState(StateMachineStatusEnum.ReceiveFilesFromDevice); break; }
				case ActionIDEnum.StartDeviceTest            :	{ SetNewState(StateMachineStatusEnum.TestDevice); break; }
				// Stopping a test changes no state: it sets both wait events, so any wait on
				// antennaStatusEvent or Fix3DEvent returns at once, and raises bStopTest for the
				// running test to check.
				case ActionIDEnum.StopDeviceTest             :	{ antennaStatusEvent.Set(); Fix3DEvent.Set(); bStopTest = true; break; }				
				

				case ActionIDEnum.FactoryDefaultPlusBT		 :	{ SetNewState(StateMachineStatusEnum.FactoryPlusBT); break; }
				case ActionIDEnum.StartDiagnosis			 :	{ SetNewState(StateMachineStatusEnum.TestDiagnosis); break; }				
				case ActionIDEnum.LoadTemplateConfiguration	 :	{ SetNewState(StateMachineStatusEnum.LoadTemplateConfiguration); break; }
				case ActionIDEnum.SetDeviceOrientation       :  { SetNewState(StateMachineStatusEnum.SetDeviceOrientation); break; }
                case ActionIDEnum.FactoryDefault             :  { SetNewState(StateMachineStatusEnum.FactoryDefault); break; }
				case ActionIDEnum.TestExternalKits			 :	{ SetNewState(StateMachineStatusEnum.TestKit); break; }
				case ActionIDEnum.LORRATIXNanoUserConfirmSelection:	{ SetNewState(StateMachineStatusEnum.TestDiagnosisPlugLORRATIXNanoRequestUserSelection); break; }

				case ActionIDEnum.RebootDevice              :  { SetNewState(StateMachineStatusEnum.RebootDevice); break; }
				// The next state comes from the caller as InputParameters[1] and is cast straight
				// to StateMachineStatusEnum, so that slot must hold a value of that enum.
				case ActionIDEnum.ExternalKitsValidateSNResponse:	
								{	
									SetNewState((StateMachineStatusEnum)action.InputParameters[1]);
									break;
								}
				case ActionIDEnum.UserInputResponse:
								{	
									SetNewState((StateMachineStatusEnum)action.InputParameters[1]);
									break;
								}
				// An unknown ID is only logged at DETAIL level; the state stays as it was.
				default: { pluginManager.Log(Common.GetCurrentMethodName(), "ERROR unknown action ID: " + action.ActionID.ToString(), (int)FilterLogEnum.DETAIL); break; }
			} // switch

			pluginManager.Log(Common.GetCurrentMethodName(), "action executing started", (int)FilterLogEnum.DETAIL);
			
		} // ExecuteAction
		#endregion
		
		#region Command from STATE MACHINE

		/// <summary>
		/// Its inputParameters[0] must be the port name string; every other setting is fixed here
		/// before connecting.
		/// </summary>
		private void Command_ConnectToDevice(Object[] inputParameters, out Object[] outputParameters)
		{
			//input parameters
			//inputParameters[0] : string serial port

			//output parameters
			//outputParameters[0] : bool true is connected with success false otherwise
			//outputParameters[1] : enum error code
			//outputParameters[2] : string LorraTixConnect.LORRATIX.TMDHWID

			outputParameters = new Object[3];
			
			// bEXT_DATA_SHORT records that the device answered at 115200 on the first try, which
			// later skips the baud-rate change. On success outputParameters[1] is never written
			// and stays null.
			bool bConnected = false;
			bool bEXT_DATA_SHORT = false;

			int NumRetry = 0;

			pluginManager.Log(Common.GetCurrentMethodName(),"connecting to device..", (int)FilterLogEnum.DETAIL);
			
			LORRATIXConnect.LORRATIX.PortName = (String)inputParameters[0];

			LORRATIXConnect.LORRATIX.BaudRate = 115200;// baud rate standard

			String strResult = "";
			
			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;// timeout standard

            // Each branch of this loop ends in a break except one: both 115200 and 19200 open but
            // neither LOGOFF gets an answer. Only that case counts a retry, and three of them
            // leave NumRetry at 3.
            NumRetry = 0;

			// try to connect with 3 retry
            do
            {
				// normal connection, short answer
				LORRATIXConnect.LORRATIX.BaudRate = 115200;// baud rate standard
				// strResult is filled by each connect call, so the value reported in
				// outputParameters[2] comes from the last connect made.
				if (LORRATIXConnect.LORRATIX.connect(ref strResult))
				{
					bConnected = LORRATIXConnect.LORRATIX.SendCommand_EXT_LOGOFF();
					
					if (!bConnected)
					{
						// Resetting before disconnect makes WaitOne return true only for a signal
						// raised after this disconnect, not for one left from an earlier call.
						disconnectEvent.Reset();
						LORRATIXConnect.LORRATIX.disconnect();
						if (disconnectEvent.WaitOne(this.TIMEOUT_EVENT_DISCONNECT, false))
						{
							Thread.Sleep(1000);
							// After the 115200 LOGOFF fails the port is reopened at 19200, the
							// rate the later comment gives for a factory-reset board.
							LORRATIXConnect.LORRATIX.BaudRate = 19200;
							if (LORRATIXConnect.LORRATIX.connect(ref strResult))
							{
								bConnected = LORRATIXConnect.LORRATIX.SendCommand_EXT_LOGOFF();
								if (bConnected)
								{
									// Leaving here keeps bEXT_DATA_SHORT false, so the SETBAUD
									// step below moves the device back to 115200.
									break;
								}
								else
								{
									disconnectEvent.Reset();
									LORRATIXConnect.LORRATIX.disconnect();
									if (disconnectEvent.WaitOne(this.TIMEOUT_EVENT_DISCONNECT, false))
									{
										Thread.Sleep(1000);
									}
									else
									{
										//can't disconnect
										outputParameters[1] = (int)DeviceConnectError.TIMEOUT_ON_DISCONNECT;
										bConnected = false;
										break;
									}
								}
							}
							else
							{
								// can't reconnect 19200
								outputParameters[1] = (int)DeviceConnectError.CANT_CONNECT_TO_COMM_PORT;
								bConnected = false;
								break;
							}
						}
						else
						{
							//can't disconnect
							outputParameters[1] = (int)DeviceConnectError.TIMEOUT_ON_DISCONNECT;
							bConnected = false;
							break;
						}
					}
					else
					{
                        // The device already speaks 115200, so the baud-rate change below is
                        // skipped.
                        bEXT_DATA_SHORT = true;
						break;
					}
				}
				else
				{
					// can't connect with 115200 serial port problem
					outputParameters[1] = (int)DeviceConnectError.CANT_CONNECT_TO_COMM_PORT;
					bConnected = false;
					break;
				}
                // Reaching this line means both rates opened and both LOGOFF attempts failed, with
                // the port closed again and a one-second pause taken.
                NumRetry++;
            }
            while (NumRetry < 3);

			// if connected
			if (NumRetry < 3)
			{

				if (bConnected)
				{
					// switch off GPS
					NumRetry = 0;

					// GPS-off is sent up to three times. If all three fail, NumRetry ends at 3 and
					// the shared block below reports DEVICE_IN_TIMEOUT.
					do
					{
						bConnected = LORRATIXConnect.LORRATIX.SendCommand_EXT_GPSOFF();
						if (bConnected)
							break;

						NumRetry++;

					} while (NumRetry < 3);

					if (NumRetry < 3)
					{
						//----------------------------------------------
						// if board is factory reseted the serial port has 19200 baud rate

						if (!bEXT_DATA_SHORT)
						{
							// solo quando il dispositivo &#232; appena stato resettato

							LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 15000;

							//try to set 115200
							bConnected = LORRATIXConnect.LORRATIX.SendCommand_SETBAUD(115200);
							// The device accepted the new rate, so the port is closed and reopened
							// at 115200 to follow it.
							if (bConnected)
							{
								disconnectEvent.Reset();
								LORRATIXConnect.LORRATIX.disconnect();
								if (disconnectEvent.WaitOne(this.TIMEOUT_EVENT_DISCONNECT, false))
								{
									LORRATIXConnect.LORRATIX.BaudRate = 115200;// baud rate standard

									// try to reconnect at 115200
									if (LORRATIXConnect.LORRATIX.connect(ref strResult))
									{
										NumRetry=0;
										// LOGOFF at the new rate is tried up to three times with a
										// 2000 ms receive timeout. Three failures leave NumRetry
										// at 3 and fall into the timeout block below.
										do
										{
											LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 2000;
											bConnected = LORRATIXConnect.LORRATIX.SendCommand_EXT_LOGOFF();
											if (bConnected)
												break;

											NumRetry++;
										} while (NumRetry < 3);

									}
									else
									{
										// can't connect with 115200
										outputParameters[1] = (int)DeviceConnectError.CANT_CONNECT_TO_COMM_PORT;
										bConnected = false;
									}
								}
								else
								{
									//can't disconnect
									outputParameters[1] = (int)DeviceConnectError.TIMEOUT_ON_DISCONNECT;
									bConnected = false;
								}
							}
							else
							{
								//can't set 115200
								LORRATIXConnect.LORRATIX.disconnect();
								// The port is closed and the disconnect wait is taken before the
								// error is reported, but bConnected keeps the false returned by
								// SETBAUD.
								disconnectEvent.WaitOne(this.TIMEOUT_EVENT_DISCONNECT, false);
								outputParameters[1] = (int)DeviceConnectError.CANT_SET_BAUDRATE;
							}
						}
					}
				}
			}

			// One block serves all three retry loops: any loop that ran out of tries closes the
			// port and replaces any earlier error code with DEVICE_IN_TIMEOUT.
			if (NumRetry >= 3)
			{
				LORRATIXConnect.LORRATIX.disconnect();
				disconnectEvent.WaitOne(this.TIMEOUT_EVENT_DISCONNECT, false);
				outputParameters[1] = (int)DeviceConnectError.DEVICE_IN_TIMEOUT;
				bConnected = false;
			}

			// Every path, success or failure, puts back the 3000 ms receive timeout that the
			// factory-reset branch raised to 15000 or 2000.
			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;

			outputParameters[2] = strResult;
			outputParameters[0] = bConnected;
			
		} // Command_ConnectToDevice

        /// <summary>
        /// Disconnection from device
        /// </summary>
        private bool Command_DisconnectFromDevice()
        {
		    // try to disconnect only if device is connected
            if (LORRATIXConnect.LORRATIX.IsConnect)
            {
                // Returns right after calling disconnect, without waiting on disconnectEvent as
                // the connect path does.
                LORRATIXConnect.LORRATIX.disconnect();
				return true;
            }
			else
			{
				return false;
			}
			
        } // Command_DisconnectFromDevice
		
		/// <summary>
		/// Returns true with the new map in data. On any exception it logs the message and returns
		/// false with data null.
		/// </summary>
		public bool CreateFileTMDE(object[] inputParameters, out byte[] data)
		{
			bool ret = false;
            byte[] MapStream = null;
            
			string Map = "";
			
			List<string> Parametri = new List<string>();
			
			// 200 slots hold ids 1 to 200. A single space marks a slot as unset, so it is left out
			// of the output.
			for (int x=0;x < 200; x++)
			{				
			     Parametri.Add(" ");
			}
			
			//Splitting TMDE file
			//Extracting all Parameters into a list element
			//Populating final TMDE Map adding DiagInputParameters is needed
			                
			try 
			{
				// inputParameters[0] must be a byte array holding UTF-8 text of "id=value" lines
				// separated by '\n'.
				byte[] MapTrunk = (byte[])inputParameters[0];
				
				System.Text.UTF8Encoding encoding=new System.Text.UTF8Encoding();
						
				// string da convertire decifrare
				string sTMDEConvert = encoding.GetString(MapTrunk);
				
				// converti 
				String[] sLines = sTMDEConvert.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				
				for (int x=0;x<sLines.Length; x++)
				{
					if (sLines[x].Contains("="))
					{
						// Only the text between the first and second '=' is kept as the value, and
						// a trailing '\r' is not removed because lines are split on '\n' only.
						String[] sValore= sLines[x].Split(new Char[] {'='},StringSplitOptions.None);
				
						int id = 0;
						
						// Ids are 1-based and stored at id-1, so "7=A" fills Parametri[6]; a later
						// line with the same id overwrites an earlier one. An id of 0 or above 200
						// throws, which ends in the catch and returns false.
						if (Int32.TryParse(sValore[0],out id))
						{
								Parametri[id-1] = sValore[1];
						}
					}
				}
				
                // The ProductCodeInTMDEEnum values are used as 0-based list indexes, so a field
                // with enum value k is written out as id k+1.
                if(InputDiagParameters != null){
					/*
					  Diagnos is to be executed
					 */
					Parametri[(int)ProductCodeInTMDEEnum.RIFLESSO_SISTEMI]        = "1"; // Forzo abilitazione riflesso perch&#233; non arriva da File TMDC ma da CFG DIAG
					Parametri[(int)ProductCodeInTMDEEnum.TRIPMASTER_INPUT_SOURCE] = "2";
					Parametri[(int)ProductCodeInTMDEEnum.ID_DEVICE_TMDNANO]       = InputDiagParameters.TMDnanoSN;                                                    // Insert Device ID
					// An all-zero Bluetooth address is written as an empty value, so the slot is
					// still emitted as "id=" with nothing after it.
					Parametri[(int)ProductCodeInTMDEEnum.BT_MASTER_ID_TS]         = 
					(InputDiagParameters.TMDnanoBTAddress == "00:00:00:00:00:00")? 
						"" : InputDiagParameters.TMDnanoBTAddress;                                                                              // BT pairing address 
				}
				
				//Antenna connect setting
				if (strSerialNumberTRFID != "" || strSerialNumberTTK != "")
				{
					// The accessory stays only when the type in the map matches a serial number
					// that is present, either the antenna with strSerialNumberTRFID or the button
					// with strSerialNumberTTK.
					if ((Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_ACCESSORIES] == ((int)BluetoothDeviceTypeEnum.ANT_IDENT_3).ToString()  && strSerialNumberTRFID != "") ||
					    (Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_ACCESSORIES] == ((int)BluetoothDeviceTypeEnum.TTK_BUTTON).ToString() && strSerialNumberTTK != ""))
					{
						// force map setting ANT_IDENT3 = 4, TTK = 5
						Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_MANDATORY]        = "198";  // Accessori presenti (bit2 e bit7)
					}
					else
					{
						// force map no accessories
						Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_ACCESSORIES] = ((int)BluetoothDeviceTypeEnum.NO_SMARTDEVICE_SELECTED).ToString();// Accessori non presenti (bit2 e bit7)
						// In the no-serial-number branch below only BT_EXT_ACCESSORIES is reset,
						// and BT_EXT_MANDATORY keeps whatever the input had.
						Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_MANDATORY]   = "0";
					}
				}
				else
				{
					// force map no accessories
					Parametri[(int)ProductCodeInTMDEEnum.BT_EXT_ACCESSORIES] = ((int)BluetoothDeviceTypeEnum.NO_SMARTDEVICE_SELECTED).ToString();
				}
				//TMDTS setting
				if ((TMDTSIsPresent == true)&&(numberTMDTSInstalled>0))
				{
                        // disable in TMDE map other TMDTS
	     				if(Parametri[(int)ProductCodeInTMDEEnum.MAX_TMDTS]!= "0")
						{
							// A MAX_TMDTS slot left unset holds " " and not "0", so it is also
							// forced to "1" here.
							Parametri[(int)ProductCodeInTMDEEnum.MAX_TMDTS] = "1";
							Parametri[(int)ProductCodeInTMDEEnum.TIRE_NUM_TRAILERS] = Convert.ToString(numberTMDTSInstalled);
							// TELEMATIC_INPUT_SOURCE is replaced only when it is "0" or unset; any
							// other value from the input is kept.
							if(Parametri[(int)ProductCodeInTMDEEnum.TELEMATIC_INPUT_SOURCE] == "0" || Parametri[(int)ProductCodeInTMDEEnum.TELEMATIC_INPUT_SOURCE] == " ")
							{
								Parametri[(int)ProductCodeInTMDEEnum.TELEMATIC_INPUT_SOURCE] = "300"; // Set for TMDTS alarms input flexible signal
							}
						}
				}
				else
				{
						//disable in TMDE map other TMDTS
						Parametri[(int)ProductCodeInTMDEEnum.MAX_TMDTS] = "0";
				}				
					
				//Creating TMDE file creation
	            for (int x=0;x<Parametri.Count;x++)
	            {
	            	if(Parametri[x]!= " ")
	            	{
		            	// Output follows slot order, not input order: input "3=7\n1=A\n" gives
		            	// "1=A\n3=7\n". A slot set to an empty string is still written, for
		            	// example "5=\n".
		            	string sOutputParse = Convert.ToString((x+1))+"="+Parametri[x]+"\n";
		            	
		                Map=((Map == "")? /*caso primo*/ sOutputParse: Map + sOutputParse);
	            	}
	            }
	            
	            // The map ends with a blank-line separator followed by three characters, each made
	            // from the byte value of LogicResourceEnum.INDIFFERENTE.
	            Map+="\n" + Convert.ToChar((byte)LogicResourceEnum.INDIFFERENTE)+
	            		    Convert.ToChar((byte)LogicResourceEnum.INDIFFERENTE) + 
	            		    Convert.ToChar((byte)LogicResourceEnum.INDIFFERENTE);
	            
	            MapStream = encoding.GetBytes(Map);
	
				ret = true;
			}
	        catch(Exception e)
	        {
	        	// The catch covers a bad cast of the input, ids out of range, and null fields read
	        	// from InputDiagParameters when that object is set.
	        	string err = e.Message.ToString();
	        	pluginManager.Log(Common.GetCurrentMethodName(),"Exception: " + err,(int)FilterLogEnum.ERROR);
	        }

            // data stays null unless the map was built, which matches the false return value.
            if (MapStream != null)    
            	data = MapStream ;
            else
            	data = null;
                
			return ret;
		}
		
		
		/// <summary>
		/// Works on InputDiagParameters.Sistemi[index]. It marks matched states and parameters as
		/// Mapped and may write that system's CFG. It returns false on any exception, including an
		/// index out of range.
		/// </summary>
		public bool InsertDIAGInfo(int index)
		{
			System.Text.UTF8Encoding encoding=new System.Text.UTF8Encoding();
			
			String[] sParameters= null;
			String[] sStates= null;
			
			bool ret = false;
			
			try
			{
				
				string Lines = encoding.GetString(InputDiagParameters.Sistemi[index].MAP);
				
				// Splitting on both '\r' and '\n' with empty entries removed turns a CRLF text
				// into a clean list of lines.
				String[] sLines = Lines.Split(new Char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				if (sLines.Length >= 1)
				{
					if (sLines[0]=="[Parametri]")
					{
						String[] sParam = sLines[1].Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
						sParameters = sParam[1].Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
					if (sLines[0]=="[Stati]")
					{
						String[] sStat = sLines[1].Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
						sStates = sStat[1].Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
				}
				
				if (sLines.Length >= 4)
				{
					if (sLines[2]=="[Stati]")
					{
						String[] sStat = sLines[3].Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
						sStates = sStat[1].Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
					if (sLines[2]=="[Parametri]")
					{
						String[] sParam = sLines[3].Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
						sParameters = sParam[1].Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
				}

				// The joined lists are built only for the log, and each one ends with a trailing
				// comma.
				string states="";
				if (sStates != null)
				{
					for (int i=0; i<sStates.Length; i++)
					{
						states+=sStates[i]+",";
					}
				}
				string parameters="";
				if (sParameters != null)
				{
					for (int i=0; i<sParameters.Length; i++)
					{
						parameters+=sParameters[i]+",";
					}
				}
				pluginManager.Log(Common.GetCurrentMethodName(),"Stati MAP: "+states+" Parametri MAP: "+parameters,(int)FilterLogEnum.DETAIL);


				string state_in="";
                foreach (StatoHelper s in InputDiagParameters.Sistemi[index].Stati)
                {
                	 state_in=state_in+ Convert.ToString(s.IDStato) + ",";
                }
				string param_in="";
                foreach (ParametroHelper p in InputDiagParameters.Sistemi[index].Parametri)
                {
                	param_in=param_in+Convert.ToString(p.IDParametro)+",";
                }
				pluginManager.Log(Common.GetCurrentMethodName(),"Stati IN: "+state_in+" Parametri IN: "+param_in,(int)FilterLogEnum.DETAIL);
								
                
				// inDiag turns true as soon as any input state or parameter is checked against a
				// list that was found, whether or not it matches.
				bool inDiag=false;
				
				// Verify if at least one Stat HAS BEEN MAPPED
				
				string mstat = "";
                if (sStates != null)
                {
                    foreach (StatoHelper stato in InputDiagParameters.Sistemi[index].Stati)
                    {
                        inDiag=true;
                        for (int i = 0; i < sStates.Length; i++)
                        {
                            if (sStates[i] == Convert.ToString(stato.IDStato))
                            {
                                stato.Mapped = true;
                                // Matched state ids are joined with ';', for example "3;5".
                                mstat =mstat==""? Convert.ToString(stato.IDStato): mstat +";"+Convert.ToString(stato.IDStato);
                                break;
                            }
                        }
                    }
                }
				
				// Verify if at least one PARAM has been Mapped
				
				string mparam="";
                if (sParameters !=null)
                {
                	foreach (ParametroHelper parametro in InputDiagParameters.Sistemi[index].Parametri)
                    {
                        inDiag=true;
                        for (int i = 0; i < sParameters.Length; i++)
                        {
                            if (sParameters[i] == Convert.ToString(parametro.IDParametro))
                            {
                                parametro.Mapped = true;
                                // Each matched parameter adds "id;min;max", and entries are joined
                                // with '|', for example "10;0;5|12;1;9".
                                mparam=((mparam=="")?  /*nessuno mappato*/ Convert.ToString(parametro.IDParametro)+";"+
                                			parametro.MinThreshold+";"+parametro.MaxThreshold:  /*Altri mappati*/
                                        mparam + "|" + Convert.ToString(parametro.IDParametro)+";"+parametro.MinThreshold+";"+parametro.MaxThreshold  );
                                 break;
                            }
                        }
                    }
                }
				
				// PATCH 23/05/2013: If has been not mapped a Param or a Stat
				// 13/11/2013 - Se non c'&#232;n&#233; cfg di puntamento n&#233; di configurazione impostare il sistema come diagnosticato e come riflesso
				if(mstat != "" || mparam != "")
				{
					// The system name is cut at its last '.'; a name without '.' makes Substring
					// throw, and the method returns false.
					int i = InputDiagParameters.Sistemi[index].Sistema.LastIndexOf('.');
                    String pr = InputDiagParameters.Sistemi[index].Sistema.Substring(0, i);

					// CFG is one comma-separated line: name prefix, Impianto, Variante, CP5, an
					// empty field, CfgErrori, states, parameters, CfgTiming, Delay, Batch,
					// DiaTiming.
					InputDiagParameters.Sistemi[index].CFG = 
						encoding.GetBytes(pr +	"," +
					                  InputDiagParameters.Sistemi[index].Impianto + "," +
					                  InputDiagParameters.Sistemi[index].Variante + ","+ 
					                  InputDiagParameters.Sistemi[index].CP5 + ",," +
											InputDiagParameters.Sistemi[index].CfgErrori +"," +
											mstat +"," +
											mparam +"," + 
											InputDiagParameters.Sistemi[index].CfgTiming + "," +
											InputDiagParameters.Sistemi[index].Delay + "," +
											InputDiagParameters.Sistemi[index].Batch + "," +
											InputDiagParameters.Sistemi[index].DiaTiming + 
								 		"\n"
								 		);
				}
				else if(sParameters != null || sStates != null)
				{
					//Verifico che non ci siano stati o parametri trovati da mappare
					//e che ci sia almeno uno stato o parametro mappato
					if(inDiag==false)
					{
						// With nothing checked, CFG is still written, with empty state and
						// parameter fields, when the system has no states or when its first state
						// has IDStato -1. In the -1 case that state is also marked Mapped.
						if(InputDiagParameters.Sistemi[index].Stati.Count>=1)
						{
							if(InputDiagParameters.Sistemi[index].Stati[0].IDStato== -1)
							{
								int i = InputDiagParameters.Sistemi[index].Sistema.LastIndexOf('.');
				                String pr = InputDiagParameters.Sistemi[index].Sistema.Substring(0, i);
			
								InputDiagParameters.Sistemi[index].CFG = 
									encoding.GetBytes(pr +	"," +
								                  InputDiagParameters.Sistemi[index].Impianto + "," +
								                  InputDiagParameters.Sistemi[index].Variante + ","+ 
								                  InputDiagParameters.Sistemi[index].CP5 + ",," +
														InputDiagParameters.Sistemi[index].CfgErrori +"," +
														mstat +"," +
														mparam +"," + 
														InputDiagParameters.Sistemi[index].CfgTiming + "," +
														InputDiagParameters.Sistemi[index].Delay + "," +
														InputDiagParameters.Sistemi[index].Batch + "," +
														InputDiagParameters.Sistemi[index].DiaTiming + 
											 		"\n"
											 		);
								InputDiagParameters.Sistemi[index].Stati[0].Mapped = true;
							}
						}
						else
						{
							int i = InputDiagParameters.Sistemi[index].Sistema.LastIndexOf('.');
			                String pr = InputDiagParameters.Sistemi[index].Sistema.Substring(0, i);
		
							InputDiagParameters.Sistemi[index].CFG = 
								encoding.GetBytes(pr +	"," +
							                  InputDiagParameters.Sistemi[index].Impianto + "," +
							                  InputDiagParameters.Sistemi[index].Variante + ","+ 
							                  InputDiagParameters.Sistemi[index].CP5 + ",," +
													InputDiagParameters.Sistemi[index].CfgErrori +"," +
													mstat +"," +
													mparam +"," + 
													InputDiagParameters.Sistemi[index].CfgTiming + "," +
													InputDiagParameters.Sistemi[index].Delay + "," +
													InputDiagParameters.Sistemi[index].Batch + "," +
													InputDiagParameters.Sistemi[index].DiaTiming + 
										 		"\n"
										 		);
						}

					}
					else if(InputDiagParameters.Sistemi[index].Stati.Count>=1)
					{
						// Entries were checked but none matched: CFG is written only when the
						// first state has IDStato -1, and otherwise the existing CFG is kept.
						if(InputDiagParameters.Sistemi[index].Stati[0].IDStato== -1)
						{
							int i = InputDiagParameters.Sistemi[index].Sistema.LastIndexOf('.');
			                String pr = InputDiagParameters.Sistemi[index].Sistema.Substring(0, i);
		
							InputDiagParameters.Sistemi[index].CFG = 
								encoding.GetBytes(pr +	"," +
							                  InputDiagParameters.Sistemi[index].Impianto + "," +
							                  InputDiagParameters.Sistemi[index].Variante + ","+ 
							                  InputDiagParameters.Sistemi[index].CP5 + ",," +
													InputDiagParameters.Sistemi[index].CfgErrori +"," +
													mstat +"," +
													mparam +"," + 
													InputDiagParameters.Sistemi[index].CfgTiming + "," +
													InputDiagParameters.Sistemi[index].Delay + "," +
													InputDiagParameters.Sistemi[index].Batch + "," +
													InputDiagParameters.Sistemi[index].DiaTiming + 
										 		"\n"
										 		);
							InputDiagParameters.Sistemi[index].Stati[0].Mapped = true;
						}
					}
				}

				
				// True means parsing ended without an exception, even when no CFG was written.
				ret = true;
			}
			catch
			{
				ret = false;
			}
			
			return ret;
		}
		#endregion
	
	}
}
