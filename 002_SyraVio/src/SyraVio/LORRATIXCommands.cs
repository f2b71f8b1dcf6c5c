using System;

namespace SyraVio
{
	#region Delegati
	internal delegate void MethodCallInvoker(params object[] o);
	#endregion

	#region Comandi di 2^ livello
	 	
	#region Comandi di basso livello LORRATIX
	/// <summary>
	/// Sends BTINIT through the generic NEWCMD packet; the reply lands in NEWCMD_answer.
	/// </summary>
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
				LORRATIX2.NEWCMD_answer	= "";
				LORRATIX2.NEWCMD_CMD		= "BTINIT";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		#region Proprietï¿½ pubbliche

        /// <summary>
        /// "0" when the parser reports no error; "-1" when the error reply lacks field 1; otherwise
        /// field 1 as raw text.
        /// </summary>
        public string errore
        {
            get
            {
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
	/// <summary>
	/// Loader commands set a hex command ID plus data bytes, then send them through the generic
	/// loader NEWCMD packet.
	/// </summary>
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
				// ID "00" with no data bytes; the data field is cleared so bytes from a previous
				// command are not sent again.
				LORRATIXLoader.NEW_CMD_CommandID	= "00";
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
				// ID "1B"; the caller's string goes out unchanged as the data bytes.
				LORRATIXLoader.NEW_CMD_CommandID	= "1B";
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
    #endregion
	#endregion
}
