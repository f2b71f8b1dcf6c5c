/*
 * Wraps single device commands as small classes that build a text command and pass it to a shared
 * serial parser. Each class keeps the parser given to its constructor. SendCommand clears the
 * parser's NEWCMD_answer, writes the text into NEWCMD_CMD, then calls SendCmd with
 * TXPAK_CMD.NEWCMD, returning false without touching the parser when it is not connected. Two
 * classes read a reply back by splitting NEWCMD_answer on commas and parsing the second field, so
 * read any reply before another command on the same parser clears it.
 */
using System;


namespace SyraVio
{
	internal class LORRATIXCommand_STP
	{
		private LORRATIX2SerialParser LORRATIX2;
		public LORRATIXCommand_STP(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand(int target,string FileName,int numPackets)
		{
			if (LORRATIX2.IsConnect)
			{
				// Clearing the answer first keeps a later reply read from picking up the previous
				// command's text.
				LORRATIX2.NEWCMD_answer = "";
				// Example: target 3, FileName "a.bin", numPackets 10 gives "STP=3:a.bin,PUT,10".
				LORRATIX2.NEWCMD_CMD = "STP="+Convert.ToString(target)+":"+FileName+",PUT,"+Convert.ToString(numPackets);
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			
			}else
				return false;
			
		}
		/// <summary>
		/// Returns -2 when CMD_ERROR is false. Otherwise it returns the integer after the first
		/// comma, so "ERR,5" gives 5, or -1 when that field is missing or not an integer.
		/// </summary>
		public int motivo
		{
			get
			{
				int mot;
				if ( LORRATIX2.CMD_ERROR )
				{
					try{
						string[] mres = LORRATIX2.NEWCMD_answer.Split(',');
						mot=Convert.ToInt32(mres[1]);
						return mot;
					}catch{
						return -1;
					}
				}else
					return -2;
			}
		}
	}


	internal class LORRATIXCommand_SETVEAX
	{
		private LORRATIX2SerialParser LORRATIX2;
		
		public LORRATIXCommand_SETVEAX(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand(int asseX, int asseY, int asseZ)
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer = "";
				// Example: axes 1, 0, 2 give "VEAX=1,0,2".
				LORRATIX2.NEWCMD_CMD = "VEAX="+Convert.ToString(asseX)+","+Convert.ToString(asseY)+","+Convert.ToString(asseZ);
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			
			}else
				return false;
			
		}
    }


	internal class LORRATIXCommand_SETINVAX
	{
		private LORRATIX2SerialParser LORRATIX2;
		public LORRATIXCommand_SETINVAX(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand()
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer = "";
				LORRATIX2.NEWCMD_CMD = "SETINVAX";
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			}else
				return false;
			
		}
		/// <summary>
		/// Parses the second comma field without checking CMD_ERROR. It returns 0 when that field
		/// is missing or not numeric, so 0 also means the parse failed.
		/// </summary>
		public int IndiceAsseInvalido
		{
			get
			{
				int asse;
				try{
					string[] mres = LORRATIX2.NEWCMD_answer.Split(',');
					asse=Convert.ToInt32(mres[1]);
					return asse;
				}catch{
					return 0;
				}
			}
				
		}

	}


	internal class LORRATIXCommand_OFF
	{
		private LORRATIX2SerialParser LORRATIX2;
		public LORRATIXCommand_OFF(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand()
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer = "";
				LORRATIX2.NEWCMD_CMD = "OFF";
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			
			}else
				return false;
			
		}
	}

	internal class LORRATIXCommand_INVBMAGIK
	{
		private LORRATIX2SerialParser LORRATIX2;
		public LORRATIXCommand_INVBMAGIK(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand(int value)
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer = "";
				// Example: value 1 gives "INV_BMAGIK=1".
				LORRATIX2.NEWCMD_CMD = "INV_BMAGIK="+Convert.ToString(value);
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			
			}else
				return false;
			
		}
	}

	internal class LORRATIXCommand_EXT_LOGOFF
	{
		private LORRATIX2SerialParser LORRATIX2;
		public LORRATIXCommand_EXT_LOGOFF(LORRATIX2SerialParser LORRATIXInstance)
		{
			LORRATIX2 = LORRATIXInstance;
		}

		public bool SendCommand()
		{
			if (LORRATIX2.IsConnect)
			{
				LORRATIX2.NEWCMD_answer = "";
				LORRATIX2.NEWCMD_CMD = "EXT_LOGOFF";
				return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
			
			}else
				return false;
			
		}
	}


}
