using System;

namespace SyraVio
{
    /// <summary>
    /// What the text commands below share, as the command classes beside them do it: the command
    /// text goes out through the generic NEWCMD packet, and the reply is read back by its
    /// comma-separated fields, field 0 being the command name.
    /// </summary>
    internal class LORRATIXCommandBase
    {
        /// <summary>
        /// Protected so that a subclass can read CMD_ERROR directly, as DIAGDOMAP does for its own
        /// errore.
        /// </summary>
        protected LORRATIX2SerialParser LORRATIX2;
        private string testo;
        private bool leggeValore;

        /// <summary>
        /// leggeValore: the reply carries a value that the facade takes on a true SendCommand without
        /// looking at errore, so an error reply ("ERR" and its code) makes the command fail.
        /// </summary>
        public LORRATIXCommandBase(LORRATIX2SerialParser LORRATIXInstance, string testoComando, bool leggeValore = false)
        {
            // The parser is shared by every command built on it. Campo reads the parser's current
            // reply rather than a copy, so fields read after another command has been sent belong
            // to that command's reply.
            LORRATIX2 = LORRATIXInstance;
            testo = testoComando;
            this.leggeValore = leggeValore;
        }

        /// <summary>
        /// Sends the command's own text, with no parameters.
        /// </summary>
        public bool SendCommand()
        {
            return Invia(testo);
        }

        /// <summary>
        /// Every SendCommand overload sends through here. When the parser is not connected, nothing
        /// is sent and NEWCMD_answer keeps the previous reply, so Campo still returns that reply's
        /// fields.
        /// </summary>
        protected bool Invia(string comando)
        {
            if (LORRATIX2.IsConnect)
            {
                // Clearing the reply first stops a stale answer from being read back if this
                // command gets none. "" splits to one empty field, so every field then reads as
                // "".
                LORRATIX2.NEWCMD_answer = "";
                // Both fields are set before SendCmd runs, so the NEWCMD packet carries this
                // command's text.
                LORRATIX2.NEWCMD_CMD = comando;
                // Without leggeValore the result is SendCmd alone, so an error reply still returns
                // true and the caller has to look at errore or motivo. CMD_ERROR is read only when
                // SendCmd succeeded.
                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD) && !(leggeValore && LORRATIX2.CMD_ERROR);
            }
            return false;
        }

        /// <summary>
        /// Field n of the last reply, "" when the reply is shorter.
        /// </summary>
        protected string Campo(int n)
        {
            // The reply "VER,1.2,X" gives fields "VER", "1.2" and "X". A comma inside a value
            // would split it into two fields.
            string[] split = LORRATIX2.NEWCMD_answer.Split(',');
            // n must not be negative, since a negative index passes this test and then indexes the
            // array.
            return (n < split.Length ? split[n] : "");
        }

        protected int CampoInt(int n, int seManca)
        {
            int valore;
            // A field that is missing or not a whole number gives seManca. For example, "CSQ,17"
            // gives 17, while "CSQ" or "CSQ,x" gives seManca.
            return (int.TryParse(Campo(n), out valore) ? valore : seManca);
        }

        /// <summary>
        /// "0" when the parser reports no error; otherwise field 1, or "-1" when the error reply lacks it.
        /// </summary>
        public string errore
        {
            get
            {
                if (!LORRATIX2.CMD_ERROR)
                    return "0";
                string valore = Campo(1);
                // Both "ERR" and "ERR," give "-1", because a missing field and an empty one both
                // read as "".
                return (valore == "" ? "-1" : valore);
            }
        }

