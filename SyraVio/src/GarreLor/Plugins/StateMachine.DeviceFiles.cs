/*
 * Builds the text files a diagnostic device is configured with, and wraps single device commands
 * with timeouts and retries. CreateFileDIAG and CreateFileSistemiLST both read
 * InputDiagParameters, so ReadDiagnosisParameters must store it before either runs. CreateTBUSDEV
 * fills TBUSDEV_CFG, which ConfigTRFID later replays line by line through Command_TBUSCMD. The
 * file builders catch their own exceptions and report false. Most Command_ wrappers try up to
 * three times. Those that raise LORRATIX.MaxTimeoutWaitRx set it back to 3000 afterwards.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using GarreLor.Interfaces;

using SyraVio;
using GarreLor.DiagManager;
using GarreLor.TBUSCMD;
using GarreLor.TMDFTSKit;

namespace GarreLor.Plugins
{
	internal partial class StateMachine : IDisposable
	{
		#region public

		/// <summary>
		/// For each system that has a MAP, keeps the requested states and parameters whose IDs the
		/// MAP lists and writes one CSV line per system, then returns the lines with exact
		/// duplicates removed. Returns true with null data when nothing matched and no fallback
		/// line was written. Any exception sets DiagnosisError to InputDataFormat and returns
		/// false.
		/// </summary>
		public bool CreateFileDIAG(out byte[] data)
		{
			UTF8Encoding encoding = new UTF8Encoding();

			// These two arrays are declared outside the loop and are cleared for each system,
			// so a system whose MAP lacks a section has no list for it.
			string[] arrPar = null;
			string[] arrStatus = null;
			byte[] arrTemp = null;

			string strTemp = "";

			// This stays true only while no requested state or parameter ID has been found in any
			// system's MAP.
			bool noMapMatch = true;
			bool retVal = false;
			bool unmatchedSystemWritten = false;

			try
			{
				foreach (SistemaHelper sys in InputDiagParameters.Sistemi)
				{
					if (sys.MAP != null)
					{
						arrPar = null;
						arrStatus = null;
						// Splitting on both CR and LF with empty entries removed makes CRLF
						// endings and blank lines harmless.
						// "[Parametri]\r\nK=10,20\r\n\r\n[Stati]\r\nK=5" gives exactly four lines.
						string strDiag = encoding.GetString(sys.MAP);
						string[] lines = strDiag.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

						// A section header is read only at index 0 or 2, with its values on the
						// next line. A MAP with a header and no value line throws on lines[1],
						// which the catch turns into an InputDataFormat failure.
						if (lines.Length >= 1)
						{
							if (lines[0] == "[Parametri]")
							{
								// Only the text after the first '=' is used, split on commas.
								// "K=10,20" gives arrPar {"10","20"}.
								string[] parametri = lines[1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								arrPar = parametri[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							}
							if (lines[0] == "[Stati]")
							{
								string[] stati = lines[1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								arrStatus = stati[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							}
						}
						// The second section needs all four lines present. Either order of the two
						// sections works, and a repeated header overwrites the first one's values.
						if (lines.Length >= 4)
						{
							if (lines[2] == "[Stati]")
							{
								string[] stati = lines[3].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								arrStatus = stati[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							}
							if (lines[2] == "[Parametri]")
							{
								string[] parametri = lines[3].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								arrPar = parametri[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							}
						}

						string strStatus = "";
						if (arrStatus != null)
						{
							for (int c = 0; c < arrStatus.Length; c++)
								strStatus += arrStatus[c] + ",";
						}
						string strPar = "";
						if (arrPar != null)
						{
							for (int c = 0; c < arrPar.Length; c++)
								strPar += arrPar[c] + ",";
						}
						pluginManager.Log(Common.GetCurrentMethodName(), "Stati MAP: " + strStatus + " Parametri MAP: " + strPar, (int)LogType.INFO_1);
						
						string strStatusIn = "";
						foreach (StatoHelper stato in sys.Stati)
							strStatusIn += Convert.ToString(stato.IDStato) + ",";
						string strParIn = "";
						foreach (ParametroHelper par in sys.Parametri)
							strParIn += Convert.ToString(par.IDParametro) + ",";
						pluginManager.Log(Common.GetCurrentMethodName(), "Stati IN: " + strStatusIn + " Parametri IN: " + strParIn, (int)LogType.INFO_1);

						// Set as soon as the system requests any state or parameter in a section
						// the MAP has, whether or not it matched. It separates "nothing requested"
						// from "requested but unmatched" in the fallback branches below.
						bool mapped = false;
						string strCfgStati = "";
						if (arrStatus != null)
						{
							foreach (StatoHelper stato in sys.Stati)
							{
								mapped = true;
								for (int c = 0; c < arrStatus.Length; c++)
								{
									// IDs are compared as text, so a MAP entry "05" does not match
									// ID 5. Matches are joined with ';', so states 3 and 7 give
									// "3;7".
									if (arrStatus[c] == Convert.ToString(stato.IDStato))
									{
										stato.Mapped = true;
										noMapMatch = false;
										strCfgStati = strCfgStati == "" ? Convert.ToString(stato.IDStato) : strCfgStati + ";" + Convert.ToString(stato.IDStato);
										break;
									}
								}
							}
						}
						
						string strCfgPar = "";
						Int32 i;
						if (arrPar != null)
						{
							foreach (ParametroHelper par in sys.Parametri)
							{
								mapped = true;
								for (int c = 0; c < arrPar.Length; c++)
								{
									if (arrPar[c] == Convert.ToString(par.IDParametro))
									{
										par.Mapped = true;
										noMapMatch = false;
										// Each matched parameter adds ID;Min;Max, and entries are
										// joined with '|'. For example, "12;0;100|15;1;9".
										strCfgPar = strCfgPar == "" ? (Convert.ToString(par.IDParametro) + ";" + par.MinThreshold + ";" + par.MaxThreshold) : (strCfgPar + "|" + Convert.ToString(par.IDParametro) + ";" + par.MinThreshold + ";" + par.MaxThreshold);
										break;
									}
								}
							}
						}

						// Line layout: name up to its last '.', Impianto, Variante, CP5, an
						// always-empty field, CfgErrori, states, parameters, CfgTiming, Delay,
						// Batch, DiaTiming, newline.
						if (strCfgStati != "" || strCfgPar != "")
						{
							// A name without '.' makes LastIndexOf return -1, and Substring then
							// throws. For "A.B.C" the first field is "A.B".
							i = sys.Sistema.LastIndexOf('.');
							string varStr = sys.Sistema.Substring(0, i);

							string szAsciiCfg = varStr + "," + 
								sys.Impianto + "," + 
								sys.Variante + "," + 
								sys.CP5 + "," + "," + 
								sys.CfgErrori + "," + 
								strCfgStati + "," + 
								strCfgPar + "," + 
								sys.CfgTiming + "," + 
								sys.Delay + "," + 
								sys.Batch + "," + 
								sys.DiaTiming + "\n";
							// sys.CFG keeps the line built from Sistema. The line added to the
							// returned text uses SistemaWithoutVersion, so the two differ only in
							// their first field.
							sys.CFG = encoding.GetBytes(szAsciiCfg);

							i = sys.SistemaWithoutVersion.LastIndexOf('.');
							varStr = sys.SistemaWithoutVersion.Substring(0, i);

							szAsciiCfg = varStr + "," + 
								sys.Impianto + "," + 
								sys.Variante + "," + 
								sys.CP5 + "," + "," + 
								sys.CfgErrori + "," + 
								strCfgStati + "," + 
								strCfgPar + "," + 
								sys.CfgTiming + "," + 
								sys.Delay + "," + 
								sys.Batch + "," + 
								sys.DiaTiming + "\n";
							strTemp = strTemp == "" ? szAsciiCfg : strTemp + szAsciiCfg;
						}
						else if (arrPar != null || arrStatus != null)
						{
							// Not mapped means the system requested nothing in the sections the
							// MAP has.
							if (!mapped)
							{
								// A line is written only when the first requested state has ID -1.
								// That state is then marked Mapped. Systems whose first state is
								// anything else produce no line.
								if (sys.Stati.Count >= 1)
								{
									StatoHelper stato = sys.Stati[0];
									if (stato.IDStato == -1)
									{
										unmatchedSystemWritten = true;

										i = sys.Sistema.LastIndexOf('.');
										string varStr = sys.Sistema.Substring(0, i);

										string szAsciiCfg = varStr + "," + 
											sys.Impianto + "," + 
											sys.Variante + "," + 
											sys.CP5 + "," + "," + 
											sys.CfgErrori + "," + 
											strCfgStati + "," + 
											strCfgPar + "," + 
											sys.CfgTiming + "," + 
											sys.Delay + "," + 
											sys.Batch + "," + 
											sys.DiaTiming + "\n";
										sys.CFG = encoding.GetBytes(szAsciiCfg);

										i = sys.SistemaWithoutVersion.LastIndexOf('.');
										varStr = sys.SistemaWithoutVersion.Substring(0, i);

										szAsciiCfg = varStr + "," + 
											sys.Impianto + "," + 
											sys.Variante + "," + 
											sys.CP5 + "," + "," + 
											sys.CfgErrori + "," + 
											strCfgStati + "," + 
											strCfgPar + "," + 
											sys.CfgTiming + "," + 
											sys.Delay + "," + 
											sys.Batch + "," + 
											sys.DiaTiming + "\n";
										strTemp = strTemp == "" ? szAsciiCfg : strTemp + szAsciiCfg;
										stato.Mapped = true;
									}
								}
								else
								{
									// A system with no states at all is always written.
									unmatchedSystemWritten = true;

									i = sys.Sistema.LastIndexOf('.');
									string varStr = sys.Sistema.Substring(0, i);

									string szAsciiCfg = varStr + "," + 
										sys.Impianto + "," + 
										sys.Variante + "," + 
										sys.CP5 + "," + "," + 
										sys.CfgErrori + "," + 
										strCfgStati + "," + 
										strCfgPar + "," + 
										sys.CfgTiming + "," + 
										sys.Delay + "," + 
										sys.Batch + "," + 
										sys.DiaTiming + "\n";
									sys.CFG = encoding.GetBytes(szAsciiCfg);

									i = sys.SistemaWithoutVersion.LastIndexOf('.');
									varStr = sys.SistemaWithoutVersion.Substring(0, i);

									szAsciiCfg = varStr + "," + 
										sys.Impianto + "," + 
										sys.Variante + "," + 
										sys.CP5 + "," + "," + 
										sys.CfgErrori + "," + 
										strCfgStati + "," + 
										strCfgPar + "," + 
										sys.CfgTiming + "," + 
										sys.Delay + "," + 
										sys.Batch + "," + 
										sys.DiaTiming + "\n";
									strTemp = strTemp == "" ? szAsciiCfg : strTemp + szAsciiCfg;
								}
							}
							else
							{
								// Requested but unmatched: as above, only a first state with ID -1
								// produces a line.
								if (sys.Stati.Count >= 1)
								{
									StatoHelper stato = sys.Stati[0];
									if (stato.IDStato == -1)
									{
										unmatchedSystemWritten = true;

										i = sys.Sistema.LastIndexOf('.');
										string varStr = sys.Sistema.Substring(0, i);

										string szAsciiCfg = varStr + "," + 
											sys.Impianto + "," + 
											sys.Variante + "," + 
											sys.CP5 + "," + "," + 
											sys.CfgErrori + "," + 
											strCfgStati + "," + 
											strCfgPar + "," + 
											sys.CfgTiming + "," + 
											sys.Delay + "," + 
											sys.Batch + "," + 
											sys.DiaTiming + "\n";
										sys.CFG = encoding.GetBytes(szAsciiCfg);

										i = sys.SistemaWithoutVersion.LastIndexOf('.');
										varStr = sys.SistemaWithoutVersion.Substring(0, i);

										szAsciiCfg = varStr + "," + 
											sys.Impianto + "," + 
											sys.Variante + "," + 
											sys.CP5 + "," + "," + 
											sys.CfgErrori + "," + 
											strCfgStati + "," + 
											strCfgPar + "," + 
											sys.CfgTiming + "," + 
											sys.Delay + "," + 
											sys.Batch + "," + 
											sys.DiaTiming + "\n";
										strTemp = strTemp == "" ? szAsciiCfg : strTemp + szAsciiCfg;
										stato.Mapped = true;
									}
								}
							}
						}
					}
				}

				// With no match anywhere, data is produced only if a fallback line was written.
				// Otherwise arrTemp stays null while the method still returns true.
				if (noMapMatch)
				{
					if (unmatchedSystemWritten)
					{
						// Keeps the first copy of each exact line in order, so A,B,A becomes A,B.
						// Unused slots of linesWorking stay null and are skipped when rejoining,
						// and every kept line ends in '\n'.
						string[] lines = strTemp.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
						string[] linesWorking = new string[lines.Length];
						int linesLen = 0;
						for (int j = 0; j < lines.Length; j++)
						{
							bool check = false;
							foreach (string lineWorking in linesWorking)
							{
								if (lineWorking == lines[j])
								{
									check = true;
									break;
								}
							}

							if (!check)
								linesWorking[linesLen++] = lines[j];
						}
						strTemp = "";
						foreach (string lineWorking in linesWorking)
						{
							if (lineWorking != null)
								strTemp = strTemp + lineWorking + "\n";
						}

						arrTemp = encoding.GetBytes(strTemp);
					}
					retVal = true;
				}
				else
				{
					// Same duplicate removal as the fallback case, applied when at least one ID
					// matched.
					string[] lines = strTemp.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
					string[] linesWorking = new string[lines.Length];
					int linesLen = 0;
					for (int j = 0; j < lines.Length; j++)
					{
						bool check = false;
						foreach (string lineWorking in linesWorking)
						{
							if (lineWorking == lines[j])
							{
								check = true;
								break;
							}
						}

						if (!check)
							linesWorking[linesLen++] = lines[j];
					}
					strTemp = "";
					foreach (string lineWorking in linesWorking)
					{
						if (lineWorking != null)
							strTemp = strTemp + lineWorking + "\n";
					}

					arrTemp = encoding.GetBytes(strTemp);
					retVal = true;
				}
			}
			catch
			{
				// data is left null here, since arrTemp is assigned only on success.
				DiagnosisError = (int)DiagnosisErrors.InputDataFormat;
				retVal = false;
			}

			data = arrTemp;
			return retVal;
		}
		/// <summary>
		/// Entry 0 must be a DiagConfigurationHelper. The optional settings at 1..6 are read only
		/// when all seven entries exist, and a null entry keeps the current value. The casts unbox,
		/// so entries must be a boxed int, string or bool exactly, or the exception leaves this
		/// method. The method always returns true.
		/// </summary>
		public bool ReadDiagnosisParameters(object[] inputParameters, ref object[] outputParameters)
		{
			InputDiagParameters = (DiagConfigurationHelper)inputParameters[0];
			// Entries 1, 2 and 4 are seconds turned into milliseconds (5 becomes 5000). Entry 3 is
			// kept unscaled as a double.
			if (inputParameters.Length >= 7)
			{
				if (inputParameters[1] != null)
					TIMEOUT_STOPDIAG = (int)inputParameters[1] * 1000;
				if (inputParameters[2] != null)
					TIMEOUT_LOADCFG = (int)inputParameters[2] * 1000;
				if (inputParameters[3] != null)
					TIMEOUT_TEST_DIAG_CONNECTION = Convert.ToDouble((int)inputParameters[3]);
				if (inputParameters[4] != null)
					TIMEOUT_DIAGDOMAP = (int)inputParameters[4] * 1000;
				if (inputParameters[5] != null)
					strMinLORRATIXNanoFwVersion = (string)inputParameters[5];
				if (inputParameters[6] != null)
					SimplifyDiagnosis = (bool)inputParameters[6];
			}
			return true;
		}

		/// <summary>
		/// Lists each system as FTPFileName,Impianto,Variante,CP5,MD5,FlagInit. Lines that share a
		/// normalized name, Impianto, Variante and CP5 are reduced to the last one, and the
		/// survivors keep their original order. An empty system list gives true with an empty
		/// array. Exceptions give false and null data.
		/// </summary>
		public bool CreateFileSistemiLST(object[] inputParameters, out byte[] data)
		{
			bool retVal = false;
			byte[] arrTemp = null;
			string strTemp = "";

			try
			{
				foreach (SistemaHelper sys in InputDiagParameters.Sistemi)
				{
					strTemp += sys.FTPFileName;
					strTemp += "," + sys.Impianto;
					strTemp += "," + sys.Variante;
					strTemp += "," + sys.CP5;
					strTemp += "," + sys.MD5;
					strTemp += "," + sys.FlagInit;
					strTemp += "\n";
				}
				string lines = strTemp;

				string[] splitted;
				string[] splitted_lines = lines.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
				string[] lines_order_rev = new string[splitted_lines.Length];
				int re = 0;

				for (Int32 i = 0; i < splitted_lines.Length; i++)
				{
					// Splitting on ',' and '/' assumes FTPFileName has one path segment before the
					// name. "dir/AB_12.bin,I,V,C,M,F" gives [1]="AB_12.bin", [2]="I", [3]="V",
					// [4]="C".
					splitted = splitted_lines[i].Split(new char[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries);
					string str = splitted[1];

					// The name loses everything from its first '_' up to its last '.'. "AB_12.bin"
					// becomes "AB.bin", so versions of one file collapse to one key.
					int index = str.IndexOf('_');
					if (index != -1)
					{
						int dotPos = str.LastIndexOf('.');
						int len1 = str.Length - dotPos;

						string newStr = str.Substring(0, index) + str.Substring(dotPos, len1);
						str = newStr;
					}

					string stringList = str + "," +
						splitted[2] + "," +
						splitted[3] + "," +
						splitted[4] + "\n";

					lines_order_rev[re++] = stringList;
				}

				string[] lines_order_rev_working = new string[splitted_lines.Length];
				string[] splitted_lines_working = new string[splitted_lines.Length];

				int rw = 0;
				// Walking the keys backwards means the last line with a given key is kept. The
				// matching full lines, MD5 and FlagInit included, go into splitted_lines_working.
				for (Int32 i = lines_order_rev.Length - 1; i >= 0; i--)
				{
					bool check = false;
					foreach (string lineWorking in lines_order_rev_working)
					{
						if (lineWorking == lines_order_rev[i])
						{
							check = true;
							break;
						}
					}

					if (!check)
					{
						lines_order_rev_working[rw] = lines_order_rev[i];
						splitted_lines_working[rw++] = splitted_lines[i];
					}
				}

				strTemp = "";
				// The survivors were collected last-first, so reading them backwards restores the
				// input order.
				for (Int32 i = rw - 1; i >= 0; i--)
					strTemp = strTemp + splitted_lines_working[i] + "\n";

				UTF8Encoding encoding = new UTF8Encoding();
				arrTemp = encoding.GetBytes(strTemp);

				retVal = true;
			}
			catch
			{
			}

			data = arrTemp;
			return retVal;
		}
		/// <summary>
		/// Stores the list in sistemiLST for later sending and reports success in
		/// outputParameters[0].
		/// </summary>
		private void CreateSistemiList(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false
			};

			bool flag = false;
			flag = CreateFileSistemiLST(inputParameters, out sistemiLST);

			outputParameters[0] = flag;
		}

		/// <summary>
		/// Sends every line of TBUSDEV_CFG as a set-config TBUSCMD to the TRFID address, then
		/// suspends the device. It succeeds only if each command returns true with status "00". It
		/// stops at the first failure and skips the suspend. An empty TBUSDEV_CFG returns false. A
		/// null one makes GetString throw out of this method.
		/// </summary>
		public bool ConfigTRFID(byte[] data)
		{
			bool boRet = false;
			object[] inputParameters = new object[3];
			object[] outputParameters = null;

			UTF8Encoding encoding = new UTF8Encoding();
			string s = encoding.GetString(TBUSDEV_CFG);
			string[] comandi = s.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string comando in comandi)
			{
				inputParameters[0] = DEVICE_ADDRESS_TRFID;
				inputParameters[1] = IDSetCFGValueTRFID;

				// The first two space-separated tokens are dropped, and the rest are rejoined with
				// single spaces. The address and command ID always come from the fields. A line
				// "<addr> <id> 07 01" sends "07 01", the form CreateFileTBUSDEV writes.
				string[] tmpStr = comando.Split(new char[] { ' ' });
				string parameters = "";
				for (int j = 2; j < tmpStr.Length; j++)
				{
					if (j == 2)
						parameters = tmpStr[j];
					else
						parameters = parameters + " " + tmpStr[j];
				}
				inputParameters[2] = parameters;

				Command_TBUSCMD(inputParameters, ref outputParameters);
				// Command_TBUSCMD replaces outputParameters with a new array: [0] is the call
				// result and [1] the first returned string, read here as the status.
				if ((bool)outputParameters[0])
				{
					if ((string)outputParameters[1] == "00")
						boRet = true;
					else
					{
						boRet = false;
						break;
					}
				}
				else
				{
					boRet = false;
					break;
				}
			}

			if (boRet)
			{
				inputParameters[0] = DEVICE_ADDRESS_TRFID;
				inputParameters[1] = IDSuspendDevice;
				inputParameters[2] = "";

				Command_TBUSCMD(inputParameters, ref outputParameters);
				if ((bool)outputParameters[0])
				{
					if ((string)outputParameters[1] == "00")
						boRet = true;
					else
						boRet = false;
				}
				else
					boRet = false;
			}

			return boRet;
		}

		/// <summary>
		/// Entry 0 is the device name, and entry 1 is an optional script whose lines are copied
		/// with CRLF endings. Two set-config lines chosen by the name's first three letters are
		/// appended. An unknown prefix returns false with null data, even with a script. A name
		/// shorter than three characters throws and also returns false.
		/// </summary>
		public bool CreateFileTBUSDEV(object[] inputParameters, out byte[] data)
		{
			bool retVal = false;
			byte[] arrTemp = null;

			string startup = "";
			string strSetCfg = "";

			try
			{
				if (inputParameters[1] != null)
				{
					byte[] TBUSDEV_CFG_SERVER = (byte[])inputParameters[1];
					UTF8Encoding encoding = new UTF8Encoding();
					string s = encoding.GetString(TBUSDEV_CFG_SERVER);
					string[] comandi_server = s.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string comando_server in comandi_server)
						startup = startup == "" ? comando_server + "\r\n" : startup + comando_server + "\r\n";
				}

				string szDevice = (string)inputParameters[0];
				// Case-insensitive prefix mapping: TK3/TK7 give "07 00", TK1/TK5 "07 01", TK2/TK6
				// "07 02" and TK0/TK4 "07 03". "tk5abc" gives "07 01".
				if (szDevice.Substring(0, 3).ToUpper() == "TK3" || szDevice.Substring(0, 3).ToUpper() == "TK7")
					strSetCfg = "07 00";
				if (szDevice.Substring(0, 3).ToUpper() == "TK1" || szDevice.Substring(0, 3).ToUpper() == "TK5")
					strSetCfg = "07 01";
				if (szDevice.Substring(0, 3).ToUpper() == "TK2" || szDevice.Substring(0, 3).ToUpper() == "TK6")
					strSetCfg = "07 02";
				if (szDevice.Substring(0, 3).ToUpper() == "TK0" || szDevice.Substring(0, 3).ToUpper() == "TK4")
					strSetCfg = "07 03";

				if (strSetCfg != "")
				{
					startup = startup + DEVICE_ADDRESS_TRFID + " " + IDSetCFGValueTRFID + " " + strSetCfg + "\r\n";
					startup = startup + DEVICE_ADDRESS_TRFID + " " + IDSetCFGValueTRFID + " 06 01\r\n";

					UTF8Encoding encoding = new UTF8Encoding();
					arrTemp = encoding.GetBytes(startup);
					retVal = true;
				}
			}
			catch
			{
			}

			data = arrTemp;
			return retVal;
		}
		/// <summary>
		/// The script lands in TBUSDEV_CFG, which ConfigTRFID reads.
		/// </summary>
		private void CreateTBUSDEV(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false
			};

			bool flag = false;

			flag = CreateFileTBUSDEV(inputParameters, out TBUSDEV_CFG);

			outputParameters[0] = flag;
		}

		/// <summary>
		/// Entries 1 and 2 are timeouts in seconds turned into milliseconds, so at least three
		/// entries are needed. Entry 0 is an array of per-kit entries whose first element is a type
		/// code. The presence flags are only ever set here, never cleared. Entry 3, when present,
		/// replaces TBUSDEV_CFG_SERVER. The method always returns true.
		/// </summary>
		private bool ReadKitParameters(object[] inputParameters, ref object[] outputParameters)
		{
			if (inputParameters[1] != null)
				TIMEOUT_STOPDIAG = (int)inputParameters[1] * 1000;

			if (inputParameters[2] != null)
				TIMEOUT_LOADCFG = (int)inputParameters[2] * 1000;

			if (inputParameters[0] != null)
			{
				object[] inputParametersTest = new object[3];
				// Each element is cast to object[], so an element of another type throws. Null
				// elements are skipped.
				foreach (object[] SystemInput in (object[])inputParameters[0])
				{
					if (SystemInput != null)
					{
						if ((int)SystemInput[0] == 1) //TRFID
							TRFIDIsPresent = true;

						if ((int)SystemInput[0] == 3) //TMDTSKit
						{
							TMDTSIsPresent = true;
							InputParametersTestTMDTSKit = ((object[])SystemInput[1]);
							// One result slot per test input, each starting as {"", "", "", 0,
							// -1}.
							OutputParametersTestTMDTSKit = new object[InputParametersTestTMDTSKit.Length];
							for (int c = 0; c < OutputParametersTestTMDTSKit.Length; c++)
								OutputParametersTestTMDTSKit[c] = new object[] { "", "", "", 0, -1 };
						}

						if ((int)SystemInput[0] == 2)
							BMIsPresent = true;

						if ((int)SystemInput[0] == 4)
							TTKIsPresent = true;
					}
				}
			}

			if (inputParameters.Length >= 4)
				TBUSDEV_CFG_SERVER = (byte[])inputParameters[3];

			return true;
		}
		/// <summary>
		/// On entry, outputParameters[1] holds the index in inputParameters of the local file path,
		/// and the result goes to outputParameters[0]. A failed send deletes the remote copy, waits
		/// a second and retries, up to three tries. A failed delete ends the retries. A null path
		/// makes all three passes do nothing and reports false.
		/// </summary>
		private void Command_SendFileToDevice(object[] inputParameters, ref object[] outputParameters)
		{
			bool commandResult = false;
			int i = 0;

			do
			{
				string FileName = (string)inputParameters[(int)outputParameters[1]];

				if (FileName != null)
				{
					commandResult = LORRATIXConnect.LORRATIX.SendFile(0, FileName);
					if (commandResult)
						break;
					else
					{
						// The remote name is the part after the last '\', trimmed like in
						// CreateFileSistemiLST. "C:\x\AB_12.bin" becomes "AB.bin".
						int dotPos = FileName.LastIndexOf('\\');
						int Len1 = FileName.Length - (dotPos + 1);
						string SubFileName = FileName.Substring(dotPos + 1, Len1);

						int index = SubFileName.IndexOf('_');
						if (index != -1)
						{
							dotPos = SubFileName.LastIndexOf('.');
							Len1 = SubFileName.Length - dotPos;
							string newStr = SubFileName.Substring(0, index) + SubFileName.Substring(dotPos, Len1);
							SubFileName = newStr;
						}

						object[] outputParametersDel = new object[1];
						Command_DEL(SubFileName, out outputParametersDel);
						if ((bool)outputParametersDel[0] == false)
							break;
						else
							Thread.Sleep(1000);
					}
				}

				i++;
			} while (i < 3);

			outputParameters[0] = commandResult;
		}
		/// <summary>
		/// Sends bytes under fileName, up to three tries. Between tries it deletes fileName as
		/// given, untrimmed, and waits a second. It stops early if the delete fails.
		/// </summary>
		private bool Command_SendFileToDevice(int target, string fileName, byte[] data)
		{
			bool bReturn = false;
			int i = 0;

			do
			{
				bReturn = LORRATIXConnect.LORRATIX.SendFile(0, fileName, data);
				if (bReturn)
					break;

				object[] outputParametersDel = new object[1];
				Command_DEL(fileName, out outputParametersDel);
				bool bDel = (bool)outputParametersDel[0];
				if (bDel == false)
					break;
				else
					Thread.Sleep(1000);

				i++;
			} while (i < 3);

			return bReturn;
		}

		/// <summary>
		/// outputParameters[1] indexes the remote path, and the local path is at the next index.
		/// There is no retry, and a null path reports false.
		/// </summary>
		private void Command_ReceiveFileFromDevice(object[] inputParameters, ref object[] outputParameters)
		{
			bool commandResult = false;
			string RemotePathFileName = (string)inputParameters[(int)outputParameters[1]];
			string LocalPathFileName = (string)inputParameters[(int)outputParameters[1] + 1];

			if (RemotePathFileName != null && LocalPathFileName != null)
				commandResult = LORRATIXConnect.LORRATIX.ReceiveFile(0, RemotePathFileName, LocalPathFileName);

			outputParameters[0] = commandResult;
		}
		/// <summary>
		/// The entry at index outputParameters[1] must hold at least four comma-separated fields,
		/// passed in order. Fewer fields throw and are reported as false. The longer DIAGDOMAP
		/// timeout applies only to this call. pError stays "-3" unless the call sets it, and ends
		/// in DIAGDOMAPError.
		/// </summary>
		private void Command_CreateMAPFile(object[] inputParameters, ref object[] outputParameters)
		{
			bool commandResult = false;
			string pError = "-3";

			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_DIAGDOMAP;

			try
			{
				//gestione errori
				string Parameters = (string)inputParameters[(int)outputParameters[1]];
				string[] Result = Parameters.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				commandResult = LORRATIXConnect.LORRATIX.SendCommand_DIAGDOMAP(Result[0], Result[1], Result[2], Result[3], ref pError);
			}
			catch (Exception e)
			{
				e.Message.ToString();
				commandResult = false;
			}

			// Restored after the catch as well, so later commands wait 3000 again.
			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;

			outputParameters[0] = commandResult;
			DIAGDOMAPError = pError;
		}
		/// <summary>
		/// Inputs 0..2 are address, command ID and parameter text. The caller's array is replaced
		/// by {result, first string, second string}.
		/// </summary>
		private void Command_TBUSCMD(object[] inputParameters, ref object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false,
				"",
				""
			};

			bool commandResult = false;
			string pError = "-3";

			string Parameter1 = "";
			string Parameter2 = "";

			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = TIMEOUT_TBUSCMD;

			// Up to three attempts. The outputs and pError are reset each time, so TBUSCMDError
			// and the returned strings describe the last attempt made.
			int i = 0;
			do
			{
				Parameter1 = "";
				Parameter2 = "";
				//gestione errori
				pError = "-3";
				commandResult = LORRATIXConnect.LORRATIX.SendCommand_TBUSCMD((string)inputParameters[0], (string)inputParameters[1], (string)inputParameters[2], ref Parameter1, ref Parameter2, ref pError);

				if (commandResult)
					break;

				i++;
			} while (i < 3);

			LORRATIXConnect.LORRATIX.MaxTimeoutWaitRx = 3000;

			outputParameters[0] = commandResult;
			outputParameters[1] = Parameter1;
			outputParameters[2] = Parameter2;
			TBUSCMDError = pError;
		}
		/// <summary>
		/// Single attempt. outputParameters[1] holds the returned text.
		/// </summary>
		private void Command_RSERIE(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false,
				""
			};

			string Parameters = "";
			bool commandResult = false;

			commandResult = LORRATIXConnect.LORRATIX.SendCommand_RSERIE(ref Parameters);

			outputParameters[0] = commandResult;
			outputParameters[1] = Parameters;
		}
		/// <summary>
		/// Returns {result, version, error code} from the last attempt made, up to three attempts.
		/// </summary>
		private void Command_GETFWNANO(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false,
				"",
				""
			};

			bool commandResult = false;
			string fwNanoVersion = "";
			string pError = "-3";

			int i = 0;
			do
			{
				fwNanoVersion = "";
				pError = "-3";

				commandResult = LORRATIXConnect.LORRATIX.SendCommand_GETFWNANO(ref fwNanoVersion, ref pError);

				// A success with an empty version is retried too, so three such replies end as
				// {true, "", ...}.
				if (commandResult && fwNanoVersion != "")
					break;

				i++;
			} while (i < 3);

			outputParameters[0] = commandResult;
			outputParameters[1] = fwNanoVersion;
			outputParameters[2] = pError;
		}

		/// <summary>
		/// Up to three attempts, and the reported value is the one left by the last attempt made.
		/// </summary>
		private void Command_SETINVAX(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false,
				0
			};

			bool commandResult = false;
			Int32 result;

			int i = 0;
			do
			{
				result = 0;
				commandResult = LORRATIXConnect.LORRATIX.SendCommand_SETINVAX(ref result);
				if (commandResult)
					break;

				i++;
			} while (i < 3);

			outputParameters[0] = commandResult;
			outputParameters[1] = result;
		}
		/// <summary>
		/// Returns {result, X, Y, Z}. Each attempt starts the axes at zero, and the values reported
		/// are those left by the last attempt made.
		/// </summary>
		private void Command_GETVEAX(object[] inputParameters, out object[] outputParameters)
		{
			outputParameters = new object[]
			{
				false,
				0,
				0,
				0
			};

			bool commandResult = false;
			Int32 axisX;
			Int32 axisY;
			Int32 axisZ;

			int i = 0;
			do
			{
				axisX = 0;
				axisY = 0;
				axisZ = 0;
				commandResult = LORRATIXConnect.LORRATIX.SendCommand_GETVEAX(ref axisX, ref axisY, ref axisZ);
				if (commandResult)
					break;

				i++;
			} while (i < 3);

			outputParameters[0] = commandResult;
			outputParameters[1] = axisX;
			outputParameters[2] = axisY;
			outputParameters[3] = axisZ;
		}
		#endregion
	}
}
