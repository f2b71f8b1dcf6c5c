namespace SyraVio
{
    /// <summary>
    /// Wraps the ACCELSV command on a shared LORRATIX2SerialParser. It only sends the command and
    /// exposes no reply fields.
    /// </summary>
    internal class LORRATIXCommand_ACCELSV
    {
        // Oggetto LORRATIX2SerialParser passato a costruttore
        private LORRATIX2SerialParser LORRATIX2;
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="LORRATIXInstance"></param>
        public LORRATIXCommand_ACCELSV(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// <summary>
        /// Gestione Comando ACCELSV
        /// </summary>
        /// <returns></returns>
        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";

                // The answer is cleared before the command is sent, so the getters can never read
                // a reply left over from an earlier command.
                LORRATIX2.NEWCMD_CMD = "ACCELSV";

                // The value 47 is passed unchanged to the parser's SendCmd, the same value every
                // command wrapper in this library uses.
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return false;
        }
    }
}
