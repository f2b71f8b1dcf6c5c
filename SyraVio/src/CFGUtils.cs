using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Oggetto che gestisce la configurazione di ogni apparato
/// </summary>
class CFGUtils
{
    // NB - PER NUOVI CAMPI USARE ID VALIDI ("" se è un parametro con ID non valido)
    //      SE PRESENTI ID RIPETUTI IL SERVER SCARTA LA CONFIGURAZIONE
    //Numero posizioni GPS memorizzate su lorratix e da inviare al server
    private string NUMERO_POSIZIONI_GPS_INVIO_SERVER = "1";
    //Modalita spedizione batch rete home (0->disattivata; 1->attivata)
    private string MODALITA_BATCH_RETE_HOME = "0";
    //Verbosità LOG Seriali Esterne (0->low; 1->medium; 2->high)
    private string LOG_SERIALI_ESTERNE = "0";
    //Interfaccia Bluetooth (0->disattivata; 1->attivata)
    private string INTERFACCIA_BLUETOOTH = "0";
    //Abilitazione kit IBUTTON (0->disattivata; 1->attivata)
    private string ABILITA_KIT_IBUTTON = "0";
    //Abilitazione sblocco/blocco motore (0->disattivata; 1->attivata)
    private string BLOCCO_MOTORE = "0";
    //Input opzionale generico LORRATIX1 usato (0-> non usato; 1-> usato)
    private string INPUT_GENERICO1 = "0";
    //Input opzionale generico LORRATIX2 usato (0-> non usato; 1-> usato)
    private string INPUT_GENERICO2 = "0";
    //Input opzionale generico LORRATIX3 usato (0-> non usato; 1-> usato)
    private string INPUT_GENERICO3 = "0";
    //Abilitazione Interfaccia TMF Pulsante Generico Connesso (0->disattivata; 1->attivata)
    private string ITERFACCIA_TMF_PULSANTE_GENERICO = "0";
    //Abilitazione interfaccia TMF pulsante SOS (0->disabilitata; 1->abilitata)
    private string ITERFACCIA_TMF_PULSANTE_SOS = "0";
    //Abilitazione modo antifurto LORRATIX (0->disabilitato; 1->abilitato)
    private string ABILITA_MODO_ANTIFURTO = "0";
    //Abilitazione gestione output da 550 (0->disattivato; 1->abilitata)
    private string ABILITA_CONTROLLO_IO = "0";
    //Se gestione output abilitata, indico tipo di impianto
    private string CONTROLLO_IO_TIPO_IMPIANTO = "";
    //Abilita allarme tensione batteria troppo bassa
    private string ABILITA_ALARME_LOW_VBAIN = "0";
    //Abilita allarme tensione alimentazione troppo bassa
    private string ABILITA_ALARME_LOW_VPWR = "0";
    //Abilita allarme crash dopo 2g
    private string ABILITA_ALARME_CRASH = "0";
    //Abilita aanti manipolazione
    private string ENABLE_ALARM_TAMPERING = "0";
    //Abilita invio SMS allarmi (0->disabilitato; 1->abilitato)
    private string ABILITA_SMS_ALARMS = "0";
    //Abilita modo silente
    private string ABILITA_MODO_SILENTE = "0";
    //Lettura temperatura (0->disabilita; 1->abilita)
    private string ABILITA_LETTURA_TEMPERATURA = "0";
    //Soglia inferiore temperatura
    private string SOGLIA_INFERIORE_TEMPERATURA = "-40";
    //Soglia superiore temperatura
    private string SOGLIA_SUPERIORE_TEMPERATURA = "50";
    //Diagnosi Interfaccia comunicazione (0->disabilitata; 1->abilitata; 2->auto-detect)
    private string DIAGNOSI_INTERFACCIA_COMUNICAZIONE = "0";
    //Seriale interfaccia diagnosi
    private string SN_INTERFACCIA_DIAGNOSI = "";
    //Indirizzo Bluetooth interfaccia diagnosi
    private string BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI = "00:00:00:00:00:00";

    /// <summary>
    /// Costruttore calsse
    /// </summary>
    public CFGUtils()
    {
    }

