using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using SyraVio;
using GPS_NMEA;


  namespace SyraVio
{
    /// <summary>
    /// Facade over the serial parser: wraps each device command in a method that returns true on
    /// success, and turns incoming lines into LORRATIXEventArgs events for the user interface.
    /// </summary>
    public class LORRATIXComand
    {
        #region public enum and class and delegate ********************************************************************
        /// <summary>
        /// Payload of NewLORRATIXFix. Sentence holds the raw line, a "sent/total" progress string, or is
        /// empty for a completed GSV set.
        /// </summary>
        public class LORRATIXEventArgs : EventArgs
        {
            public LORRATIXEventType TypeOfEvent;
            public string Sentence;
         
        }

        // Satelit Data
        public class Satellite
        {
            public string PRN;
            public byte Elevation;
            public short Azimuth;
            public byte SNR;
        }

        public delegate void NewLORRATIXFixHandler(Object sender, LORRATIXEventArgs e);
        #endregion
        #region private attribute  ************************************************************************************
        /// <summary>
        /// Handed to the parser as MaxTimesSendCmd, so each low-level command is sent once. The STP
        /// and PCK wrappers add their own loop of up to 3 attempts.
        /// </summary>
        private const int MAXTRY = 1;
        /// <summary>
        /// Reply timeout in milliseconds for every command sent through the parser.
        /// </summary>
        private const int TIMEOUT_EVENT = 5000;
        /// <summary>
        /// Number of Base64 characters per PCK packet. It is a multiple of 4, so every full packet
        /// carries whole Base64 groups.
        /// </summary>
        private const int DIM_PACKETS_FILE = 88;
        /// <summary>
        /// Fixed read buffer for TBUS update files (480 KiB). Files are read into it in a single
        /// call.
        /// </summary>
        private const int DIM_SW_BUF = 480 * 1024;
        // event declaration
        public event NewLORRATIXFixHandler NewLORRATIXFix;
        /// <summary>
        /// Private relay for events. When a Parent control is set, events go through here to
        /// LORRATIXEventHandler so they are raised via the control rather than on the receiving thread.
        /// </summary>
        event NewLORRATIXFixHandler _NewLORRATIXFix;
        // Control used as invoker for events
        Control _Parent = null;
        // Serial Port
        LORRATIX2SerialParser LORRATIX2 = null;
        // NMEA-sentence objects. Will be populated by the GPS when available
        GPS_NMEA.GPRMC GPRMC = null;
        GPS_NMEA.GPGGA GPGGA = null;
        GPS_NMEA.GPGSV GPGSV = null;
        GPS_NMEA.GPGSA GPGSA = null;
        GPS_NMEA.GPGLL GPGLL = null;
        GPS_NMEA.GPTXT GPTXT = null;
        GPS_NMEA.HWMON HWMON = null;
        private Log Log;
        string pathFileLOG = "";
        #endregion
        #region constructor *******************************************************************************************
        /// <summary>
        /// Parent may be null. In that case events are raised directly on the thread that received
        /// the data.
        /// </summary>
        public LORRATIXComand(Control Parent)
        {
            Init(Parent);
        }
        #endregion
        #region private methods ***************************************************************************************
        private void Init(Control Parent)
        {
            _Parent = Parent;
            LORRATIX2 = new LORRATIX2SerialParser();
            // This timeout applies to every command, and the note says file transfers need a
            // larger one. File sends use this same value unless MaxTimeoutWaitRx is changed.
            LORRATIX2.MaxTimeoutWaitRx = TIMEOUT_EVENT;  // timeout di risposta per ogni comando inviato, per l'invio di file timeout deve essere superiore
            LORRATIX2.MaxTimesSendCmd = MAXTRY;
            // All traffic from the parser arrives through LORRATIXDataEventHandler: plain log, connect
            // and line events are forwarded, and NMEA sentences are parsed first.
            LORRATIX2.NewLORRATIXData +=
                new LORRATIX2SerialParser.NewLORRATIXDataHandler(LORRATIXDataEventHandler);
            // This relay is always subscribed, so the "_NewLORRATIXFix != null" checks below reduce to
            // whether a Parent is set.
            _NewLORRATIXFix += new NewLORRATIXFixHandler(LORRATIXEventHandler);
          

            // Init all data-objects. Otherwise, NULL-exceptions until fix aquired
            GPRMC = new GPRMC();
            GPGGA = new GPGGA();
            GPGSA = new GPGSA();
            GPGLL = new GPGLL();
            GPGSV = new GPGSV();
            GPTXT = new GPTXT();
            HWMON = new GPS_NMEA.HWMON();

            // The sentence objects above are created empty so that the public getters can be read
            // before any sentence has arrived.
            Log = new Log();
        }

        /// <summary>
        /// Wraps the event in a ControlInvoker bound to the parent control, so subscribers of
        /// NewLORRATIXFix run through that control.
        /// </summary>
        private void LORRATIXEventHandler(object sender, LORRATIXEventArgs e)
        {
            ControlInvoker invoker = new ControlInvoker(_Parent);
            invoker.Invoke(new MethodCallInvoker(ReturnEvent), e);
        }


        /// <summary>
        /// Unpacks the single argument packed by LORRATIXEventHandler. arguments[0] must be a
        /// LORRATIXEventArgs.
        /// </summary>
        private void ReturnEvent(object[] arguments)
        {
            LORRATIXEventArgs e = (LORRATIXEventArgs)arguments[0];

            if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }







