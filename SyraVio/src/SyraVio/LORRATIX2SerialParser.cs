using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

//Lib sviluppo
using DiagManager;

namespace SyraVio
{
	#region Enumeratori
	
	/// <summary>
	/// Type definition for gps quality：Invalid, GPS and DGPS
	/// </summary>
	public enum FixQualityEnum { Invalid, GPS, DGPS }; 

	/// <summary>
	/// GPS receiver status：Warning, OK, BadFix, GPS and DGPS
	/// </summary>
	public enum GPSReceiverStatus { Warning, OK, BadFix, GPS, DGPS }

	/// <summary>
	/// GSA mode：FixNotAvailable, 3D and 2D
	/// </summary>
	public enum GSAFixModeEnum { FixNotAvailable, _3D = 3, _2D = 2 }   

	#endregion

	#region Enumeratori LORRATIX

	/// <summary>
	/// Values are explicit, and NOFIX is 2, not 0; do not reorder.
	/// </summary>
	public enum GPSSTAT_GPSFIX
	{
		NOFIX = 2,
		FIX =1
	}
	
	/// <summary>
	/// Enumeratore con gli stati interni del LORRATIX2Parser
	/// </summary>
	///LORRATIX_packet_layer_state
	public enum LORRATIX_STATUS
	{
		/// <summary>
		/// States count up from 1 in declared order; inserting a member shifts every later value.
		/// </summary>
		STARTUP = 1,
		WAIT_CLOCK,
		JUST_CLOCK,
		WAIT_FRST_CONNECT,
		INIT_SEQ,
		FRST_CONNECT,
		WAIT_CONNECT,
		JUST_CONNECT,
		WAIT_VTMRDY,
		JUST_VTMRDY,
		VTM_READY,
		WAIT_OFF
	}

	/// <summary>
	/// STATUS levels as LORRATIXCommand_STATUS reports them: the same values as LORRATIX_STATUS
	/// (STARTUP = 1 ... VTMRDY = 11, WAIT_OFF = 12); DIPON_WAIT_NOTCONNEC (13) stands for a reply
	/// that names no known state.
	/// </summary>
	public enum LevelDiagnostico
	{
		DIPON_STARTUP = 1,
		DIPON_WAIT_CLOCK,
		DIPON_JUST_CLOCK,
		DIPON_WAIT_FST_CONNECT,
		DIPON_INIT_SEQUENCE,
		DIPON_FIRST_CONNECT,
		DIPON_WAIT_CONNECT,
		DIPON_JUST_CONNECT,
		DIPON_WAIT_VTMRDY,
		DIPON_JUST_VTMRDY,
		DIPON_VTMRDY,
		DIPON_WAIT_OFF,
		DIPON_WAIT_NOTCONNEC
	}
	#endregion   

	#region Parser

	public enum CFG_PARAMETERS
	{
		/// <summary>
		/// Explicit codes; SN_DIAGNOSIS_DEVICE follows implicitly as 0x42.
		/// </summary>
		BLUETOOTH_INTERFACE = 0x1B,
		DIAGNOSIS_AND_INTERFACE = 0x41,
		SN_DIAGNOSIS_DEVICE
	}
	
	/// <summary>
	/// Enumeratore con tutti i pacchetti possibili inviabili e ricevibili
	/// </summary>
	public enum TXPAK_CMD
	{
		//Inviato dall'app al LORRATIX2 - NESSUNA MAIUSCOLA (2C)
		VER = 1,
		/// <summary>
		/// Members are numbered implicitly from VER = 1, so reordering or inserting changes the
		/// integer passed to SendCmd for every later command.
		/// </summary>
		RSERIE,
		RIMEI,
		CCID,
		CSQ,
		PI_START,
		PI_DOMAP,
		PI_MAP,
		TUBO,
		GETVTM,
		GETAPN,
		EXT_LOGON,
		EXT_LOGOFF,
		EXT_GPSON,
		EXT_GPSOFF,
		REBOOT,
		STATUS,
		LIVE,
		SETAPN,
		SETVTM,
		GPSSTAT,
		CHKCFG,
		PROD_START,
		PROD_EXIT,
		TSERIE,
		GETWSERIE,
		SETWSERIE,
		GETPIN,
		SETBM,
		KLGETSN,
		BMAGIK,
		SWUPD,
		GETIPPORT,
		SETIPPORT,
		RIPADDR,
		GETPOS,
		CHKUPDT,
		OFF,
		GSMTEST,
		DIATEST,
		SETACCELSV,
		GETACCELSV,
		ACCELRD,
		CHKVTM,
		NVMSEND,
		NVMCLR,
		NEWCMD,
		SETCFG,
		GETCFG,
		CMD_UID,
		CMD_MSG,
		DATETIME,
		STP,
		PCK,
		CALL
	};
	
