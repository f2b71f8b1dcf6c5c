/*
 * Sends a GETADC command with a caller-chosen argument after "=" through the shared
 * LORRATIX2SerialParser, then exposes fields of the comma-separated reply stored on that parser.
 * SendCommand must be called first. Because it clears the old answer, reading ADCRead or Voltage
 * before a reply arrives gives "". Field 1 is read as an error code when CMD_ERROR is set, field 2
 * as ADCRead and field 3 as Voltage.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_GETADC
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETADC(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand(string mode)
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                // E.g. a mode of "3" sends "GETADC=3".
                LORRATIX2.NEWCMD_CMD = "GETADC=" + mode;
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
                // Without CMD_ERROR the result is "0". With it, the result is field 1, or "-1"
                // when the reply has fewer than two fields.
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

        public string ADCRead
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    // Both readings return "" when the reply has too few fields, e.g. "a,b" has no
                    // field 2.
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = s[2];
                    ret = val;
                }
                catch
                {
                    ret = "";
                }

                return ret;
            }
        }

        public string Voltage
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = s[3];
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
