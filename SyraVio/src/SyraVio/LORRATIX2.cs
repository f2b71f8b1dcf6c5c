/*
 * Wraps single text commands for the LORRATIX2 parser passed to each constructor. SendCommand
 * returns false at once when the parser isn't connected; otherwise it empties NEWCMD_answer, sets
 * the command text and returns what SendCmd returns, true only if a reply whose field 0 matches
 * the text before '=', or an ERR reply, came in time. The properties split NEWCMD_answer on commas
 * and read field 1 with a fixed fallback, so read them before another command goes through the
 * same parser.
 */
using System;

namespace SyraVio
{
	#region Comandi di 2^ livello
	 	
	class LORRATIXCommand_GETINVAX
	{
		private LORRATIX2SerialParser	LORRATIX2;

		#region Costruttore
	
		public LORRATIXCommand_GETINVAX(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand()
		{
			if (LORRATIX2.IsConnect)
			{
				// Emptying the answer first means a timed-out send leaves the properties returning
				// their fallback instead of the previous command's values.
				LORRATIX2.NEWCMD_answer	= "";
				LORRATIX2.NEWCMD_CMD		= "GETINVAX";
								return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

			   
		#endregion

		#region Proprietï¿½ pubbliche

		public int IndiceAsseInvalido
		{
			get
			{
				try
				{
					string[] split = LORRATIX2.NEWCMD_answer.Split(',');

					// With an empty answer Split yields one field, so split[1] throws and 0 comes
					// back; CMD_ERROR isn't checked, so an "ERR,<code>" reply yields the code.
					int value = Convert.ToInt32(split[1]);//accx invalido

					return value;
				}
				catch
				{
					return 0;
				}                                        
			}
		}
        
		#endregion
	}

	class LORRATIXCommand_EXT_GPSOFF
	{
		private LORRATIX2SerialParser	LORRATIX2;

		#region Costruttore
	
		public LORRATIXCommand_EXT_GPSOFF(LORRATIX2SerialParser LORRATIXInstance)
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
				LORRATIX2.NEWCMD_CMD		= "EXT_GPSOFF";
								return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion
	}

	class LORRATIXCommand_CCID
	{
		private LORRATIX2SerialParser	LORRATIX2;

		#region Costruttore
	
		public LORRATIXCommand_CCID(LORRATIX2SerialParser LORRATIXInstance)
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
				LORRATIX2.NEWCMD_CMD		= "CCID";
								return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		#region Proprietï¿½ pubbliche

		public string ccid
		{
			get
			{
				try
				{
					string[] split = LORRATIX2.NEWCMD_answer.Split(',');

					string value = split[1];

					return value;
				}
				catch
				{
					return "";
				}                                        
			}
		}

		#endregion
	}

	class LORRATIXCommand_STP_GET
	{
		private LORRATIX2SerialParser	LORRATIX2;

		#region Costruttore
	
		public LORRATIXCommand_STP_GET(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		#endregion
	
		#region Metodi
	
		public bool SendCommand(int target, string FileName)
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer	= "";
				// Target 1 and "a.bin" give "STP=1:a.bin,GET"; SendCmd then waits for a reply
				// whose field 0 is "STP".
				LORRATIX2.NEWCMD_CMD		= "STP=" +Convert.ToString(target)+":"+FileName+",GET";
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}
			else 
			{	
				return false;
			}
		}

		#endregion

		#region Proprietï¿½ pubbliche
		public int motivo
		{
			get
			{
				// CMD_ERROR is reset by each SendCmd: -2 means no ERR reply, -1 an ERR reply with
				// no numeric field 1.
				if (LORRATIX2.CMD_ERROR)
				{
					try
					{
						string[] split = LORRATIX2.NEWCMD_answer.Split(',');

						int value = Convert.ToInt32(split[1]);

						return value;
					}
					catch
					{
						return -1;
					}  
				}
				else
				{
					return -2;
				}
			}
		}
        
		public int numPackets
		{
			get
			{
				try
				{
					// Reads the same field 1 as motivo without checking CMD_ERROR, so after an ERR
					// reply this returns the error code; -1 when the field is missing or not a
					// number.
					string[] split = LORRATIX2.NEWCMD_answer.Split(',');

					string value = split[1];

					return Convert.ToInt32(value);
				}
				catch
				{
					return -1;
				}                                        
			}
		}

		#endregion
	}
	#endregion
}