    /// <summary>
    /// Creo File "CONFIG.MRK" in cartella indicata
    /// </summary>
    public bool CreateFile(string pathFile)
    {
        bool res = false;

        try
        {
            // The streams are closed only on the success path. If an exception occurs, it is
            // swallowed and the method returns false, with the file possibly left open and partly
            // written.
            FileStream fileStream = new FileStream(pathFile, FileMode.Create, FileAccess.Write, FileShare.Write);
            // The file is written in ASCII. Any non-ASCII character in a value is replaced by the
            // encoder, so the file bytes can differ from what the byte[] overload produces.
            StreamWriter streamWriter = new StreamWriter(fileStream, System.Text.Encoding.ASCII);

            // Every line has the form "ID=value" and ends with a single LF (0x0A), never CR LF.
            // The header warns that the server rejects the whole configuration if an ID appears
            // twice, so any new field needs an ID that is not already in this list.
            streamWriter.Write("14=" + NUMERO_POSIZIONI_GPS_INVIO_SERVER);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("17=" + MODALITA_BATCH_RETE_HOME);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("19=" + LOG_SERIALI_ESTERNE);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("27=" + INTERFACCIA_BLUETOOTH);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("28=" + ABILITA_KIT_IBUTTON);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("29=" + BLOCCO_MOTORE);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("30=" + INPUT_GENERICO1);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("31=" + INPUT_GENERICO2);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("32=" + INPUT_GENERICO3);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("33=" + ITERFACCIA_TMF_PULSANTE_GENERICO);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("34=" + ITERFACCIA_TMF_PULSANTE_SOS);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("35=" + ABILITA_MODO_ANTIFURTO);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("36=" + ABILITA_CONTROLLO_IO);
            streamWriter.Write(Convert.ToChar(0x0A));
            // CONTROLLO_IO_TIPO_IMPIANTO defaults to "", so by default this line is written as the
            // bare "38=".
            streamWriter.Write("38=" + CONTROLLO_IO_TIPO_IMPIANTO);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("53=" + ABILITA_ALARME_LOW_VBAIN);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("54=" + ABILITA_ALARME_LOW_VPWR);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("55=" + ABILITA_ALARME_CRASH);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("56=" + ENABLE_ALARM_TAMPERING);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("57=" + ABILITA_SMS_ALARMS);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("58=" + ABILITA_MODO_SILENTE);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("59=" + ABILITA_LETTURA_TEMPERATURA);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("60=" + SOGLIA_INFERIORE_TEMPERATURA);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("61=" + SOGLIA_SUPERIORE_TEMPERATURA);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("65=" + DIAGNOSI_INTERFACCIA_COMUNICAZIONE);
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write("66=" + SN_INTERFACCIA_DIAGNOSI);
            streamWriter.Write(Convert.ToChar(0x0A));
            // A null or empty address is written as "67=" with nothing after it. Appending null
            // directly would give the same text, so both paths produce an empty value.
            if (BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI == null || BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI == String.Empty)
            {
                streamWriter.Write("67=");
            }
            else
            {
                streamWriter.Write("67=" + BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI);
            }
            streamWriter.Write(Convert.ToChar(0x0A));

            // After the last field, a blank line followed by "@@@" ends the file. The same
            // terminator must stay identical in both CreateFile overloads.
            streamWriter.Write(Convert.ToChar(0x0A));
            streamWriter.Write(Convert.ToChar(0x40));
            streamWriter.Write(Convert.ToChar(0x40));
            streamWriter.Write(Convert.ToChar(0x40));

            streamWriter.Close();
            fileStream.Close();

            res = true;
        }
        catch
        {
        }

        return res;
    }

