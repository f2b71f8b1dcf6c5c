using System;
using System.Collections.Generic;

namespace SyraVio
{
    /// <summary>
    /// Comando SETVTM per la definizione di IP e PORTA del server LORRATIXServer
    /// </summary>
    internal class LORRATIXCommand_SETVTM
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_SETVTM(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: SETVTM
        /// ---------------------------------------------------------------------
        /// Imposta IP  e PORTA del server LORRATIXServer
        /// -
        public bool SendCommand(string ipaddr, int port)
        {
            bool result = false;

            // When not connected, nothing is sent, false is returned and the previous answer stays
            // in place. The same holds for every command in this file.
            if (LORRATIX2.IsConnect)
            {
                // The answer is emptied before the new command is set, so nothing parsed
                // afterwards can be left over from the previous command.
                LORRATIX2.NEWCMD_answer = "";
                // Values are joined without escaping, so ipaddr must not contain a comma. For
                // example, port 5000 ends the command with ",5000".
                LORRATIX2.NEWCMD_CMD = "SETVTM="+ipaddr+","+Convert.ToString(port);
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result; 

        }

    }

    /// <summary>
    /// Comando SETKEYOFF per la richiesta di spegnimento LORRATIX (caso test integrato)
    /// </summary>
    internal class LORRATIXCommand_SETKEYOFF
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_SETKEYOFF(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: SETKEYOFF
        /// ---------------------------------------------------------------------
        /// Richiesta spegnimento LORRATIX (caso test integrato)
        /// -
        public bool SendCommand()
        {
            bool result = false;

            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "SETKEYOFF";
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result;

        }

    }

    /// <summary>
    /// Comando SETAPN per la definizione di non parametri del provider
    /// </summary>
    internal class LORRATIXCommand_SETAPN
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_SETAPN(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: SETAPN
        /// ---------------------------------------------------------------------
        /// Imposta parametri GPRS (USER,ASSWORD,DNS,APN)
        /// -
        public bool SendCommand(string apn, string user, string password, string dns)
        {
            bool result = false;

            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";
                // Fields go out in the order apn, user, password, dns. Null or empty values become
                // empty fields: with only apn set, the command is "SETAPN=" + apn + ",,,". No
                // value may contain a comma.
                LORRATIX2.NEWCMD_CMD = "SETAPN=" + apn+","+user+","+password+","+dns;
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result;

        }

    }

    /// <summary>
    /// Comando GPSSTAT per richiedere lostato gps del LORRATIX
    /// Comando implementato per il collaudo
    /// </summary>
    internal class LORRATIXCommand_GPSSTAT
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_GPSSTAT(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: GPSSTAT
        /// ---------------------------------------------------------------------
        /// Richiesta nfo gps
        /// -
        public bool SendCommand()
        {
            bool result = false;

            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "GPSSTAT";
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result;

        }

        /// <summary>
        /// Restituisce lo stato corrente del LORRATIX (1 fix, 2 nofix 0 err
        /// </summary>
        public int gpsfix
        {
            get
            {
                try
                {
                    string[] parti;
                    string info;

                    // Only the second comma-separated field is checked. Exactly "FIX" gives 1 and
                    // exactly "NOFIX" gives 2. Anything else gives 0, including an answer with no
                    // second field.
                    parti = LORRATIX2.NEWCMD_answer.Split(new char[] { ',' });
                    info = parti[1];

                    if (info.CompareTo("FIX") == 0)
                        return (int)GPSSTAT_GPSFIX.FIX;

                    if (info.CompareTo("NOFIX") == 0)
                        return (int)GPSSTAT_GPSFIX.NOFIX;

                    return 0;
                }
                catch
                {
                    return 0;
                }
            }
        }

    }

    /// <summary>
    /// Comando DIR per la richiesta elenco files del file system
    /// Comando implementato per la fase di configurazione del LORRATIX
    /// </summary>
    internal class LORRATIXCommand_DIR
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_DIR(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: DIR
        /// ---------------------------------------------------------------------
        /// /// Prelevamento Elenco file presenti nel device
        /// -
        public bool SendCommand()
        {
            bool result = false;

            if (LORRATIX2.IsConnect)
            {
                // The list is cleared before sending, so FileList holds only names from this DIR
                // reply.
                LORRATIX2.ClearFileList();
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "DIR";
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result;

        }

        /// <summary>
        /// Elenco dei nomi dei files presenti nel device
        /// </summary>
        public List<string> FileList
        {
            get
            {                 
                return LORRATIX2.FileList;
            }
        }

    }

    /// <summary>
    /// Comando DATETIME per la richiesta data e ora corrente del dispositivo
    /// Questo comando mi permette di verificare il funzionamento del dispositivo e la lettura correttata dei parametri
    /// Questo comando permette di verificare che la connessione sia stata effettuata con il baudrate corretto
    /// Comando implementato per la fase di configurazione del LORRATIX
    /// </summary>
    internal class LORRATIXCommand_DATETIME
    {
        LORRATIX2SerialParser LORRATIX2;

        public LORRATIXCommand_DATETIME(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// LORRATIX2 Serial Protocol Command: DATETIME
        /// ---------------------------------------------------------------------
        /// /// Richiesta data e ora corrente del dispositivo
        /// -
        public bool SendCommand()
        {
            bool result = false;

            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";
                LORRATIX2.NEWCMD_CMD = "DATETIME=?";
                result = LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return result;

        }

        /// <summary>
        /// Se "0" allora il comando è stato eseguito con esito positivo, diversamente il numero dell'errore
        /// <remarks>per ulteriori informazioni sulla gestione degli errori visionare il manuale sul protocollo LORRATIX2@Serial</remarks> 
        /// </summary>
        public string errore
        {
            get
            {
                string[] parti_data;
                string errore_cm;

                // The reply is parsed only when CMD_ERROR is set. In that case the second field is
                // returned, or "-1" if there is none. Otherwise the result is always "0".
                if (LORRATIX2.CMD_ERROR)
                {
                    try
                    {
                        //
                        // Estrazione errore
                        //
                        parti_data = LORRATIX2.NEWCMD_answer.Split(new char[] { ',' });
                        errore_cm = parti_data[1];
                    }
                    catch
                    {
                        errore_cm = "-1";
                    }

                    return errore_cm;
                }
                
                return "0";
            }
        }

        /// <summary>
        /// Data e ora corrente del dispositivo
        /// </summary>
        public DateTime dateTime
        {
            get
            {
                DateTime data;

                try
                {
                    //
                    // Estrazione data e ora corrente del dispositivo
                    //

                    string[] parti_data;
                    int gg, mm, aa, hh, min, ss;

                    // The second field is laid out as hhmmssDDMMYY. For example, "143005250314"
                    // gives 25/03/2014 14:30:05. A two-digit year always maps into 2000 to 2099.
                    parti_data = LORRATIX2.NEWCMD_answer.Split(new char[] { ',' });
                    gg = Convert.ToInt32(parti_data[1].Substring(6, 2));
                    mm = Convert.ToInt32(parti_data[1].Substring(8, 2));
                    aa = 2000 + Convert.ToInt32(parti_data[1].Substring(10, 2));

                    hh = Convert.ToInt32(parti_data[1].Substring(0, 2));
                    min = Convert.ToInt32(parti_data[1].Substring(2, 2));
                    ss = Convert.ToInt32(parti_data[1].Substring(4, 2));

                    data = new DateTime(aa, mm, gg, hh, min, ss);
                }
                catch
                {
                    // Any parse or range failure returns 2001-01-01 12:00:00, and a caller can
                    // only recognise a failed read by that value.
                    data = new DateTime(2001, 1, 1, 12, 0, 0);
                }

                return data;
            }
        }
    }

}