	/// <summary>
	/// Comandi del caricatore per aggiornamento firmware
	/// </summary>
	public enum TXPAK_LORRATIX_LOADER_CMD 
	{
		/// <summary>
		/// Numbered from 1 implicitly; the same ordering rule as TXPAK_CMD applies.
		/// </summary>
		NEWCMD = 1,
		OPEN,
		CLOSE,
		SET_ADDRESS,
		DRAM_READ,
		DRAM_WRITE,
		EXTFLASH_READ,
		EXTFLASH_WRITE,
		EXTFLASH_CRC,
		EXTFLASH_SECTOR_ERASE,
		FLASH_SECTOR_ERASE,
		FLASH_READ,
		FLASH_PROGRAM,
		FLASH_STAT_CLEAR,
		FLASH_STAT_READ,
		FLASH_CRC,
		WRITE_SERIAL,
		READ_SERIAL,
		SET_BAUDRATE,
		LOADER_VERSION,
		RESTART,
		INVALIDATE_BOOTMAGIK,
		DRAM_CRC,
		FLASH_WRITE,
		SET_PIN,
		READ_PIN,
		SET_SIPO,
		CLEAR_SIPO,
		ADC_CALIBRATION,
		READ_ADC_IN
	}
	#endregion

	#region Comandi  
	/// <summary>
	/// Warning and Notice follow Error as 1 and 2; User is fixed at 7.
	/// </summary>
	public enum TXTMessageType
	{
		Error = 0x0,
		Warning,
		Notice,
		User = 0x07,
	};
	
	
	/// <summary>
	/// Enumeratore per settare il pin da controllare
	/// </summary>
	public enum GETPIN_PIN 
	{
		IO_15 = 0,
	    IO_ALL1,
		IO_ALL2,
		IO_AGG,
		SW_ITRU,
		RELE_BM_ON,
		RELE_BM_OFF,
		/// <summary>
		/// Jumps to 11 after RELE_BM_OFF (6), leaving 7 to 10 unassigned.
		/// </summary>
		IN_A1 = 11,
		IN_A2,
		IN_A3,
		IN_A4,
	}
	#endregion

	#region Enumeratori massivo (CMD con 1 solo parametro)
	public enum LORRATIX_LOADER_ERROR_CODE
	{
		/// <summary>
		/// Numbered from 0 in order, so member position is the error code.
		/// </summary>
		EZERO = 0x00,
		EMSGLEN,
		EBADF,
		EBADSUBF,
		ERDRAM,
		EWRRAM,
		EBADADDR,
		EADDRINV,
		EADDR2BIG,
		E2BIG,
		EBADPARAM,
		ENOIMPL,
		EFLASHRW,
		ECOMSET,
		EE2PROM,
		EOUTOFBOUNDS,
		EFLASHINVD
	};

	public enum MONAntennaPower
	{
		OFF = 0x00,
		ON,
		DONTKNOW,
	};

	public enum TXTAntennaStatus
	{
		Init = 0x00,
		Dontknow,
		OK,
		Short,
		Open
	}

	public enum STP_TARGET
	{
		LORRATIX = 0,
		MONITOR,
        TMDNANO
	}
	#endregion // Enumeratori massivo	

	#region Eventi
	
	/// <summary>
	/// Tipi di eventi nel LORRATIXParser
	/// </summary>
	public enum LORRATIXEventType
	{
		DIAGEVENT,
		ENDDIAGEVENT,
		LOG,
		CONNECT,
		NEWLINE,
		GPRMC,
		GPGGA,
		GPGSV,
		GPGSA,
		GPGLL,
		GPTXT,
		PROGRESS,
		HWMON,
		Unknown
	}

	/// <summary>
	/// Enumeratore con tutti i tipi di eventi su LORRATIXLoader
	/// </summary>
	public enum LORRATIXLoaderEventType
	{ 
		CONNECT,
		NEWLINE,
		PROGRESS
	}
		
	#endregion