    /// <summary>
    /// Creo File "CONFIG.MRK" su uno stream
    /// </summary>
    public bool CreateFile(out byte[] data)
    {
        bool res = false;
        byte[] datTemp = null;

        string str = "";

        try
        {
            // This builds the same text as the file overload, field for field and in the same
            // order. A change made in one overload must also be made in the other.
            str += "14=" + NUMERO_POSIZIONI_GPS_INVIO_SERVER;
            str += Convert.ToChar(0x0A);
            str += "17=" + MODALITA_BATCH_RETE_HOME;
            str += Convert.ToChar(0x0A);
            str += "19=" + LOG_SERIALI_ESTERNE;
            str += Convert.ToChar(0x0A);
            str += "27=" + INTERFACCIA_BLUETOOTH;
            str += Convert.ToChar(0x0A);
            str += "28=" + ABILITA_KIT_IBUTTON;
            str += Convert.ToChar(0x0A);
            str += "29=" + BLOCCO_MOTORE;
            str += Convert.ToChar(0x0A);
            str += "30=" + INPUT_GENERICO1;
            str += Convert.ToChar(0x0A);
            str += "31=" + INPUT_GENERICO2;
            str += Convert.ToChar(0x0A);
            str += "32=" + INPUT_GENERICO3;
            str += Convert.ToChar(0x0A);
            str += "33=" + ITERFACCIA_TMF_PULSANTE_GENERICO;
            str += Convert.ToChar(0x0A);
            str += "34=" + ITERFACCIA_TMF_PULSANTE_SOS;
            str += Convert.ToChar(0x0A);
            str += "35=" + ABILITA_MODO_ANTIFURTO;
            str += Convert.ToChar(0x0A);
            str += "36=" + ABILITA_CONTROLLO_IO;
            str += Convert.ToChar(0x0A);
            str += "38=" + CONTROLLO_IO_TIPO_IMPIANTO;
            str += Convert.ToChar(0x0A);
            str += "53=" + ABILITA_ALARME_LOW_VBAIN;
            str += Convert.ToChar(0x0A);
            str += "54=" + ABILITA_ALARME_LOW_VPWR;
            str += Convert.ToChar(0x0A);
            str += "55=" + ABILITA_ALARME_CRASH;
            str += Convert.ToChar(0x0A);
            str += "56=" + ENABLE_ALARM_TAMPERING;
            str += Convert.ToChar(0x0A);
            str += "57=" + ABILITA_SMS_ALARMS;
            str += Convert.ToChar(0x0A);
            str += "58=" + ABILITA_MODO_SILENTE;
            str += Convert.ToChar(0x0A);
            str += "59=" + ABILITA_LETTURA_TEMPERATURA;
            str += Convert.ToChar(0x0A);
            str += "60=" + SOGLIA_INFERIORE_TEMPERATURA;
            str += Convert.ToChar(0x0A);
            str += "61=" + SOGLIA_SUPERIORE_TEMPERATURA;
            str += Convert.ToChar(0x0A);
            str += "65=" + DIAGNOSI_INTERFACCIA_COMUNICAZIONE;
            str += Convert.ToChar(0x0A);
            str += "66=" + SN_INTERFACCIA_DIAGNOSI;
            str += Convert.ToChar(0x0A);
            if (BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI == null || BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI == String.Empty)
            {
                str += "67=";
            }
            else
            {
                str += "67=" + BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI;
            }
            str += Convert.ToChar(0x0A);

            str += Convert.ToChar(0x0A);
            str += Convert.ToChar(0x40);
            str += Convert.ToChar(0x40);
            str += Convert.ToChar(0x40);

            // The text is encoded as UTF-8 rather than ASCII. The two outputs match only while
            // every value is ASCII.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            datTemp = encoding.GetBytes(str);

            res = true;
        }
        catch
        {
        }

        // data is null whenever the method returns false.
        data = datTemp;
        return res;
    }

    /// <summary>
    /// Settaggio/Gettaggio interfaccia bt
    /// </summary>
    public string InterfacciaBluetooth
    {
        set
        {
            INTERFACCIA_BLUETOOTH = value;
        }

        get
        {
            return INTERFACCIA_BLUETOOTH;
        }
    }

    /// <summary>
    /// Settaggio/Gettaggio LogSerialiEsterne
    /// </summary>
    public string LogSerialiEsterne
    {
        set
        {
            LOG_SERIALI_ESTERNE = value;
        }

        get
        {
            return LOG_SERIALI_ESTERNE;
        }
    }
    
    /// <summary>
    /// Settaggio/Gettaggio seriale interfaccia diagnosi
    /// </summary>
    public string SNInterfacciaDiagnosi
    {
        set
        {
            SN_INTERFACCIA_DIAGNOSI = value;
        }
        get
        {
            return SN_INTERFACCIA_DIAGNOSI;
        }
    }

    /// <summary>
    /// Settaggio/Gettaggio indirizzo Bluetooth interfaccia diagnosi
    /// </summary>
    public string BluetoothAddressInterfacciaDiagnosi
    {
        set
        {
            BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI = value;
        }
        get
        {
            return BLUETOOTH_ADDRESS_INTERFACCIA_DIAGNOSI;
        }
    }

    /// <summary>
    /// Settaggio/Gettaggio diagnosi interfaccia comunicazione
    /// </summary>
    public string DiagnosiInterfacciaComunicazione
    {
        set
        {
            DIAGNOSI_INTERFACCIA_COMUNICAZIONE = value;
        }
        get
        {
            return DIAGNOSI_INTERFACCIA_COMUNICAZIONE;
        }
    }

    /// <summary>
    /// Settaggio/Gettaggio AbilitaKitIButton
    /// </summary>
    public string AbilitaKitIButton
    {
        set
        {
            ABILITA_KIT_IBUTTON = value;
        }
        get
        {
            return ABILITA_KIT_IBUTTON;
        }
    }

    /// <summary>
    /// Settaggio/Gettaggio InputGenerico3
    /// </summary>
    public string InputGenerico3
    {
        set
        {
            INPUT_GENERICO3 = value;
        }
        get
        {
            return INPUT_GENERICO3;
        }
    }
}
