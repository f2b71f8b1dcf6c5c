using System;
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

}