	#region LORRATIX2SerialParser
	/// <summary>
	/// Text link with the LORRATIX2 (the application side of the device, 8N1 at BaudRate).
	/// Line format, the plainest the command classes allow:
	///  - PC to device: the command text (NEWCMD_CMD, e.g. "DATETIME=?" or "TBUSCMD=94 03") and CR LF.
	///  - Device to PC: one reply line per command, ended by CR LF, fields separated by commas. Field 0
	///    repeats the command name (the text before '='), the values follow from field 1
	///    ("VER,2.0.01.08,LORRATIX2-OS"). An error reply is "ERR,<code>": CMD_ERROR is then true and
	///    field 1 holds the code. The reply to DIR lists the file names from field 1 on (FileList).
	///  - Lines starting with '$' are NMEA sentences ($GPRMC, $GPGGA, $GPGSV, $GPGSA, $GPGLL, $GPTXT,
	///    $HWMON) that the device sends whenever it has them; each is raised as its own event, as it
	///    comes, less its "*hh" checksum.
	///  - Any other line (e.g. the device's own log after EXT_LOGON) is no reply and is passed over.
	/// With EnableLineReceiver every received line is also raised as NEWLINE. Bytes are read on a
	/// thread of its own that polls BytesToRead (under Mono DataReceived never fires), as in
	/// LORRATIXLoaderSerialParser.
	/// </summary>
	class LORRATIX2SerialParser : SerialParser
	{
		public class LORRATIXEventArgs : EventArgs
		{
			public LORRATIXEventType TypeOfEvent;
			public string Sentence;
		}

		public delegate void NewLORRATIXDataHandler(object sender, LORRATIXEventArgs e);

		public event NewLORRATIXDataHandler NewLORRATIXData;

		private const string RISPOSTA_ERRORE = "ERR";

		private int MAX_TRY = 1;
		private int TIMEOUT_EVENT = 5000;

		private Thread myThread;
		private volatile bool bMyThreadExit;
		private bool bConnect;
		private bool bLineReceiver;

		/// <summary>
		/// Held while bytes are read into rigaRx and while a command is sent: tx_packet drops the unread
		/// bytes, so the half line read before them is dropped too.
		/// </summary>
		private object rxLock = new object();
		private StringBuilder rigaRx = new StringBuilder();

		private string newCmdText = "";
		private string newCmdAnswer = "";
		/// <summary>
		/// Name of the command waiting for its reply; null when none is waiting.
		/// </summary>
		private volatile string comandoInAttesa;
		private bool bCmdError;
		private List<string> fileList = new List<string>();

		/// <summary>
		/// Signalled by the receive thread when the reply arrives; SendCmd waits on it.
		/// </summary>
		AutoResetEvent OkNEW_CMD = new AutoResetEvent(false);

		private void FireEvent(LORRATIXEventType type, string sentence)
		{
			NewLORRATIXDataHandler handler = NewLORRATIXData;
			if (handler != null)
			{
				LORRATIXEventArgs ev = new LORRATIXEventArgs();
				ev.TypeOfEvent = type;
				ev.Sentence = sentence;
				handler(this, ev);
			}
		}

		/*--------------------------------------------------------------*
			void rx_packet() : Serial Communication
		 *--------------------------------------------------------------*/
		private void rx_packet()
		{
			byte[] buf = new byte[1024];
			do
			{
				List<string> righe = new List<string>();
				try
				{
					lock (rxLock)
					{
						int n = serialPort.BytesToRead;
						if (n > 0)
						{
							n = serialPort.Read(buf, 0, Math.Min(n, buf.Length));
							for (int i = 0; i < n; i++)
							{
								if (buf[i] == '\n')
								{
									righe.Add(rigaRx.ToString().TrimEnd('\r'));
									rigaRx.Length = 0;
								}
								else
									rigaRx.Append((char)buf[i]);
							}
						}
					}
				}
				catch (Exception e)
				{
					Log.WriteLOG(_LogFilePath, "LORRATIX2SerialParser.rx_packet(): " + e.Message);
				}

				if (righe.Count == 0)
					Thread.Sleep(10);
				foreach (string riga in righe)
					LineParser(riga);
			} while (bMyThreadExit == false);

			// As in the loader, only this thread closes the port, after disconnect() has asked it to stop.
			base.disconnect();
			bConnect = false;
			Log.WriteLOG(_LogFilePath, "LORRATIX2SerialParser.rx_packet(): disconnected");
			FireEvent(LORRATIXEventType.CONNECT, "false");
		}

