/*
 * Sends the CHKNANOMODE text command through a shared LORRATIX2SerialParser and reads the reply
 * that parser stores in NEWCMD_answer. SendCommand must run first: it clears the old answer and
 * sends the command as a NEWCMD packet, returning false without sending when not connected. Both
 * properties split the stored reply on commas and read field 1, errore only when CMD_ERROR is set.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_CHKNANOMODE
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_CHKNANOMODE(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "CHKNANOMODE";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public string errore
        {
            get
            {
                string[] s;
                string val;
                string ret;
                // Without CMD_ERROR the result is "0". With it, the result is field 1 of the
                // reply, or "-1" when the reply has fewer than two fields.
                if (LORRATIX2.CMD_ERROR == true)
                {
                    try
                    {
                        s = LORRATIX2.NEWCMD_answer.Split(',');

                        val = s[1];
                        ret = val;
                    }
                    catch
                    {
                        ret = "-1";
                    }
                }
                else
                    return "0";

                return ret;
            }
        }

        public int mode
        {
            get
            {
                string[] s;
                int val;
                int ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    // A missing or non-numeric field 1 gives -1; e.g. a reply "a,2" gives 2.
                    val = Convert.ToInt32(s[1]);
                    ret = val;
                }
                catch
                {
                    ret = -1;
                }

                return ret;
            }
        }


    }
}
