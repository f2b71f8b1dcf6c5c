/*
 * Queries the port setting by sending "SETIPPORT=?" as a NEWCMD through the shared
 * LORRATIX2SerialParser, then reads field 1 of the stored comma-separated reply as an integer.
 * SendCommand clears the old answer first. port gives 0 when field 1 is missing or not a number.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_GETIPPORT
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETIPPORT(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "SETIPPORT=?";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public int port
        {
            get
            {
                string[] s;
                int val;
                int ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = Convert.ToInt32(s[1]);
                    ret = val;
                }
                catch
                {
                    ret = 0;
                }

                return ret;
            }
        }
    }
}