		private void LineParser(string riga)
		{
			if (_ExtLog)
				Log.WriteLOG(_LogFilePath, "RX: " + riga);
			if (bLineReceiver)
				FireEvent(LORRATIXEventType.NEWLINE, riga);

			string[] campi = riga.Split(',');
			if (riga.StartsWith("$"))
			{
				int checksum = riga.IndexOf('*');
				string frase = (checksum == -1 ? riga : riga.Substring(0, checksum));
				switch (campi[0])
				{
					case "$GPRMC": FireEvent(LORRATIXEventType.GPRMC, frase); break;
					case "$GPGGA": FireEvent(LORRATIXEventType.GPGGA, frase); break;
					case "$GPGSV": FireEvent(LORRATIXEventType.GPGSV, frase); break;
					case "$GPGSA": FireEvent(LORRATIXEventType.GPGSA, frase); break;
					case "$GPGLL": FireEvent(LORRATIXEventType.GPGLL, frase); break;
					case "$GPTXT": FireEvent(LORRATIXEventType.GPTXT, frase); break;
					case "$HWMON": FireEvent(LORRATIXEventType.HWMON, frase); break;
				}
				return;
			}

			string atteso = comandoInAttesa;
			if (atteso != null && (campi[0] == atteso || campi[0] == RISPOSTA_ERRORE))
			{
				bCmdError = (campi[0] == RISPOSTA_ERRORE);
				newCmdAnswer = riga;
				if (!bCmdError && atteso == "DIR")
				{
					for (int i = 1; i < campi.Length; i++)
						fileList.Add(campi[i]);
				}
				comandoInAttesa = null;
				OkNEW_CMD.Set();
			}
		}

		/*--------------------------------------------------------------*
		  Invio di un comando: true quando arriva la risposta (anche di
		  errore) entro MaxTimeoutWaitRx, su MaxTimesSendCmd tentativi
		 *--------------------------------------------------------------*/
		internal bool SendCmd(int cmd)
		{
			// NEWCMD carries the text set in NEWCMD_CMD; any other packet is sent as its own name.
			string testo = (cmd == (int)TXPAK_CMD.NEWCMD ? newCmdText : ((TXPAK_CMD)cmd).ToString());
			byte[] pacchetto = Encoding.ASCII.GetBytes(testo + "\r\n");
			bool inviato;

			bCmdError = false;
			for (int j = 0; j < MAX_TRY; j++)
			{
				OkNEW_CMD.Reset();
				comandoInAttesa = testo.Split('=')[0];
				lock (rxLock)
				{
					rigaRx.Length = 0;
					inviato = tx_packet(pacchetto, pacchetto.Length);
				}
				if (inviato && OkNEW_CMD.WaitOne(TIMEOUT_EVENT, false))
					return true;
			}
			comandoInAttesa = null;
			return false;
		}

		internal new bool connect(ref string error)
		{
			if (base.connect(ref error) == false)
			{
				return false;
			}
			bMyThreadExit = false;
			rigaRx.Length = 0;
			myThread = new Thread(rx_packet);
			myThread.IsBackground = true;
			myThread.Start();
			bConnect = true;
			FireEvent(LORRATIXEventType.CONNECT, "true");
			return true;
		}

		/// <summary>
		/// Only requests a stop; the port closes and CONNECT "false" fires on the receive thread.
		/// </summary>
		internal new void disconnect()
		{
			if (myThread != null)
			{
				bMyThreadExit = true;
			}
		}

		internal void ClearFileList()
		{
			fileList.Clear();
		}

		/// <summary>
		/// Names listed by the last DIR reply (a copy: the next DIR clears the parser's own list).
		/// </summary>
		internal List<string> FileList
		{
			get { return new List<string>(fileList); }
		}

		internal string NEWCMD_CMD
		{
			get { return newCmdText; }
			set { newCmdText = value; }
		}

		internal string NEWCMD_answer
		{
			get { return newCmdAnswer; }
			set { newCmdAnswer = value; }
		}

		internal bool CMD_ERROR
		{
			get { return bCmdError; }
		}

		internal bool IsConnect
		{
			get { return bConnect; }
		}

		internal bool EnableLineReceiver
		{
			get { return bLineReceiver; }
			set { bLineReceiver = value; }
		}

		internal int MaxTimeoutWaitRx
		{
			get { return TIMEOUT_EVENT; }
			set { TIMEOUT_EVENT = value; }
		}

		internal int MaxTimesSendCmd
		{
			get { return MAX_TRY; }
			set { MAX_TRY = value; }
		}
	}
	#endregion

}

// Named by "using DiagManager" above (a development library); nothing of it is used here.
namespace DiagManager
{
}
