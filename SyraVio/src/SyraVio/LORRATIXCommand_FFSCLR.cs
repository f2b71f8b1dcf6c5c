/*
 * Sends the FFSCLR text command as a NEWCMD packet through the shared LORRATIX2SerialParser after
 * clearing its stored answer. Returns false without sending when not connected, otherwise the
 * parser's send result.
 */
namespace SyraVio
{
    class LORRATIXCommand_FFSCLR
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_FFSCLR(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "FFSCLR";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }
    }
}
