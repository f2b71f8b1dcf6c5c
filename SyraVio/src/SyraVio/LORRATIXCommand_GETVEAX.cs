/*
 * Queries three axis values by sending "VEAX=?" as a NEWCMD through the shared
 * LORRATIX2SerialParser and reading the comma-separated reply that parser stores. SendCommand
 * clears the old answer before sending and returns false without sending when not connected.
 * asseX, asseY and asseZ each split the reply again and convert fields 1, 2 and 3 to integers.
 */
using System;

namespace SyraVio
{
    class LORRATIXCommand_GETVEAX
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETVEAX(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                // The "=?" suffix asks the unit for its current values; the answer is stored on
                // LORRATIX2 by the parser, not returned here.
                LORRATIX2.NEWCMD_CMD = "VEAX=?";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public int asseX
        {
            get
            {
                string[] s;
                int val;
                int ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    // A missing or non-numeric field gives 0, so 0 also stands for no reading;
                    // e.g. a reply "a,5,-3" gives asseX 5, asseY -3 and asseZ 0.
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


        public int asseY
        {
            get
            {
                string[] s;
                int val;
                int ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = Convert.ToInt32(s[2]);
                    ret = val;
                }
                catch
                {
                    ret = 0;
                }

                return ret;
            }
        }

        public int asseZ
        {
            get
            {
                string[] s;
                int val;
                int ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = Convert.ToInt32(s[3]);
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
