/*
 * Sends a TBUSFWVER request for one device address through a shared LORRATIX2SerialParser, then
 * reads the reply that the parser leaves in NEWCMD_answer. SendCommand must run first. It returns
 * false without sending when the port is not connected, and errore and FWVersion then parse the
 * same comma-separated reply.
 */
namespace SyraVio
{
    using System;

    internal class LORRATIXCommand_TBUSFWVER
    {
        // Oggetto LORRATIX2SerialParser passato a costruttore
        private LORRATIX2SerialParser LORRATIX2;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="LORRATIXInstance"></param>
        public LORRATIXCommand_TBUSFWVER(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// <summary>
        /// Gestione Comando TBUSFWVER
        /// </summary>
        /// <param name="deviceAddress">indirizzo dispositivo</param>
        /// <returns></returns>
        public bool SendCommand(string deviceAddress)
        {
            if (LORRATIX2.IsConnect)
            {
                // Clearing the answer first means that, if no reply arrives, the getters read ""
                // instead of an earlier command's reply.
                LORRATIX2.NEWCMD_answer = "";

                // The address is appended as given. For example, address "3" gives "TBUSFWVER=3".
                LORRATIX2.NEWCMD_CMD = "TBUSFWVER=" + deviceAddress;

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

                // With no error flagged, "0" is returned without reading the reply. Otherwise
                // field 1 is the code, and "-1" means that field was missing.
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

        /// <summary>
        /// versione FW
        /// </summary>
        public string FWVersion
        {
            get
            {
                string[] commandRX;
                string versionFWNano;

                try
                {
                    commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                    // FWVersion and errore both read field 1. Which meaning applies depends on
                    // CMD_ERROR.
                    versionFWNano = commandRX[1];
                }
                catch
                {
                    // A missing field 1 gives "", so an empty version means no reading was
                    // available.
                    versionFWNano = "";
                }
                return versionFWNano;
            }
        }
    }
}
