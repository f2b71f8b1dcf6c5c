/*
 * Sends GETFWNANO through the shared LORRATIX2SerialParser and reads the comma-separated reply the
 * parser stores in NEWCMD_answer. SendCommand clears that answer first and returns false without
 * sending when not connected. Both errore and FwDiag read field 1 of the reply: errore only when
 * CMD_ERROR is set (returning "0" otherwise), FwDiag regardless. They therefore return the same
 * text when an error is flagged and field 1 exists.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_GETFWNANO
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETFWNANO(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "GETFWNANO";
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

        public string FwDiag
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    // Returns "" when the reply has no field 1, as right after SendCommand has
                    // cleared it.
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = s[1];
                    ret = val;
                }
                catch
                {
                    ret = "";
                }

                return ret;
            }
        }

        
    }
}