        /// <summary>
        /// As STP's motivo: -2 when the command did not fail, else the code in field 1, -1 when missing.
        /// </summary>
        public int motivo
        {
            // A field 1 that is not a number also gives -1. For example, "ERR,12" gives 12 and
            // "ERR,x" gives -1.
            get { return (LORRATIX2.CMD_ERROR ? CampoInt(1, -1) : -2); }
        }
    }

    #region Comandi senza parametri

    /// <summary>
    /// The commands in this region have only the base SendCommand() and no reply fields. Since
    /// leggeValore is not set, an error reply still returns true.
    /// </summary>
    internal class LORRATIXCommand_EXT_LOGON : LORRATIXCommandBase
    {
        public LORRATIXCommand_EXT_LOGON(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "EXT_LOGON") { }
    }

    internal class LORRATIXCommand_CALL : LORRATIXCommandBase
    {
        public LORRATIXCommand_CALL(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "CALL") { }
    }

    internal class LORRATIXCommand_GETPOS : LORRATIXCommandBase
    {
        public LORRATIXCommand_GETPOS(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "GETPOS") { }
    }

    internal class LORRATIXCommand_PI_START : LORRATIXCommandBase
    {
        public LORRATIXCommand_PI_START(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PI_START") { }
    }

    internal class LORRATIXCommand_PI_DOMAP : LORRATIXCommandBase
    {
        public LORRATIXCommand_PI_DOMAP(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PI_DOMAP") { }
    }

    internal class LORRATIXCommand_CHKUPDT : LORRATIXCommandBase
    {
        public LORRATIXCommand_CHKUPDT(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "CHKUPDT") { }
    }

    internal class LORRATIXCommand_REBOOT : LORRATIXCommandBase
    {
        public LORRATIXCommand_REBOOT(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "REBOOT") { }
    }

    internal class LORRATIXCommand_PROD_START : LORRATIXCommandBase
    {
        public LORRATIXCommand_PROD_START(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PROD_START") { }
    }

    internal class LORRATIXCommand_PROD_EXIT : LORRATIXCommandBase
    {
        public LORRATIXCommand_PROD_EXIT(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PROD_EXIT") { }
    }

    internal class LORRATIXCommand_TSERIE : LORRATIXCommandBase
    {
        public LORRATIXCommand_TSERIE(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "TSERIE") { }
    }

    internal class LORRATIXCommand_NVMSEND : LORRATIXCommandBase
    {
        public LORRATIXCommand_NVMSEND(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "NVMSEND") { }
    }

    internal class LORRATIXCommand_NVMCLR : LORRATIXCommandBase
    {
        public LORRATIXCommand_NVMCLR(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "NVMCLR") { }
    }

    internal class LORRATIXCommand_BOFF : LORRATIXCommandBase
    {
        public LORRATIXCommand_BOFF(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "BOFF") { }
    }

    internal class LORRATIXCommand_LOADCFG : LORRATIXCommandBase
    {
        public LORRATIXCommand_LOADCFG(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "LOADCFG") { }
    }

    internal class LORRATIXCommand_RESETNANO : LORRATIXCommandBase
    {
        public LORRATIXCommand_RESETNANO(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "RESETNANO") { }
    }

    internal class LORRATIXCommand_CFGDEF : LORRATIXCommandBase
    {
        public LORRATIXCommand_CFGDEF(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "CFGDEF") { }
    }

    internal class LORRATIXCommand_STARTDIAG : LORRATIXCommandBase
    {
        public LORRATIXCommand_STARTDIAG(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "STARTDIAG") { }
    }

    internal class LORRATIXCommand_STOPDIAG : LORRATIXCommandBase
    {
        public LORRATIXCommand_STOPDIAG(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "STOPDIAG") { }
    }
    #endregion

    #region Comandi con risposta

    /// <summary>
    /// Firmware version (field 1) and name of the operating system (field 2).
    /// </summary>
    internal class LORRATIXCommand_VER : LORRATIXCommandBase
    {
        /// <summary>
        /// Every class in this region sets leggeValore, so an error reply makes SendCommand return
        /// false. The getters would then read the error reply, and versione on "ERR,3" gives "3".
        /// </summary>
        public LORRATIXCommand_VER(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "VER", true) { }

        public string versione
        {
            get { return Campo(1); }
        }

        public string nome
        {
            get { return Campo(2); }
        }
    }

    internal class LORRATIXCommand_RSERIE : LORRATIXCommandBase
    {
        public LORRATIXCommand_RSERIE(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "RSERIE", true) { }

        public string numserie
        {
            get { return Campo(1); }
        }
    }

    internal class LORRATIXCommand_RIMEI : LORRATIXCommandBase
    {
        public LORRATIXCommand_RIMEI(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "RIMEI", true) { }

        public string imei
        {
            get { return Campo(1); }
        }
    }

    /// <summary>
    /// GSM signal level in field 1; 0 when missing.
    /// </summary>
    internal class LORRATIXCommand_CSQ : LORRATIXCommandBase
    {
        public LORRATIXCommand_CSQ(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "CSQ", true) { }

        public int level
        {
            // A missing reading and a real level of 0 both return 0 here.
            get { return CampoInt(1, 0); }
        }
    }

    /// <summary>
    /// 1 while the Bluetooth link is up; 0 when missing.
    /// </summary>
    internal class LORRATIXCommand_BTHACTIVE : LORRATIXCommandBase
    {
        public LORRATIXCommand_BTHACTIVE(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "BTHACTIVE", true) { }

        public int flag
        {
            get { return CampoInt(1, 0); }
        }
    }

    internal class LORRATIXCommand_GETCFG : LORRATIXCommandBase
    {
        public LORRATIXCommand_GETCFG(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "GETCFG", true) { }

        /// <summary>
        /// This is an overload, not a replacement. The inherited SendCommand() still sends plain
        /// "GETCFG" with no parameter id.
        /// </summary>
        public bool SendCommand(int idParametro)
        {
            // For example, idParametro 12 sends "GETCFG=12", and value then holds field 1 of the
            // reply.
            return Invia("GETCFG=" + Convert.ToString(idParametro));
        }

        public string value
        {
            get { return Campo(1); }
        }
    }

    internal class LORRATIXCommand_GETPIN : LORRATIXCommandBase
    {
        public LORRATIXCommand_GETPIN(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "GETPIN", true) { }

        public bool SendCommand(int pin)
        {
            return Invia("GETPIN=" + Convert.ToString(pin));
        }

        public string value
        {
            get { return Campo(1); }
        }
    }
    #endregion

    #region Comandi con parametri

    internal class LORRATIXCommand_SETCFG : LORRATIXCommandBase
    {
        public LORRATIXCommand_SETCFG(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "SETCFG") { }

        public bool SendCommand(int idParametro, string valore)
        {
            // For example, 7 and "abc" send "SETCFG=7,abc". valore goes out as it stands, and
            // because leggeValore is not set, an error reply still returns true.
            return Invia("SETCFG=" + Convert.ToString(idParametro) + "," + valore);
        }
    }

    internal class LORRATIXCommand_GSMTEST : LORRATIXCommandBase
    {
        public LORRATIXCommand_GSMTEST(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "GSMTEST") { }

        public bool SendCommand(bool abilita)
        {
            // The flag goes out as "1" or "0", for example "GSMTEST=1".
            return Invia("GSMTEST=" + (abilita ? "1" : "0"));
        }
    }

    internal class LORRATIXCommand_DIATEST : LORRATIXCommandBase
    {
        public LORRATIXCommand_DIATEST(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "DIATEST") { }

        public bool SendCommand(int stato)
        {
            return Invia("DIATEST=" + Convert.ToString(stato));
        }
    }

    internal class LORRATIXCommand_SETBAUD : LORRATIXCommandBase
    {
        public LORRATIXCommand_SETBAUD(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "SETBAUD") { }

        public bool SendCommand(int baudrate)
        {
            // For example, 115200 sends "SETBAUD=115200".
            return Invia("SETBAUD=" + Convert.ToString(baudrate));
        }
    }

    internal class LORRATIXCommand_DIAGTEST : LORRATIXCommandBase
    {
        public LORRATIXCommand_DIAGTEST(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "DIAGTEST") { }

        public bool SendCommand(bool abilita)
        {
            return Invia("DIAGTEST=" + (abilita ? "1" : "0"));
        }
    }

    internal class LORRATIXCommand_DEL : LORRATIXCommandBase
    {
        public LORRATIXCommand_DEL(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "DEL") { }

        public bool SendCommand(string nomeFile)
        {
            return Invia("DEL=" + nomeFile);
        }
    }

    internal class LORRATIXCommand_TBUSUPDT : LORRATIXCommandBase
    {
        public LORRATIXCommand_TBUSUPDT(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "TBUSUPDT") { }

        public bool SendCommand(string indirizzo, string nomeFile)
        {
            return Invia("TBUSUPDT=" + indirizzo + "," + nomeFile);
        }
    }

    internal class LORRATIXCommand_GPSRST : LORRATIXCommandBase
    {
        public LORRATIXCommand_GPSRST(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "GPSRST") { }

        public bool SendCommand(string tipoReset, string modo)
        {
            return Invia("GPSRST=" + tipoReset + "," + modo);
        }
    }

    /// <summary>
    /// Date and time in the layout DATETIME reads back: hhmmssDDMMYY.
    /// </summary>
    internal class LORRATIXCommand_SETDATETIME : LORRATIXCommandBase
    {
        public LORRATIXCommand_SETDATETIME(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "SETDATETIME") { }

        public bool SendCommand(DateTime data)
        {
            // HH is the 24-hour clock, so 2 pm is 14. yy keeps only the last two digits of the
            // year.
            return Invia("SETDATETIME=" + data.ToString("HHmmssddMMyy"));
        }
    }

    /// <summary>
    /// One Base64 packet of a file announced by STP ... PUT.
    /// </summary>
    internal class LORRATIXCommand_PCK : LORRATIXCommandBase
    {
        public LORRATIXCommand_PCK(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PCK") { }

        public bool SendCommand(int numPacket, string dati)
        {
            // For example, packet 3 sends "PCK=3," followed by the data.
            return Invia("PCK=" + Convert.ToString(numPacket) + "," + dati);
        }
    }

    /// <summary>
    /// Asks for one Base64 packet of a file announced by STP ... GET, as STP_GET does (",GET").
    /// </summary>
    internal class LORRATIXCommand_PCK_GET : LORRATIXCommandBase
    {
        /// <summary>
        /// The command text "PCK_GET" is what the inherited SendCommand() would send.
        /// SendCommand(int) sends "PCK=" instead. leggeValore is not set, so after an error reply
        /// SendCommand still returns true and code64Packet holds field 1 of that reply.
        /// </summary>
        public LORRATIXCommand_PCK_GET(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "PCK_GET") { }

        public bool SendCommand(int numPacket)
        {
            // For example, packet 5 sends "PCK=5,GET".
            return Invia("PCK=" + Convert.ToString(numPacket) + ",GET");
        }

        public string code64Packet
        {
            get { return Campo(1); }
        }
    }

    /// <summary>
    /// Success is errore "-2" (as STP's motivo), not "0".
    /// </summary>
    internal class LORRATIXCommand_DIAGDOMAP : LORRATIXCommandBase
    {
        public LORRATIXCommand_DIAGDOMAP(LORRATIX2SerialParser LORRATIXInstance) : base(LORRATIXInstance, "DIAGDOMAP") { }

        public bool SendCommand(string sistema, string variante, string cp5)
        {
            // The three-field form omits impianto. The four-field form puts impianto between
            // sistema and variante.
            return Invia("DIAGDOMAP=" + sistema + "," + variante + "," + cp5);
        }

        public bool SendCommand(string sistema, string impianto, string variante, string cp5)
        {
            return Invia("DIAGDOMAP=" + sistema + "," + impianto + "," + variante + "," + cp5);
        }

        /// <summary>
        /// This hides the base property rather than overriding it. Read through a
        /// LORRATIXCommandBase reference, a successful DIAGDOMAP still reports "0".
        /// </summary>
        public new string errore
        {
            // On error this falls back to the base rule: field 1, or "-1" when it is missing.
            get { return (LORRATIX2.CMD_ERROR ? base.errore : "-2"); }
        }
    }
    #endregion
}
