/*
 * Sends the ACCELRD request through a shared LORRATIX2SerialParser and reads three axis values
 * back from that parser's NEWCMD_answer text. SendCommand clears the answer before setting and
 * sending the command, so gx, gy and gz return "" until a new answer is stored there.
 */
namespace SyraVio
{
    using System;

    internal class LORRATIXCommand_ACCELRD
    {
        // Oggetto LORRATIX2SerialParser passato a costruttore
        private LORRATIX2SerialParser LORRATIX2;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="LORRATIXInstance"></param>
        public LORRATIXCommand_ACCELRD(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// <summary>
        /// Gestione Comando ACCELRD
        /// </summary>
        /// <returns></returns>
        public bool SendCommand()
        {
            // When the port is not open this returns false without touching the parser, so any
            // earlier answer stays readable.
            if (LORRATIX2.IsConnect)
            {
                // Clearing first keeps a reply to an earlier command from being parsed as this
                // command's axis values.
                LORRATIX2.NEWCMD_answer = "";

                LORRATIX2.NEWCMD_CMD = "ACCELRD";

                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return false;
        }

        /// <summary>
        /// Valore asse X
        /// </summary>
        public string gx
        {
            get
            {
                string[] commandRX;
                string axisValue;

                try
                {
                    commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                    // Field 0 is skipped: an answer "X,12,-3,980" gives gx "12", and gy and gz
                    // take fields 2 and 3.
                    axisValue = commandRX[1];
                }
                catch
                {
                    // A missing field or a null answer throws, and either case ends here as an
                    // empty string.
                    axisValue = "";
                }
                return axisValue;
            }
        }

        /// <summary>
        /// Valore asse Y
        /// </summary>
        public string gy
        {
            get
            {
                string[] commandRX;
                string axisValue;

                try
                {
                    commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                    axisValue = commandRX[2];
                }
                catch
                {
                    axisValue = "";
                }
                return axisValue;
            }
        }

        /// <summary>
        /// Valore asse Z
        /// </summary>
        public string gz
        {
            get
            {
                string[] commandRX;
                string axisValue;

                try
                {
                    commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                    axisValue = commandRX[3];
                }
                catch
                {
                    axisValue = "";
                }
                return axisValue;
            }
        }
    }
}
