/*
 * Sends "SETVTM=?" as a NEWCMD through the shared LORRATIX2SerialParser after clearing its stored
 * answer, returning false without sending when not connected. ipaddr then returns field 1 of the
 * comma-separated reply as text, or "" when there is none.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_GETVTM
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETVTM(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "SETVTM=?";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public string ipaddr
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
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
