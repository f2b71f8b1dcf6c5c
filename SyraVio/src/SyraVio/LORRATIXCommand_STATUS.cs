/*
 * Sends the STATUS command through the shared serial parser and interprets the stored reply. The
 * status getter turns the state word into a LevelDiagnostico value cast to int, and the mode
 * getter returns field 2 as text. Both getters split NEWCMD_answer again on every read, so they
 * reflect whatever reply is stored at that moment.
 */
using System;

namespace SyraVio
{
    /// <summary>
    /// Wraps STATUS; field 1 is mapped to a diagnostic level and field 2 is the mode text.
    /// </summary>
    class LORRATIXCommand_STATUS
    {
        private LORRATIX2SerialParser LORRATIX2;
        public LORRATIXCommand_STATUS(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        public bool SendCommand()
        {
            if (LORRATIX2.IsConnect == true)
            {
                // Clearing first means a read before a new reply is stored gives the fallbacks.
                // Splitting "" yields one element, so s[1] throws: status gives
                // DIPON_WAIT_NOTCONNEC and mode gives "".
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "STATUS";
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }
            else
                return false;
        }

        public int status
        {
            get
            {
                string[] s;
                string val;
                int ret;
                try
                {
                    // For example, a reply "X,VTM_READY,2" splits into three fields. status maps
                    // "VTM_READY" to DIPON_VTMRDY and mode returns "2".
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    // The field is not trimmed, so a value with surrounding spaces such as "
                    // STARTUP" matches nothing and falls to the default.
                    val = s[1];
                    // The comparison is exact and case-sensitive. Any unknown text, or a reply too
                    // short to have field 1, maps to DIPON_WAIT_NOTCONNEC, the same value used
                    // when the unit gives no usable status.
                    if (val.CompareTo("STARTUP") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_STARTUP);
                    }
                    else if (val.CompareTo("WAIT_CLOCK") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_CLOCK);
                    }
                    else if (val.CompareTo("JUST_CLOCK") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_JUST_CLOCK);
                    }
                    else if (val.CompareTo("WAIT_FRST_CONNECT") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_FST_CONNECT);
                    }
                    else if (val.CompareTo("INIT_SEQ") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_INIT_SEQUENCE);
                    }
                    else if (val.CompareTo("FRST_CONNECT") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_FIRST_CONNECT);
                    }
                    else if (val.CompareTo("WAIT_CONNECT") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_CONNECT);
                    }
                    else if (val.CompareTo("JUST_CONNECT") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_JUST_CONNECT);
                    }
                    else if (val.CompareTo("WAIT_VTMRDY") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_VTMRDY);
                    }
                    else if (val.CompareTo("JUST_VTMRDY") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_JUST_VTMRDY);
                    }
                    else if (val.CompareTo("VTM_READY") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_VTMRDY);
                    }
                    else if (val.CompareTo("WAIT_OFF") == 0)
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_OFF);
                    }
                    else
                    {
                        ret = (int)(LevelDiagnostico.DIPON_WAIT_NOTCONNEC);
                    }
                }
                catch
                {
                    // This branch covers a reply with no field 1, giving the same result as an
                    // unrecognised word.
                    ret = (int)(LevelDiagnostico.DIPON_WAIT_NOTCONNEC);
                }

                return ret;
            }
        }

        /// <summary>
        /// Read independently of status, so mode can still return text when status has fallen back
        /// to the default level.
        /// </summary>
        public string mode
        {
            get
            {
                string[] s;
                string val;
                string ret;
                try
                {
                    s = LORRATIX2.NEWCMD_answer.Split(',');

                    // Returns "" when the reply has no field 2.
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
    }
}
