/*
 * Sends UPDFWNANO with a file name through the shared LORRATIX2SerialParser and decodes an error
 * code from the reply. SendCommand clears NEWCMD_answer before sending. errore then reads that
 * answer together with the parser's CMD_ERROR flag.
 */
namespace SyraVio
{
    using System;

    internal class LORRATIXCommand_UPDFWNANO
    {
        // Oggetto LORRATIX2SerialParser passato a costruttore
        private LORRATIX2SerialParser LORRATIX2;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="LORRATIXInstance"></param>
        public LORRATIXCommand_UPDFWNANO(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// <summary>
        /// Gestione Comando UPDFWNANO
        /// </summary>
        /// <param name="fileNameUpdate">Indica il file da utilizzare
        /// per aggiornare il FW NANO</param>
        /// <returns></returns>
        public bool SendCommand(string fileNameUpdate)
        {
            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";

                // The name is appended unchanged, so "a.bin" produces "UPDFWNANO=a.bin".
                LORRATIX2.NEWCMD_CMD = "UPDFWNANO=" + fileNameUpdate;

                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return false;
        }

        /// <summary>
        /// codice Errore
        /// </summary>
        public string errore
        {
            get
            {
                string[] commandRX;
                string error;

                // Returns "0" when CMD_ERROR is clear. Otherwise it returns field 1 of the
                // comma-split answer, or "-1" when that field is missing or the answer is null.
                if (LORRATIX2.CMD_ERROR)
                {
                    try
                    {
                        commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                        error = commandRX[1];
                    }
                    catch
                    {
                        error = "-1";
                    }
                }
                else
                {
                    return "0";
                }
                return error;
            }
        }
    }
}