        /// <summary>
        /// Pattern used throughout: if a Parent is set, the event goes through the relay; otherwise
        /// NewLORRATIXFix is raised directly, and nothing happens if it has no subscribers.
        /// </summary>
        private void LORRATIXDataEventHandler(Object sender, LORRATIX2SerialParser.LORRATIXEventArgs e)
        {
            LORRATIXEventArgs e1 = null; 
            switch (e.TypeOfEvent)
            {
            case LORRATIXEventType.LOG:
                e1 = new LORRATIXEventArgs();
                e1.TypeOfEvent = LORRATIXEventType.LOG;
                e1.Sentence = e.Sentence;
                if (_Parent != null && _NewLORRATIXFix != null)
                {
                    _NewLORRATIXFix(this, e1);
                }
                else if (NewLORRATIXFix != null)
                {
                    NewLORRATIXFix(this, e1);
                }
                break;
            case LORRATIXEventType.CONNECT:
                e1 = new LORRATIXEventArgs();
                e1.TypeOfEvent = LORRATIXEventType.CONNECT;
                e1.Sentence = e.Sentence;
                if (_Parent != null && _NewLORRATIXFix != null)
                {
                    _NewLORRATIXFix(this, e1);
                }
                else if (NewLORRATIXFix != null)
                {
                    NewLORRATIXFix(this, e1);
                }
                break;
            case LORRATIXEventType.NEWLINE:
                e1 = new LORRATIXEventArgs();
                e1.TypeOfEvent = LORRATIXEventType.NEWLINE;
                e1.Sentence = e.Sentence;
                if (_Parent != null && _NewLORRATIXFix != null)
                {
                    _NewLORRATIXFix(this, e1);
                }
                else if (NewLORRATIXFix != null)
                {
                    NewLORRATIXFix(this, e1);
                }
                break;
            // NMEA types update the matching cached object before the event fires, so handlers
            // read the new values through the properties.
            case LORRATIXEventType.GPRMC:
                ParseRMC(e.Sentence);
                break;
            case LORRATIXEventType.GPGGA:
                ParseGGA(e.Sentence);
                break;
            case LORRATIXEventType.GPGLL:
                ParseGLL(e.Sentence);
                break;
            case LORRATIXEventType.GPGSA:
                ParseGSA(e.Sentence);
                break;
            case LORRATIXEventType.GPGSV:
                ParseGSV(e.Sentence);
                break;
            case LORRATIXEventType.GPTXT:
                ParseTXT(e.Sentence);
                break;
            case LORRATIXEventType.HWMON:
                ParseHWMON(e.Sentence);
                break;
            }
        }
        /// <summary>
        /// The Sentence format is "sent/total" in Base64 characters, not file bytes. Example:
        /// "2200/8000".
        /// </summary>
        private void notifyProgress(int bytesSent, int totalBytes)
        {
            LORRATIXEventArgs e1 = new LORRATIXEventArgs();
            e1.TypeOfEvent = LORRATIXEventType.PROGRESS;
            e1.Sentence = Convert.ToString(bytesSent) + "/" + Convert.ToString(totalBytes);
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e1);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e1);
            }
        }
        /// <summary>
        /// apri connessione 
        /// </summary>
        public bool connect(ref string error)
        {
            return LORRATIX2.connect(ref error);
        }
        /// <summary>
        /// chiudi connessione  
        /// </summary>
        public void disconnect()
        {
            Log.WriteLOG(pathFileLOG, "disconnect call");
            LORRATIX2.disconnect();
        }

        /// <summary>
        /// Short-circuits, so no send is attempted while the link is down.
        /// </summary>
        private bool SendCommand(int cmd)
        {
            return (LORRATIX2.IsConnect && LORRATIX2.SendCmd(cmd));
        }
        #region update
        /// <summary>
        /// invia file di aggiornamento di sistema 
        /// </summary>
        /// <param name="filePath">percorso completo del file .SWU</param>
        /// <returns>esito</returns>
        public bool SendFileUpdateLORRATIXNano(string filePath)
        {
            // 1. verifico esistenza e lettura file
            FileInfo f = null;
            string fileName = "";

            try
            {
                f = new FileInfo(filePath);
                if (!f.Exists)
                {
                    Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateLORRATIXNano: file not exist");
                    return false;
                }

                fileName = f.Name;
            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateLORRATIXNano: " + ex.ToString());
                return false;
            }


            // 2. invio file in formato Base64 mediante pacchetti di X dati
            string encodeStr = "";
            int countPackets = 0;
            int restPackets = 0;
            int totalPackets = 0;
            try
            {
                encodeStr = Encode64(filePath);
                // An empty result means reading or encoding failed. An empty file also encodes to
                // "", so it is refused here.
                if (encodeStr == "")
                {
                    return false;
                }

                // Worked example: 200 encoded characters gives 200 / 88 = 2 full packets and a
                // 24-character remainder, so 3 packets in total.
                countPackets = encodeStr.Length / DIM_PACKETS_FILE;
                restPackets = (encodeStr.Length - (countPackets * DIM_PACKETS_FILE));
                totalPackets = (restPackets > 0 ? countPackets + 1 : countPackets);

                int motivo = -3;
                // The device must accept the STP header, with the total packet count, before any
                // PCK is sent.
                if (!SendCommand_STP(0, fileName, totalPackets, ref motivo))
                {
                    Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateLORRATIXNano: SendCommand_STP: false");
                    return false;
                }
                string strData = "";
                motivo = -3;
                int id = 0;
                for (int c = 1; c <= totalPackets; c++)
                {
                    // Only the last packet may be shorter than DIM_PACKETS_FILE. When the length
                    // divides evenly, the last packet is full size.
                    if (c == totalPackets && restPackets > 0)
                    {
                        strData = encodeStr.Substring(id, restPackets);
                    }
                    else
                    {
                        strData = encodeStr.Substring(id, DIM_PACKETS_FILE);
                    }
                    if (!SendCommand_PCK(c, strData, ref motivo))
                    {
                        Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateLORRATIXNano: SendCommand_PCK: false");
                        return false;
                    }
                    // id tracks how many characters have been sent. Progress is reported every 25
                    // packets (2200 characters) and always after the last packet.
                    if (c == totalPackets)
                    {
                        id += restPackets;
                        notifyProgress(id, encodeStr.Length);
                    }
                    else
                    {
                        id += DIM_PACKETS_FILE;
                        if (c % 25 == 0)
                        {
                            notifyProgress(id, encodeStr.Length);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateLORRATIXNano: " + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the whole buffer through data, not just the bytes read. The caller gets
        /// DIM_SW_BUF bytes with the file at the start.
        /// </summary>
        private bool ReadFileUpdateTBUS(string filePath, ref byte[] data)
        {
            byte[] buf = new byte[DIM_SW_BUF];
            int dim = 0;
            bool result = true;
            try
            {
                Stream fs = File.OpenRead(filePath);
                dim = (int)fs.Length;
                fs.Read(buf, 0, dim);

                // The CRC-1021 over the file, seeded with 0xAA55, must come out as 0. This holds
                // when the file ends with its own matching CRC. Any other value marks the file as
                // invalid.
                ushort crc = Crc.crc_1021(buf, dim, (ushort)0xAA55);
                if (crc != 0)
                {
                    result = false;
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                result = false;
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: " + ex.ToString());
            }
            data = buf;
            return result;
        }
        /// <summary>
        /// Same CRC check without returning the buffer. It is used only to validate a TBUS file
        /// before sending it.
        /// </summary>
        private bool ReadFileUpdateTBUS(string filePath)
        {
            byte[] buf = new byte[DIM_SW_BUF];
            int dim = 0;
            bool result = true;
            try
            {
                Stream fs = File.OpenRead(filePath);
                dim = (int)fs.Length;
                fs.Read(buf, 0, dim);

                ushort crc = Crc.crc_1021(buf, dim, (ushort)0xAA55);
                if (crc != 0)
                {
                    result = false;
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                result = false;
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: " + ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// invia file di aggiornamento TBUS 
        /// </summary>
        /// <param name="filePath">percorso completo del file .SWU</param>
        /// <returns>esito</returns>
        public bool SendFileUpdateTBUS(string filePath)
        {
            // 1. verifico esistenza e lettura file
            FileInfo f = null;
            string fileName = "";

            try
            {
                f = new FileInfo(filePath);
                if (!f.Exists)
                {
                    Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: file not exist");
                    return false;
                }

                fileName = f.Name;

                // Validation happens before encoding, so a file with a bad CRC never reaches the
                // device.
                if (!ReadFileUpdateTBUS(filePath))
                {
                    Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: ReadFileUpdateTBUS: false");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: " + ex.ToString());
                return false;
            }


            // 2. invio file in formato Base64 mediante pacchetti di X dati
            string encodeStr = "";
            int countPackets = 0;
            int restPackets = 0;
            int totalPackets = 0;
            try
            {
                encodeStr = Encode64(filePath);
                if (encodeStr == "")
                {
                    return false;
                }

                countPackets = encodeStr.Length / DIM_PACKETS_FILE;
                restPackets = (encodeStr.Length - (countPackets * DIM_PACKETS_FILE));
                totalPackets = (restPackets > 0 ? countPackets + 1 : countPackets);

                int motivo = -3;
                if (!SendCommand_STP(0, fileName, totalPackets, ref motivo))
                {
                    Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: SendCommand_STP: false");
                    return false;
                }
                string strData = "";
                motivo = -3;
                int id = 0;
                for (int c = 1; c <= totalPackets; c++)
                {
                    if (c == totalPackets && restPackets > 0)
                    {
                        strData = encodeStr.Substring(id, restPackets);
                    }
                    else
                    {
                        strData = encodeStr.Substring(id, DIM_PACKETS_FILE);
                    }
                    if (!SendCommand_PCK(c, strData, ref motivo))
                    {
                        Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: SendCommand_PCK: false");
                        return false;
                    }
                    if (c == totalPackets)
                    {
                        id += restPackets;
                        notifyProgress(id, encodeStr.Length);
                    }
                    else
                    {
                        id += DIM_PACKETS_FILE;
                        if (c % 25 == 0)
                        {
                            notifyProgress(id, encodeStr.Length);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFileUpdateTBUS: " + ex.ToString());
                return false;
            }

            return true;
        }
        #endregion
        #region utility file
        /// <summary>
        /// Reads the whole file into memory and returns its Base64 form. It returns "" on any read
        /// error.
        /// </summary>
        private string Encode64(string filePath)
        {
            FileStream f;
            Byte[] data;

            try
            {
                f = new FileStream(filePath, FileMode.Open,  FileAccess.Read);
                data = new Byte[f.Length];
                f.Read(data, 0, (int)f.Length);
                f.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.Encode64: " + ex.ToString());
                return "";
            }

            string encodedData; 
            try
            {
                encodedData = Convert.ToBase64String(data, 0, data.Length);
                return encodedData;
            }
            catch (ArgumentNullException)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.Encode64: ArgumentNullException");
                return "";
            }
        }
        /// <summary>
        /// Returns "" if binaryData is null. Other exceptions propagate to the caller.
        /// </summary>
        private string Encode64(byte[] binaryData)
        {
            try
            {
                string encodedData = Convert.ToBase64String(binaryData, 0, binaryData.Length);
                return encodedData;
            }
            catch (ArgumentNullException)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.Encode64: ArgumentNullException");
                return "";
            }
        }
        /// <summary>
        /// invia file 
        /// </summary>
        /// <param name="target">identificativo periferica 255 immissione dati in seriale</param>
        /// <param name="filePath">percorso completo del file</param>
        /// <returns>esito</returns>
        public bool SendFile(int target, string filePath)
        {
            // 1. verifico esistenza e lettura file
            FileInfo f = null;
            string fileName = "";

            try
            {
                f = new FileInfo(filePath);
                if (!f.Exists)
                {
                    return false;
                }

                fileName = f.Name;

                // The part from the first '_' up to the extension is dropped. Example:
                // "CFG_0012.TXT" is sent as "CFG.TXT". A name with '_' but no '.' throws here, and
                // the method returns false.
                int i = fileName.IndexOf('_');
                if (i != -1)
                {
                    int j = fileName.LastIndexOf('.');
                    int len = fileName.Length - j;
                    string str = fileName.Substring(0, i) + fileName.Substring(j, len);
                    fileName = str;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFile: " + ex.ToString());
                return false;
            }


            // 2. invio file in formato Base64 mediante pacchetti di 88 dati
            string encodeStr = "";
            int countPackets = 0;
            int restPackets = 0;
            int totalPackets = 0;
            try
            {
                encodeStr = Encode64(filePath);
                if (encodeStr == "")
                {
                    return false;
                }

                countPackets = encodeStr.Length / DIM_PACKETS_FILE;
                restPackets = (encodeStr.Length - (countPackets * DIM_PACKETS_FILE));
                totalPackets = (restPackets > 0 ? countPackets + 1 : countPackets);

                int motivo = -3;
                if (!SendCommand_STP(target, fileName, totalPackets, ref motivo))
                {
                    Log.WriteLOG(pathFileLOG, "SendCommand_STP: false");
                    return false;
                }
                string strData = "";
                motivo = -3;
                int id = 0;
                for (int c = 1; c <= totalPackets; c++)
                {
                    if (c == totalPackets && restPackets > 0)
                    {
                        strData = encodeStr.Substring(id, restPackets);
                    }
                    else
                    {
                        strData = encodeStr.Substring(id, DIM_PACKETS_FILE);
                    }
                    if (!SendCommand_PCK(c, strData, ref motivo))
                    {
                        Log.WriteLOG(pathFileLOG, "SendCommand_PCK: false");
                        return false;
                    }
                    if (c == totalPackets)
                    {
                        id += restPackets;
                        notifyProgress(id, encodeStr.Length);
                    }
                    else
                    {
                        id += DIM_PACKETS_FILE;
                        if (c % 25 == 0)
                        {
                            notifyProgress(id, encodeStr.Length);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFile: " + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// invia file 
        /// </summary>
        /// <param name="target">identificativo periferica 255 immissione dati in seriale</param>
        /// <param name="fileName">nome del file</param>
        /// <param name="Filebuf">contenuto del file</param>
        /// <returns>esito</returns>
        public bool SendFile(int target, string fileName, byte[] Filebuf)
        {
           
            // 2. invio file in formato Base64 mediante pacchetti di 88 dati
            string encodeStr = "";
            int countPackets = 0;
            int restPackets = 0;
            int totalPackets = 0;
            try
            {
                encodeStr = Encode64(Filebuf);
                if (encodeStr == "")
                {
                    return false;
                }

                countPackets = encodeStr.Length / DIM_PACKETS_FILE;
                restPackets = (encodeStr.Length - (countPackets * DIM_PACKETS_FILE));
                totalPackets = (restPackets > 0 ? countPackets + 1 : countPackets);

                int motivo = -3;
                if (!SendCommand_STP(target, fileName, totalPackets, ref motivo))
                {
                    Log.WriteLOG(pathFileLOG, "SendCommand_STP: false");
                    return false;
                }
                string strData = "";
                motivo = -3;
                int id = 0;
                for (int c = 1; c <= totalPackets; c++)
                {
                    if (c == totalPackets && restPackets > 0)
                    {
                        strData = encodeStr.Substring(id, restPackets);
                    }
                    else
                    {
                        strData = encodeStr.Substring(id, DIM_PACKETS_FILE);
                    }
                    // Pause of 10 ms between packets. It is the only transfer path that waits
                    // before each PCK.
                    Thread.Sleep(10);
                    if (!SendCommand_PCK(c, strData, ref motivo))
                    {
                        Log.WriteLOG(pathFileLOG, "SendCommand_PCK: false");
                        return false;
                    }
                    // Only used to slice the next packet. After the last packet it may exceed the
                    // string length, which is harmless because the loop ends.
                    id += DIM_PACKETS_FILE;

                }

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.SendFile: " + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// ricevi file 
        /// </summary>
        /// <param name="target">identificativo periferica 255 immissione dati in seriale</param>
        /// <param name="fileName">nome del file da ricevere</param>
        /// <param name="filePathOut">percorso completo del file da scrivere</param>
        /// <returns>esito</returns>
        public bool ReceiveFile(int target, string fileName, string filePathOut)
        {
            string dataBase64 = "";

            if (fileName == "")
            {
                return false;
            }

            int numPackets = 0;
            int motivo = -3;
            // numPackets is set only when the device accepts, that is when motivo is -2.
            if (!SendCommand_STP_GET(target, fileName, ref numPackets, ref motivo))
            {
                return false;
            }

            string message = "";
            motivo = -3;
            for (int c = 1; c <= numPackets; c++)
            {
                if (!SendCommand_PCK_GET(c, ref message, ref motivo))
                {
                    return false;
                }
                // Packets are joined in order. A missing or reordered packet corrupts the decode,
                // which is then caught as a failure.
                dataBase64 += message;
            }
            try
            {
                Byte[] bFile =  Convert.FromBase64String(dataBase64);
                // FileMode.Create overwrites an existing output file. The file is written only
                // after the full content has decoded.
                FileStream fileSW = new FileStream(filePathOut, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                fileSW.Write(bFile, 0, bFile.Length);
                fileSW.Close();

            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.ReceiveFile: " + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// ricevi file 
        /// </summary>
        /// <param name="target">identificativo periferica 255 immissione dati in seriale</param>
        /// <param name="fileName">nome del file da ricevere</param>
        /// <param name="Filebuf">contenuto del file ricevuto</param>
        /// <returns>esito</returns>
        public bool ReceiveFile(int target, string fileName, out byte[] Filebuf)
        {
            string dataBase64 = "";

            if (fileName == "")
            {
                Filebuf = new byte[0];
                return false;
            }

            int numPackets = 0;
            int motivo = -3;
            if (!SendCommand_STP_GET(target, fileName, ref numPackets, ref motivo))
            {
                Filebuf = new byte[0];
                return false;
            }

            string message = "";
            motivo = -3;
            for (int c = 1; c <= numPackets; c++)
            {
                if (!SendCommand_PCK_GET(c, ref message, ref motivo))
                {
                    Filebuf = new byte[0];
                    return false;
                }
                dataBase64 += message;
            }
            try
            {
                Byte[] bFile = Convert.FromBase64String(dataBase64);
                Filebuf = bFile;
            }
            catch (Exception ex)
            {
                Log.WriteLOG(pathFileLOG, "LORRATIXComand.ReceiveFile: " + ex.ToString());
                Filebuf = new byte[0];
                return false;
            }

            return true;
        }
        #endregion
        #region comands ***********************************************************************************************
        /// <summary>
        /// comando 'VER' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="strVer">versione</param>
        /// <param name="strNameOS">nome</param>
        /// <returns>risultato</returns>
        public bool SendCommand_VER(ref string strVer, ref string strNameOS)
        {
            LORRATIXCommand_VER cmdVer = new LORRATIXCommand_VER(LORRATIX2);
            if (cmdVer.SendCommand())
            {
                strVer = cmdVer.versione;
                strNameOS = cmdVer.nome;
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'RSERIE' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="strNumSerie">Serial number </param>
        /// <returns>risultato</returns>
        public bool SendCommand_RSERIE(ref string strNumSerie)
        {
            LORRATIXCommand_RSERIE cmdRSERIE = new LORRATIXCommand_RSERIE(LORRATIX2);
            if (cmdRSERIE.SendCommand())
            {
                strNumSerie = cmdRSERIE.numserie;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'SETCFG' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="idParameter">id parametro</param>
        /// <param name="strValue">valore</param>
        /// <returns>risultato</returns>
        public bool SendCommand_SETCFG(int idParameter, string strValue)
        {
            LORRATIXCommand_SETCFG cmdSETCFG = new LORRATIXCommand_SETCFG(LORRATIX2);
            if (cmdSETCFG.SendCommand(idParameter, strValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GETCFG' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="idParameter">id paramtro</param>
        /// <param name="strValue">valore </param>
        /// <returns>risultato</returns>
        public bool SendCommand_GETCFG(int idParameter, ref string strValue)
        {
            LORRATIXCommand_GETCFG cmdGETCFG = new LORRATIXCommand_GETCFG(LORRATIX2);
            if (cmdGETCFG.SendCommand(idParameter))
            {
                strValue = cmdGETCFG.value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'LOGON' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>risultato</returns>
        public bool SendCommand_EXT_LOGON()
        {  
            LORRATIXCommand_EXT_LOGON cmdEXTLOGON = new LORRATIXCommand_EXT_LOGON(LORRATIX2);
            if (cmdEXTLOGON.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'LOGOFF' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>risultato</returns>
        public bool SendCommand_EXT_LOGOFF()
        {
            LORRATIXCommand_EXT_LOGOFF cmdEXTLOGOFF = new LORRATIXCommand_EXT_LOGOFF(LORRATIX2);
            if (cmdEXTLOGOFF.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'DATETIME' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="dateTime">ritrnara data e ora </param>
        /// <param name="errore">risultato della commando</param>
        /// <returns>risultato</returns>
        public bool SendCommand_DATETIME(ref DateTime dateTime, ref string errore)
        {
            LORRATIXCommand_DATETIME cmdDATETIME = new LORRATIXCommand_DATETIME(LORRATIX2);
            if (cmdDATETIME.SendCommand())
            {
                dateTime  = cmdDATETIME.dateTime;
                errore = cmdDATETIME.errore;
                // A successful exchange alone is not enough: true is returned only when the device
                // reports errore "0". dateTime is still updated in the other case.
                if (errore == "0")
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// comando 'STP' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="target">target del fie in LORA 255 dato in seriale </param>
        /// <param name="fileName">nome del file</param>
        /// <param name="numPackets">numero pacchetti in cui è stato diviso il file</param>
        /// <param name="motivo">esito</param>
        /// <returns>risultato</returns>
        public bool SendCommand_STP(int target, string fileName, int numPackets, ref int motivo)
        {
            bool result = false;
            int nrTentativi = 0; 
            do
            {
                LORRATIXCommand_STP cmdSTP = new LORRATIXCommand_STP(LORRATIX2);
                if (cmdSTP.SendCommand(target, fileName, numPackets))
                {
                    motivo = cmdSTP.motivo;

                    // -2 is the only motivo treated as acceptance. Any other value is left in
                    // motivo for the caller.
                    if (motivo == -2)
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(10);
                nrTentativi++;
                result = false;
            }
            while (nrTentativi < 3);

            return result;
        }
        /// <summary>
        /// comando 'STP' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="target">target del fie in LORA 255 dato in seriale  </param>
        /// <param name="fileName">nome file</param>
        /// <param name="numPackets">numero pacchetti in cui è stato diviso il file </param>
        /// <param name="motivo">esito</param>
        /// <returns>rusultato</returns>
        public bool SendCommand_STP_GET(int target, string fileName, ref int numPackets, ref int motivo)
        {
            bool result = false;
            int nrTentativi = 0;
            do
            {
                LORRATIXCommand_STP_GET cmdSTP_GET = new LORRATIXCommand_STP_GET(LORRATIX2);
                if (cmdSTP_GET.SendCommand(target, fileName))
                {
                    motivo = cmdSTP_GET.motivo;

                    if (motivo == -2)
                    {
                        numPackets = cmdSTP_GET.numPackets;
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(10);
                nrTentativi++;
                result = false;
            }
            while (nrTentativi < 3);

            return result;
        }
        /// <summary>
        /// comando 'PCK' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="numPacket">identificativo pacchetto </param>
        /// <param name="data">dati del pacchetto codificati in BASE64</param>
        /// <param name="motivo">esito</param>
        public bool SendCommand_PCK(int numPacket, string data, ref int motivo)
        {
            bool result = false;
            int nrTentativi = 0;
            do
            {
                LORRATIXCommand_PCK cmdPCK = new LORRATIXCommand_PCK(LORRATIX2);
                if (cmdPCK.SendCommand(numPacket, data))
                {
                    motivo = cmdPCK.motivo;

                    if (motivo == -2)
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(10);
                nrTentativi++;
                result = false;
            }
            while (nrTentativi < 3);

            return result;
        }
        /// <summary>
        /// comando 'PCK' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="numPacket">identificativo pacchetto</param>
        /// <param name="data">dati del pacchetto codificati in BASE64</param>
        /// <param name="motivo">esito</param>
        public bool SendCommand_PCK_GET(int numPacket, ref string data, ref int motivo)
        {
            bool result = false;
            int nrTentativi = 0;
            do
            {
                LORRATIXCommand_PCK_GET cmdPCK_GET = new LORRATIXCommand_PCK_GET(LORRATIX2);
                if (cmdPCK_GET.SendCommand(numPacket))
                {
                    motivo = cmdPCK_GET.motivo;

                    if (motivo == -2)
                    {
                        data = cmdPCK_GET.code64Packet;
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                System.Threading.Thread.Sleep(10);
                nrTentativi++;
                result = false;
            }
            while (nrTentativi < 3);

            return result;
        }
        /// <summary>
        /// comando 'CALL' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_CALL()
        {
            LORRATIXCommand_CALL cmdCALL = new LORRATIXCommand_CALL(LORRATIX2);
            if (cmdCALL.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'STATUS' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="Status">stato</param>
        /// <param name="strMode">modalità</param>
        /// <returns>esito</returns>
        public bool SendCommand_STATUS(ref int Status, ref string strMode)
        {
            LORRATIXCommand_STATUS cmdSTATUS = new LORRATIXCommand_STATUS(LORRATIX2);
            if (cmdSTATUS.SendCommand())
            {
                Status = cmdSTATUS.status;
                strMode = cmdSTATUS.mode;
                return true;
            }

            return false;
        }

         /// <summary>
        /// comando 'GPSSTAT' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="gpsfix">GPS Fix: 0 off, 1,2 o 3 dimensionalità del fix, -1err</param>
        /// <returns>esito</returns>
        public bool SendCommand_GPSSTAT(ref int gpsfix)
        {
            LORRATIXCommand_GPSSTAT cmdGPSSTAT = new LORRATIXCommand_GPSSTAT(LORRATIX2);
            if (cmdGPSSTAT.SendCommand())
            {
                gpsfix = cmdGPSSTAT.gpsfix;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'RIMEI' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="strImei">codice univoco </param>
        /// <returns>esito</returns>
        public bool SendCommand_RIMEI(ref string strImei)
        {
            LORRATIXCommand_RIMEI cmdRIMEI = new LORRATIXCommand_RIMEI(LORRATIX2);
            if (cmdRIMEI.SendCommand())
            {
                strImei = cmdRIMEI.imei;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'CCID' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="strCcid">codice univoco del container del apparato</param>
        /// <returns>risultato</returns>
        public bool SendCommand_CCID(ref string strCcid)
        {
            LORRATIXCommand_CCID cmdCCID = new LORRATIXCommand_CCID(LORRATIX2);
            if (cmdCCID.SendCommand())
            {
                strCcid = cmdCCID.ccid;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'CSQ' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <param name="level">intensità del segnale</param>
        /// <returns>risultato</returns>
        public bool SendCommand_CSQ(ref int level)
        {
            LORRATIXCommand_CSQ cmdCSQ = new LORRATIXCommand_CSQ(LORRATIX2);
            if (cmdCSQ.SendCommand())
            {
                level = cmdCSQ.level;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GETPOS' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>risultato</returns>
        public bool SendCommand_GETPOS()
        {
            LORRATIXCommand_GETPOS cmdGETPOS = new LORRATIXCommand_GETPOS(LORRATIX2);
            if (cmdGETPOS.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'PI_START' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_PI_START()
        {
            LORRATIXCommand_PI_START cmdPI_START = new LORRATIXCommand_PI_START(LORRATIX2);
            if (cmdPI_START.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'PI_DOMAP' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_PI_DOMAP()
        {
            LORRATIXCommand_PI_DOMAP cmdPI_DOMAP = new LORRATIXCommand_PI_DOMAP(LORRATIX2);
            if (cmdPI_DOMAP.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'PI_MAP' se il dispositivo è in LORRATIX.HALT
        /// </summary>
        /// <returns>risultato</returns>
        public bool SendCommand_PI_MAP()
        {
            LORRATIXCommand_PI_MAP cmdPI_MAP = new LORRATIXCommand_PI_MAP(LORRATIX2);
            if (cmdPI_MAP.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'CHKUPDT' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_CHKUPDT()
        {
            LORRATIXCommand_CHKUPDT cmdCHKUPDT = new LORRATIXCommand_CHKUPDT(LORRATIX2);
            if (cmdCHKUPDT.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'SETVTM' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="strIPAddr">indirizzo IP V2CS</param>
        /// <param name="port">porta IP</param>
        /// <returns>>esito</returns>
        public bool SendCommand_SETVTM(string strIPAddr, int port)
        {
            LORRATIXCommand_SETVTM cmdSETVTM = new LORRATIXCommand_SETVTM(LORRATIX2);
            if (cmdSETVTM.SendCommand(strIPAddr, port))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GETVTM' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="strIPaddr">indirizzo IP V2CS</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETVTM(ref string strIPaddr)
        {
            LORRATIXCommand_GETVTM cmdGETVTM = new LORRATIXCommand_GETVTM(LORRATIX2);
            if (cmdGETVTM.SendCommand())
            {
                strIPaddr = cmdGETVTM.ipaddr;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GETIPPORT' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="port">porta IP V2CS </param>
        /// <returns>esito</returns>
        public bool SendCommand_GETIPPORT(ref int port)
        {
            LORRATIXCommand_GETIPPORT cmdGETIPPORT = new LORRATIXCommand_GETIPPORT(LORRATIX2);
            if (cmdGETIPPORT.SendCommand())
            {
                port = cmdGETIPPORT.port;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'SETAPN' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="strApn">gateway</param>
        /// <param name="strUser">utente</param>
        /// <param name="strPassword">password</param>
        /// <param name="strDns">server dns</param>
        /// <returns>esito</returns>
        public bool SendCommand_SETAPN(string strApn, string strUser, string strPassword, string strDns)
        {
            LORRATIXCommand_SETAPN cmdSETAPN = new LORRATIXCommand_SETAPN(LORRATIX2);
            if (cmdSETAPN.SendCommand(strApn, strUser, strPassword, strDns))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GETAPN' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="strApn">gateway</param>
        /// <param name="strUser">utente</param>
        /// <param name="strPassword">password</param>
        /// <param name="strDns">server dns</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETAPN(ref string strApn, ref string strUser, ref string strPassword, ref string strDns)
        {
            LORRATIXCommand_GETAPN cmdGETAPN = new LORRATIXCommand_GETAPN(LORRATIX2);
            if (cmdGETAPN.SendCommand())
            {
                strApn = cmdGETAPN.apn;
                strUser = cmdGETAPN.user;
                strPassword = cmdGETAPN.password;
                strDns = cmdGETAPN.dns;
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'GPSON' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_EXT_GPSON()
        {
            LORRATIXCommand_EXT_GPSON cmdGPSON = new LORRATIXCommand_EXT_GPSON(LORRATIX2);
            if (cmdGPSON.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'GPSOFF' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_EXT_GPSOFF()
        {
            LORRATIXCommand_EXT_GPSOFF cmdGPSOFF = new LORRATIXCommand_EXT_GPSOFF(LORRATIX2);
            if (cmdGPSOFF.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'OFF' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_OFF()
        {
            

            LORRATIXCommand_OFF cmdOFF = new LORRATIXCommand_OFF(LORRATIX2);
            if (cmdOFF.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'REBOOT' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_REBOOT()
        {
           
            LORRATIXCommand_REBOOT cmdREBOOT = new LORRATIXCommand_REBOOT(LORRATIX2);
            if (cmdREBOOT.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'PROD_START' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_PROD_START()
        {
            LORRATIXCommand_PROD_START cmdPROD_START = new LORRATIXCommand_PROD_START(LORRATIX2);
            if (cmdPROD_START.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'PROD_EXIT' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_PROD_EXIT()
        {
            LORRATIXCommand_PROD_EXIT cmdPROD_EXIT = new LORRATIXCommand_PROD_EXIT(LORRATIX2);
            if (cmdPROD_EXIT.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'TSERIE' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_TSERIE()
        {
            LORRATIXCommand_TSERIE cmdTSERIE = new LORRATIXCommand_TSERIE(LORRATIX2);
            if (cmdTSERIE.SendCommand())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'GETPIN' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="pin">pin da leggere </param>
        /// <param name="strValue">stato lettura</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETPIN(int pin, ref string strValue)
        {
            LORRATIXCommand_GETPIN cmdGETPIN = new LORRATIXCommand_GETPIN(LORRATIX2);
            if (cmdGETPIN.SendCommand(pin))
            {
                strValue = cmdGETPIN.value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'GSMTEST' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="enableAnswer">true =1 risposta abilitata </param>
        /// <returns>esito</returns>
        public bool SendCommand_GSMTEST(bool enableAnswer)
        {
            LORRATIXCommand_GSMTEST cmdGSMTEST = new LORRATIXCommand_GSMTEST(LORRATIX2);
            if (cmdGSMTEST.SendCommand(enableAnswer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'DIATEST' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="status">true abilitato, false disabilitato </param>
        /// <returns>esito</returns>
        public bool SendCommand_DIATEST(int status)
        {
            LORRATIXCommand_DIATEST cmdDIATEST = new LORRATIXCommand_DIATEST(LORRATIX2);
            if (cmdDIATEST.SendCommand(status))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'NVMSEND' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_NVMSEND()
        {
            LORRATIXCommand_NVMSEND cmdNVMSEND = new LORRATIXCommand_NVMSEND(LORRATIX2);
            if (cmdNVMSEND.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'NVMCLR' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_NVMCLR()
        {
            LORRATIXCommand_NVMCLR cmdNVMCLR  = new LORRATIXCommand_NVMCLR(LORRATIX2);
            if (cmdNVMCLR.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// comando 'BOFF' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_BOFF()
        {
            LORRATIXCommand_BOFF cmdBOFF  = new LORRATIXCommand_BOFF(LORRATIX2);
            if (cmdBOFF.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'DIR' se il dispositivo è in LORRATIX.HALT 
        /// </summary>
        /// <param name="fileList">lista del file</param>
        /// <returns>esito</returns>
        public bool SendCommand_DIR(ref List<string> fileList)
        {
            LORRATIXCommand_DIR cmdDIR = new LORRATIXCommand_DIR(LORRATIX2);
            if (cmdDIR.SendCommand()) 
            {
                fileList = cmdDIR.FileList;
                return true;
            }
            // fileList is assigned on failure too, so the caller receives whatever list the
            // command object holds.
            fileList = cmdDIR.FileList;
            return false;
        }
        /// <summary>
        /// comando 'SETBAUD' se il dispositivo è in LORRATIX.HALT cambiare velocità di scambio dati
        /// </summary>
        /// <param name="baudrate">velocità da impostare</param>
        /// <returns>esito</returns>
        public bool SendCommand_SETBAUD(int baudrate)
        {
            LORRATIXCommand_SETBAUD cmdSETBAUD = new LORRATIXCommand_SETBAUD(LORRATIX2);
            if (cmdSETBAUD.SendCommand(baudrate))
            {
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// comando 'LOADCFG' se il dispositivo è in LORRATIX.HALT carica configurazione iniziale 
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_LOADCFG()
        {
            LORRATIXCommand_LOADCFG cmdLOADCFG = new LORRATIXCommand_LOADCFG(LORRATIX2);
            if(cmdLOADCFG.SendCommand())
            {
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// comando 'BTHACTIVE' se il dispositivo è in LORRATIX.HALT verifica se il bluetooth è attivo
        /// </summary>
        /// <param name="flag"> 1 bluetooth attivo, 0 inattivo</param>
        /// <returns>esito</returns>
        public bool SendCommand_BTHACTIVE(ref int flag)
        {
            LORRATIXCommand_BTHACTIVE cmdBTHACTIVE = new LORRATIXCommand_BTHACTIVE(LORRATIX2);
            if (cmdBTHACTIVE.SendCommand())
            {
                flag = cmdBTHACTIVE.flag;
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// comando 'STARTDIAG' se il dispositivo è in LORRATIX.HALT per avviare il diagnostico nano
        /// </summary>
        /// <param name="errore">0=buon fine </param>
        /// <returns>esito</returns>
        public bool SendCommand_STARTDIAG(ref string errore)
        {
            LORRATIXCommand_STARTDIAG  cmdSTARTDIAG = new LORRATIXCommand_STARTDIAG(LORRATIX2);
            if (cmdSTARTDIAG.SendCommand())
            {
                errore = cmdSTARTDIAG.errore;
                if (errore == "0")
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// comando 'STOPDIAG' se il dispositivo è in LORRATIX.HALT per fermare il diagnostico nano
        /// </summary>
        /// <param name="errore">0=buon fine</param>
        /// <returns>esito</returns>
        public bool SendCommand_STOPDIAG(ref string errore)
        {
            LORRATIXCommand_STOPDIAG  cmdSTOPDIAG = new LORRATIXCommand_STOPDIAG(LORRATIX2);
            if (cmdSTOPDIAG.SendCommand())
            {
                errore = cmdSTOPDIAG.errore;
                if (errore == "0")
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// comando 'SETKEYON' se il dispositivo è in LORRATIX.HALT per cambiare criptografia chiave
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_SETKEYON()
        {
            LORRATIXCommand_SETKEYON  cmdSETKEYON = new LORRATIXCommand_SETKEYON(LORRATIX2);
            if (cmdSETKEYON.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'SETKEYOFF' se il dispositivo è in LORRATIX.HALT per cambiare criptografia chiave
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_SETKEYOFF()
        {
            LORRATIXCommand_SETKEYOFF  cmdSETKEYOFF = new LORRATIXCommand_SETKEYOFF(LORRATIX2);
            if (cmdSETKEYOFF.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'RESETNANO' resetta NANO in diagnostico
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_RESETNANO()
        {
            LORRATIXCommand_RESETNANO  cmdRESETNANO = new LORRATIXCommand_RESETNANO(LORRATIX2);
            if (cmdRESETNANO.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// commando 'GETFWNANO' per richiedere la versione del firmware del nano in diagnostico
        /// </summary>
        /// <param name="FwDiag">nome del file di diagnostico</param>
        /// <param name="errore">risposta</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETFWNANO(ref string FwDiag, ref string errore)
        {
            LORRATIXCommand_GETFWNANO  cmdGETFWNANO = new LORRATIXCommand_GETFWNANO(LORRATIX2);
            if (cmdGETFWNANO.SendCommand())
            {
                errore = cmdGETFWNANO.errore;
                if (errore == "0")
                {
                    FwDiag = cmdGETFWNANO.FwDiag;
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// commando 'DIAGDOMAP' per richiedere la conferma del sitema impianto e variante al nano in diagnostico
        /// </summary>
        /// <param name="sistema">sistema in cui lavora il modulo</param>
        /// <param name="variante">variante del sistema</param>
        /// <param name="cp5">variante della vettura normale e veicolo traffico pesante</param>
        /// <param name="errore">risposta</param>
        /// <returns>esito</returns>
        public bool SendCommand_DIAGDOMAP(string sistema, string variante, string cp5, ref string errore)
        {
            LORRATIXCommand_DIAGDOMAP cmdDIAGDOMAP = new LORRATIXCommand_DIAGDOMAP(LORRATIX2);
            if (cmdDIAGDOMAP.SendCommand(sistema, variante, cp5))
            {
                errore = cmdDIAGDOMAP.errore;
                // Unlike most diagnostic commands, success here is errore "-2", not "0".
                if (errore == "-2")
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        ///  commando 'DIAGDOMAP' per richiedere la conferma del sitema impianto e variante al nano in diagnostico
        /// </summary>
        /// <param name="sistema">sitema di lavoro del modulo</param>
        /// <param name="impianto">impianto del sitema in cui lavora il modulo</param>
        /// <param name="variante">variante della macchina</param>
        /// <param name="cp5">Cp5 variante della vettura normale e veicolo traffico pesante</param>
        /// <param name="errore">risposta</param>
        /// <returns>esito</returns>
        public bool SendCommand_DIAGDOMAP(string sistema, string impianto, string variante, string cp5, ref string errore)
        {
            LORRATIXCommand_DIAGDOMAP cmdDIAGDOMAP = new LORRATIXCommand_DIAGDOMAP(LORRATIX2);
            if (cmdDIAGDOMAP.SendCommand(sistema, impianto, variante, cp5))
            {
                errore = cmdDIAGDOMAP.errore;
                // Success is errore "-2", as in the other overload.
                if (errore == "-2")
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// commando 'ACCELRD' per la lettura assi accelerometrici in formato dig
        /// </summary>
        /// <param name="gx">componente X</param>
        /// <param name="gy">componente Y</param>
        /// <param name="gz">componente Z</param>
        /// <returns>esito</returns>
        public bool SendCommand_ACCELRD(ref string gx, ref string gy, ref string gz)
        {
            LORRATIXCommand_ACCELRD cmdACCELRD = new LORRATIXCommand_ACCELRD(LORRATIX2);
            if (cmdACCELRD.SendCommand())
            {
                gx = cmdACCELRD.gx;
                gy = cmdACCELRD.gy;
                gz = cmdACCELRD.gz;
                return true;
            }

            return false;
        }
        /// <summary>
        /// commando 'ACCELSV' per eseguire salvataggio offset e scaling provenienti dalla calibrazione  
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_ACCELSV()
        {
            LORRATIXCommand_ACCELSV cmdACCELSV = new LORRATIXCommand_ACCELSV(LORRATIX2);
            if (cmdACCELSV.SendCommand())
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// commando 'SETDATETIME' per impostare data ed ora di sistema
        /// </summary>
        /// <param name="date">data e ora </param>
        /// <returns>esito</returns>
        public bool SendCommand_SETDATETIME(DateTime date)
        {
            LORRATIXCommand_SETDATETIME cmdSETDATETIME = new LORRATIXCommand_SETDATETIME(LORRATIX2);
            if (cmdSETDATETIME.SendCommand(date))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'GETINVAX' per ottenere identificativo del'asse accelerometrico invecrtito
        /// </summary>
        /// <param name="IndexInvalidAxis">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETINVAX(ref int IndexInvalidAxis)
        {
            LORRATIXCommand_GETINVAX cmdGETINVAX = new LORRATIXCommand_GETINVAX(LORRATIX2);
            if (cmdGETINVAX.SendCommand())
            {
                IndexInvalidAxis = cmdGETINVAX.IndiceAsseInvalido;
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'SETINVAX' per impostare identificativo del asse inveritito 
        /// </summary>
        /// <param name="IndexInvalidAxis">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <returns>esito</returns>
        public bool SendCommand_SETINVAX(ref int IndexInvalidAxis)
        {
            LORRATIXCommand_SETINVAX cmdSETINVAX = new LORRATIXCommand_SETINVAX(LORRATIX2);
            // No value is passed in: IndexInvalidAxis is only written back from the reply.
            if (cmdSETINVAX.SendCommand())
            {
                IndexInvalidAxis = cmdSETINVAX.IndiceAsseInvalido;
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'GETVEAX' per richiedere l'associazione dell'asse veicolo con gli assi accelerometrici
        /// </summary>
        /// <param name="AxisX">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <param name="AxisY">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <param name="AxisZ">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETVEAX(ref int AxisX, ref int AxisY, ref int AxisZ)
        {
            LORRATIXCommand_GETVEAX cmdGETVEAX = new LORRATIXCommand_GETVEAX(LORRATIX2);
            if (cmdGETVEAX.SendCommand())
            {
                AxisX = cmdGETVEAX.asseX;
                AxisY = cmdGETVEAX.asseY;
                AxisZ = cmdGETVEAX.asseZ;
                return true;
            }

            return false;
        }
        /// <summary>
        /// comando 'SETVEAX' per impostare l'associazione dell'asse veicolo con gli asssi accelerometrici
        /// </summary>
        /// <param name="AxisX">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <param name="AxisY">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <param name="AxisZ">0=non definito, 1=X, 2=Y, 3=Z</param>
        /// <returns>esito</returns>
        public bool SendCommand_SETVEAX(int AxisX, int AxisY, int AxisZ)
        {
            LORRATIXCommand_SETVEAX cmdSETVEAX = new LORRATIXCommand_SETVEAX(LORRATIX2);
            if (cmdSETVEAX.SendCommand(AxisX, AxisY, AxisZ))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// commando 'DEL ' per eliminare il file selezionato 
        /// </summary>
        /// <param name="strFileName">nome del file da eliminare</param>
        /// <param name="errore">esito della eliminazione</param>
        /// <returns>esito</returns>
        public bool SendCommand_DEL(string strFileName, ref string errore)
        {
            LORRATIXCommand_DEL cmdDEL = new LORRATIXCommand_DEL(LORRATIX2);
            if (cmdDEL.SendCommand(strFileName))
            {
                errore = cmdDEL.errore;
                if (errore == "0")
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// commando 'CFGDEF' per operazioni di configurazione default
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_CFGDEF()
        {
            LORRATIXCommand_CFGDEF cmdCFGDEF = new LORRATIXCommand_CFGDEF(LORRATIX2);
            if (cmdCFGDEF.SendCommand())
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// commando 'FFSCLR' per la cancellazione file FFS10 .CFG e SECURITY.BIN
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_FFSCLR()
        {
            LORRATIXCommand_FFSCLR cmdFFSCLR = new LORRATIXCommand_FFSCLR(LORRATIX2);
            if (cmdFFSCLR.SendCommand())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// commando 'TBUSCMD' per l'invio comandi alla periferica collegata su TBUS
        /// </summary>
        /// <param name="deviceAddress">indirizzo periferica </param>
        /// <returns>esito</returns>
        public bool SendCommand_TBUSCMD(string deviceAddress, string commandID, string dataBytes, ref string commandStatus, ref string dataBytesResponse, ref string errore)
        {
            LORRATIXCommand_TBUSCMD cmdTBUSCMD = new LORRATIXCommand_TBUSCMD(LORRATIX2);
            if (cmdTBUSCMD.SendCommand(deviceAddress, commandID, dataBytes))
            {
                errore = cmdTBUSCMD.errore;
                if (errore == "0")
                {
                    commandStatus = cmdTBUSCMD.commandStatus;
                    dataBytesResponse = cmdTBUSCMD.dataBytes;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// commando 'TBUSFWVER' per eseguire comandi peculiari per versioni diverse del canale
        /// </summary>
        /// <param name="deviceAddress">indirizzo periferica TBUS</param>
        /// <param name="FWVersion">versione del software</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_TBUSFWVER(string deviceAddress, ref string FWVersion, ref string errore)
        {
            LORRATIXCommand_TBUSFWVER cmdTBUSFWVER = new LORRATIXCommand_TBUSFWVER(LORRATIX2);
            if (cmdTBUSFWVER.SendCommand(deviceAddress))
            {
                errore = cmdTBUSFWVER.errore;
                if (errore == "0")
                {
                    FWVersion = cmdTBUSFWVER.FWVersion;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// commando 'TBUSUPDT' per eseguire aggiornamento software della periferica collegata su TBUS
        /// </summary>
        /// <param name="deviceAddress">indirizzo periferica </param>
        /// <param name="fileNameUpdate">nome del file di aggiornamento</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_TBUSUPDT(string deviceAddress, string fileNameUpdate, ref string errore)
        {
            LORRATIXCommand_TBUSUPDT cmdTBUSUPDT = new LORRATIXCommand_TBUSUPDT(LORRATIX2);
            if (cmdTBUSUPDT.SendCommand(deviceAddress, fileNameUpdate))
            {
                errore = cmdTBUSUPDT.errore;
                if (errore == "0")
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// commando 'INVBMAGIK' per attivare/disattivare bite di RPM = 0x55 (long frame)
        /// </summary>
        /// <param name="value">stato </param>
        /// <returns>esito</returns>
        public bool SendCommand_INVBMAGIK(int value)
        {
            LORRATIXCommand_INVBMAGIK cmdINVBMAGIK = new LORRATIXCommand_INVBMAGIK(LORRATIX2);
            if (cmdINVBMAGIK.SendCommand(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// comando 'DIAGTEST' attiva o disattiva diagnostico in macchina LORRATIX
        /// </summary>
        /// <param name="enableDiag">true=enable, false=disable</param>
        /// <param name="errore">valore di ritorno</param>
        /// <returns>esito</returns>
        public bool SendCommand_DIAGTEST(bool enableDiag, ref string errore)
        {
            LORRATIXCommand_DIAGTEST cmdDIAGTEST = new LORRATIXCommand_DIAGTEST(LORRATIX2);
            if (cmdDIAGTEST.SendCommand(enableDiag))
            {
                errore = cmdDIAGTEST.errore;
                if (errore == "0") 
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// comando 'UPDFWNANO' per eseguire aggiornamento software periferica collegata su TBUS 
        /// </summary>
        /// <param name="fileNameUpdate">nome del file di aggiornamento</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_UPDFWNANO(string fileNameUpdate, ref string errore)
        {
            LORRATIXCommand_UPDFWNANO cmdUPDFWNANO = new LORRATIXCommand_UPDFWNANO(LORRATIX2);
            if (cmdUPDFWNANO.SendCommand(fileNameUpdate))
            {
                errore = cmdUPDFWNANO.errore;
                if (errore == "0")
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// comando 'CHKNANOMODE' per richiedere modalità in cui si trova il nano  
        /// </summary>
        /// <param name="mode">modalità 1 diag, 2 normale, 3 aggiornamento</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_CHKNANOMODE(ref int mode, ref string errore)
        {
            LORRATIXCommand_CHKNANOMODE cmdCHKNANOMODE = new LORRATIXCommand_CHKNANOMODE(LORRATIX2);
            if (cmdCHKNANOMODE.SendCommand())
            {
                errore = cmdCHKNANOMODE.errore;
                if (errore == "0")
                {
                    mode = cmdCHKNANOMODE.mode;
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// comando 'GPSRST' per il reset del GPS
        /// </summary>
        /// <param name="resetType">COLDSTART, WARMSTART, HOTSTART</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_GPSRST(string resetType, string restartMode, ref string errore)
        {
            LORRATIXCommand_GPSRST cmdGPSRST = new LORRATIXCommand_GPSRST(LORRATIX2);
            if (cmdGPSRST.SendCommand(resetType, restartMode))
            {
                errore = cmdGPSRST.errore;
                if (errore == "0")
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// comando 'GETADC' per trasferire il valore di tensione della batteria 
        /// </summary>
        /// <param name="mode">BATTERY-EXT</param>
        /// <param name="ADCRead"> valore esatto raw</param>
        /// <param name="voltage">valore della tensione</param>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_GETADC(string mode, ref string ADCRead, ref string voltage, ref string errore)
        {
            LORRATIXCommand_GETADC cmdGETADC = new LORRATIXCommand_GETADC(LORRATIX2);
            if (cmdGETADC.SendCommand(mode))
            {
                errore = cmdGETADC.errore;
                if (errore == "0")
                {
                    ADCRead = cmdGETADC.ADCRead;
                    voltage = cmdGETADC.Voltage;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        ///  comando 'BTINIT' pre reinizializzzare stack bluetooth 
        /// </summary>
        /// <param name="errore">esito</param>
        /// <returns>esito</returns>
        public bool SendCommand_BTINIT(ref string errore)
        {
            LORRATIXCommand_BTINIT cmdBTINIT = new LORRATIXCommand_BTINIT(LORRATIX2);
            if (cmdBTINIT.SendCommand()) 
            {
                errore = cmdBTINIT.errore;
                if (errore == "0")
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// comando 'NEWCMD' invia un comando al diagnostico directamente mediante seriale
        /// </summary>
        /// <returns>esito</returns>
        public bool SendCommand_NEWCMD(string command, ref string answer)
        {
            LORRATIXCommand_NEWCMD cmdNEWCMD = new LORRATIXCommand_NEWCMD(LORRATIX2);
            if (cmdNEWCMD.SendCommand(command))
            {
                answer = cmdNEWCMD.answer;

                return true;
            }
            return false;
        }
        #endregion

        #region NMEA Parsers 
        /// <summary>
        /// Each parser replaces the cached object with a fresh one built from the sentence, then
        /// raises the event with the raw sentence.
        /// </summary>
        private void ParseGLL(string strGLL)
        {
            GPGLL = new GPGLL(strGLL);

            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.GPGLL;
            e.Sentence = strGLL;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }
        /// <summary>
        /// GSV arrives as a set of sentences that accumulate in the same object. The event fires
        /// only when AddSentence reports the last one, with an empty Sentence.
        /// </summary>
        private void ParseGSV(string strGSV)
        {
            bool Last;

            Last = GPGSV.AddSentence(strGSV);

            // This is the last sentence of a GSV-Set, fire Fix-event
            if (Last)
            {
                LORRATIXEventArgs e = new LORRATIXEventArgs();
                e.TypeOfEvent = LORRATIXEventType.GPGSV;
                e.Sentence = "";
                if (_Parent != null && _NewLORRATIXFix != null)
                {
                    _NewLORRATIXFix(this, e);
                }
                else if (NewLORRATIXFix != null)
                {
                    NewLORRATIXFix(this, e);
                }
            }
        }
        private void ParseGSA(string strGSA)
        {
            GPGSA = new GPGSA(strGSA);
            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.GPGSA;
            e.Sentence = strGSA;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }
        private void ParseGGA(string strGGA)
        {
            GPGGA = new GPGGA(strGGA);
            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.GPGGA;
            e.Sentence = strGGA;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }
        private void ParseRMC(string strRMC)
        {

            GPRMC = new GPRMC(strRMC);
            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.GPRMC;
            e.Sentence = strRMC;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }
        private void ParseTXT(string strTXT)
        {

            GPTXT = new GPTXT(strTXT);
            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.GPTXT;
            e.Sentence = strTXT;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }

        private void ParseHWMON(string strHWMON)
        {

            HWMON = new HWMON(strHWMON);
            LORRATIXEventArgs e = new LORRATIXEventArgs();
            e.TypeOfEvent = LORRATIXEventType.HWMON;
            e.Sentence = strHWMON;
            if (_Parent != null && _NewLORRATIXFix != null)
            {
                _NewLORRATIXFix(this, e);
            }
            else if (NewLORRATIXFix != null)
            {
                NewLORRATIXFix(this, e);
            }
        }

        #endregion
        #endregion

        #region Public properties *************************************************************************************
        // Using this property all GUI-changes are made using the GUI-Thread
        /// <summary>
        /// parent della classe 
        /// </summary>
        public Control Parent
        {
            get { return _Parent; }
            // Setting this to null afterwards switches events to direct raising on the receiving
            // thread.
            set { _Parent = value; }
        }

        /// <summary>
        /// porta di scambio dati (es. com5 se su seriale o ip se su TCP) 
        /// </summary>
        public string PortName
        {
            get { return LORRATIX2.PortName; }
            set { LORRATIX2.PortName = value; }
        }
        /// <summary>
        /// velocità scambio dati
        /// </summary>
        public int BaudRate
        {
            get { return LORRATIX2.BaudRate; }
            set { LORRATIX2.BaudRate = value; }
        }
        /// <summary>
        /// percorso file di log dell'applicazione
        /// </summary>
        public string PathLOG
        {
            get { return LORRATIX2.PathLOG; }
            set
            {
                // Both this class and the parser log to the same path. The getter reads the
                // parser's copy.
                pathFileLOG = value;
                LORRATIX2.PathLOG = value;
            }
        }
        /// <summary>
        /// abilita/disabilita log 
        /// </summary>
        public bool ExtLog
        {
            get { return LORRATIX2.ExtLog; }
            set { LORRATIX2.ExtLog = value; }
        }
        /// <summary>
        /// abilita/disabilita la visione della singola riga del seriale
        /// </summary>
        public bool EnableLineReceiver
        {
            get { return LORRATIX2.EnableLineReceiver; }
            set { LORRATIX2.EnableLineReceiver = value; }
        }

        /// <summary>
        /// imposta il lasso di tempo per attendere una risposta dal dispositivo
        /// </summary>
        public int MaxTimeoutWaitRx
        {
            get { return LORRATIX2.MaxTimeoutWaitRx; }
            set { LORRATIX2.MaxTimeoutWaitRx = value; }
        }
        /// <summary>
        /// determina se la comunicazione è attiva
        /// </summary>
        public bool IsConnect
        {
            get { return LORRATIX2.IsConnect; }
        }
        /// <summary>
        /// lista dei satelliti in vista 
        /// </summary>
        public List<Satellite> SatelliteList
        {
            // Returns the list held by the GSV object, not a copy, reflecting the sets collected
            // so far.
            get { return GPGSV.Satellites; }
        }
        /// <summary>
        /// satelliti in vista 
        /// </summary>
        public int SatellitesInView
        {
            get { return GPGSV.SatsInView; }
        }
        /// <summary>
        /// coordinate 
        /// </summary>
        public Coordinate GLLPosition
        {
            get { return GPGLL.Position; }
        }
        /// <summary>
        /// TimeSpan sentence collected
        /// </summary>
        public TimeSpan GLLUTCOfPosition
        {
            get { return GPGLL.TimeOfSolution; }
        }
        public bool GLLIsValidPosition
        {
            get { return GPGLL.DataValid; }
        }
        public DateTime GGATimeOfFix
        {
            get { return GPGGA.TimeOfFix; }
        }
        /// <summary>
        /// coordinate 
        /// </summary>
        public Coordinate GGAPosition
        {
            get { return GPGGA.Position; }
        }
        public FixQualityEnum GGAFixQuality
        {
            get { return GPGGA.FixQuality; }
        }
        public byte GGANoOfSatellites
        {
            get { return GPGGA.NoOfSats; }
        }
        public double GGAAltitude
        {
            get { return GPGGA.Altitude; }
        }
        public char GGAAltitudeUnits
        {
            get { return GPGGA.AltitudeUnits; }
        }
        public double GGAHDOP
        {
            get { return GPGGA.Dilution; }
        }
        public double GGAHeightOfGeoid
        {
            get { return GPGGA.HeightOfGeoid; }
        }
        public GPSReceiverStatus RMCGPSReceiverStatus
        {
            get { return GPRMC.Status; }
        }
        public Coordinate RMCPosition
        {
            get { return GPRMC.Position; }
        }
        public double RMCSpeed
        {
            get { return GPRMC.Speed; }
        }
        public double RMCTrackAngle
        {
            get { return GPRMC.Course; }
        }
        public DateTime RMCTimeOfFix
        {
            get { return GPRMC.TimeOfFix; }
        }
        public char GSAMode
        {
            get { return GPGSA.Mode; }
        }
        public GSAFixModeEnum GSAFixMode
        {
            get { return GPGSA.FixMode; }
        }
        public List<string> GSASatellites
        {
            get { return GPGSA.PRNInSolution; }
        }

        public double GSAPDOP
        {
            get { return GPGSA.PDOP; }
        }
        public double GSAHDOP
        {
            get { return GPGSA.HDOP; }
        }
        public double GSAVDOP
        {
            get { return GPGSA.VDOP; }
        }
        public TXTMessageType TXTMessageType
        {
            get { return GPTXT.MessageType; }
        }
        public string TXTMessage
        {
            get { return GPTXT.Message; }
        }
        public TXTAntennaStatus TXTAntennaStatus
        {
            get { return GPTXT.AntennaStatus; }
        }
        public TXTAntennaStatus HWMONAntennaStatus
        {
            get { return HWMON.AntennaStatus; }
        }
        public MONAntennaPower HWMONAntennaPower
        {
            get { return HWMON.AntennaPower; }
        }
        public int HWMONNoise
        {
            get { return HWMON.Noise; }
        }
        public int HWMONAgc
        {
            get { return HWMON.Agc; }
        }
        public int HWMONJamming
        {
            get { return HWMON.Jamming; }
        }

        #endregion
    }
}
