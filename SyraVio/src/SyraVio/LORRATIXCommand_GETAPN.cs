/*
 * Sends the APN query through the shared serial parser and reads the reply by comma position.
 * SendCommand clears NEWCMD_answer before setting the command text and sending, so every getter
 * returns "" until a new reply is stored. Each getter splits the stored reply again on every read,
 * so call SendCommand first and read the properties afterwards.
 */
using System;

namespace SyraVio
{
    /// <summary>
    /// The APN settings are read with the "SETAPN=?" query.
    /// </summary>
    class LORRATIXCommand_GETAPN
    {
        /// <summary>
        /// Any command class given this same parser instance clears and replaces NEWCMD_answer, so
        /// these getters show whatever reply was stored last.
        /// </summary>
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_GETAPN(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            // When not connected nothing is sent, false is returned and the previously stored
            // answer is left in place.
            if (LORRATIX2.IsConnect == true)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "SETAPN=?";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public string apn
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    // Reply fields 1 to 4 are the APN, user, password and DNS. A missing field
                    // gives "", which looks the same as an empty setting.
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

        public string user
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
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

        public string password
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    // Split breaks on every comma with no quoting. A password "a,b" would make
                    // password return "a" and dns return "b".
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

        public string dns
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    val = s[4];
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
