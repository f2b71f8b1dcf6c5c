/*
 * Sends any caller-supplied command text as a NEWCMD packet through the shared
 * LORRATIX2SerialParser, clearing the stored answer first. The raw answer is exposed unchanged
 * through answer, without splitting. SendCommand returns false without sending when not connected.
 */
namespace SyraVio
{
    class LORRATIXCommand_NEWCMD
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_NEWCMD(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand(string command)
        {
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = command;
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public string answer
        {
            get
            {
                try
                {
                    string ret = LORRATIX2.NEWCMD_answer;
                    return ret;
                }
                catch
                {
                    return "";
                }

            }
        }
    }
}
