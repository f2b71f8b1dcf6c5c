/*
 * Wraps single commands for two links: one text command for the LORRATIX2 parser and several
 * commands for the LORRATIXLoader parser. Each class keeps the parser given to its constructor,
 * and its SendCommand returns false without touching that parser when IsConnect is false.
 * Otherwise it sets the parser's command fields and returns what SendCmd returns for NEWCMD.
 * Loader commands set a two-digit hex command ID and a data-byte string, and their result
 * properties just return the parser's NEW_CMD_GetDataBytes.
 */
using System;
using System.Text;

namespace SyraVio
{
	#region Delegati
	internal delegate void MethodCallInvoker(params object[] o);
	#endregion

	#region Comandi di 2^ livello
	 	
	#region Comandi di basso livello LORRATIX
	internal class LORRATIXCommand_BTINIT
	{
		private LORRATIX2SerialParser	LORRATIX2;
        
		#region Costruttore
	
		public LORRATIXCommand_BTINIT(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand()
		{
			if (LORRATIX2.IsConnect)
			{
				// Emptying the answer means a timed-out send leaves errore reading "0", the same
				// as success, since SendCmd resets CMD_ERROR; the caller must check SendCommand's
				// return to tell them apart.
				LORRATIX2.NEWCMD_answer	= "";
				LORRATIX2.NEWCMD_CMD		= "BTINIT";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				// False here means nothing was sent and the parser's command fields are unchanged.
				return false;
			}
		}

		#endregion

		#region Proprietï¿½ pubbliche

        public string errore
        {
            get
            {
                // CMD_ERROR is true only when the last reply was "ERR,<code>"; field 1 then comes
                // back as text, or "-1" if the reply has no second field.
                if (LORRATIX2.CMD_ERROR)
                {
                    try
                    {
                        string[] split = LORRATIX2.NEWCMD_answer.Split(',');

                        string value = split[1];

                        return value;
                    }
                    catch
                    {
                        return "-1";
                    }  
                }
                else
                {
                    return "0";
                }
            }
        } 

		#endregion
	}
    #endregion

	#region Comandi di basso livello LORRATIXLoader
	internal class LORRATIXLoaderCommand_Open
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_Open(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand()
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "00";
				// Empty data bytes: this command carries only its ID.
				LORRATIXLoader.NEW_CMD_DataBytes = "";
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion
	}

	internal class LORRATIXLoaderCommand_InvalidateBootmagik
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_InvalidateBootmagik(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand(string bootmagik)
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "1B";
				// The bootmagik text goes out as the data bytes unchanged; no formatting or length
				// check happens here.
				LORRATIXLoader.NEW_CMD_DataBytes = bootmagik;
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion
	}

	/// <summary>
	/// The IDs of the loader commands below are their place in TXPAK_LORRATIX_LOADER_CMD counted from
	/// OPEN = "00", as Open's own ID is: FLASH_SECTOR_ERASE "09", FLASH_CRC "0E", LOADER_VERSION "12",
	/// FLASH_WRITE "16".
	/// </summary>
	internal class LORRATIXLoaderCommand_LoaderVersion
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_LoaderVersion(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand()
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "12";
				LORRATIXLoader.NEW_CMD_DataBytes = "";
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		#region Proprietà pubbliche

		/// <summary>
		/// The version bytes of the reply, as hex ("01 03").
		/// </summary>
		public string LoaderVersion
		{
			// Read straight from the parser; nothing here checks that SendCommand returned true.
			get { return LORRATIXLoader.NEW_CMD_GetDataBytes; }
		}

		#endregion
	}

	/// <summary>
	/// The sector number goes out as one hex data byte ("04").
	/// </summary>
	internal class LORRATIXLoaderCommand_FlashSectorErase
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_FlashSectorErase(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand(string sector)
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "09";
				// The sector text is passed unchanged; no range check happens here.
				LORRATIXLoader.NEW_CMD_DataBytes = sector;
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion
	}

	/// <summary>
	/// Writes len bytes at startAddress ("aa bb cc dd", most significant first): the address bytes,
	/// then the data bytes.
	/// </summary>
	internal class LORRATIXLoaderCommand_FlashWrite
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_FlashWrite(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand(string startAddress, byte[] data, int len)
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "16";
				// DatiHex starts with a space, so address "00 01 00 00" with data {0x0a, 0xff} and
				// len 2 gives "00 01 00 00 0a ff".
				LORRATIXLoader.NEW_CMD_DataBytes = startAddress + DatiHex(data, len);
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		/// <summary>
		/// " aa bb ..." for the first len bytes of data, to follow the address bytes.
		/// </summary>
		private static string DatiHex(byte[] data, int len)
		{
			StringBuilder dati = new StringBuilder();
			// Each byte adds a space and two lowercase hex digits; len 0 gives "", bytes past len
			// are ignored, and len above data.Length throws IndexOutOfRangeException before
			// anything is sent.
			for (int i = 0; i < len; i++)
				dati.Append(' ').Append(data[i].ToString("x2"));
			return dati.ToString();
		}
	}

	internal class LORRATIXLoaderCommand_FlashCRC
	{
		private LORRATIXLoaderSerialParser	LORRATIXLoader;

		#region Costruttore
	
		public LORRATIXLoaderCommand_FlashCRC(LORRATIXLoaderSerialParser LORRATIXLoaderInstance)
		{
			LORRATIXLoader = LORRATIXLoaderInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand(string startAddress, string stopAddress)
		{
			if (LORRATIXLoader.IsConnect)
			{
				LORRATIXLoader.NEW_CMD_CommandID	= "0E";
				// Start and stop are joined by one space, e.g. "00 01 00 00" and "00 02 00 00"
				// give "00 01 00 00 00 02 00 00".
				LORRATIXLoader.NEW_CMD_DataBytes = startAddress + " " + stopAddress;
                return LORRATIXLoader.SendCmd((int)TXPAK_LORRATIX_LOADER_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		#region Proprietà pubbliche

		/// <summary>
		/// The CRC of the flash from startAddress up to stopAddress (not included), as the two hex
		/// bytes of the reply, high byte first ("3a 7f").
		/// </summary>
		public string CRC
		{
			// Like LoaderVersion, read straight from the parser; nothing here checks that
			// SendCommand returned true.
			get { return LORRATIXLoader.NEW_CMD_GetDataBytes; }
		}

		#endregion
	}
    #endregion
	#endregion
}
