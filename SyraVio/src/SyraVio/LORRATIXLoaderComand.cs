namespace SyraVio
{
    using System;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.IO;
    using System.Runtime.CompilerServices;

    public class LORRATIXLoaderComand
    {
        //Numero di tentativi su cui effettuare l'invio del comando, in caso
        //intervenga un timeout prima che il dispositivo risponda
        private const int MAXTRY = 1;
        //Timeout in ms prima che dispositivo risponda
        private const int TIMEOUT_EVENT = 10000;
        //Dimensione del buffer di memoria su cui caricare il file sw
        private const int DIM_SW_BUF = 491520;
        //Unico dimenzione accettata di byte su cui effettuare il CRC
        private const int NUM_BYTE = 128;
        // indirizzo inizio flash applicazione
        private const int START_ADDR = 0x4000;

        /// <summary>
        /// Reference to the windows-form using this class
        /// </summary>
        private System.Windows.Forms.Control _Parent;
        //Variabile che il protocollo Loader
        private LORRATIXLoaderSerialParser LORRATIX2Loader;
        // Handler newLORRATIXLoaderFixEvent inteno
        public delegate void NewLORRATIXLoaderFixHandler(object sender, LORRATIXLoaderEventArgs e);
        /// <summary>
        /// Handler che gestisce evento newLORRATIXLoaderFixEvent da utilizzar
        /// </summary>
        private NewLORRATIXLoaderFixHandler newLORRATIXLoaderFixEvent;
        /// <summary>
        /// Handler per gestione interna di eventi arrivat da LORRATIXLoaderSerialParser
        /// </summary>
        private NewLORRATIXLoaderFixHandler _newLORRATIXLoaderFixEvent;
        // Variabile che contiene path file LOG
        private string pathFileLOG = "";

        /// <summary>
        /// Costruttore confparam.
        /// </summary>
        /// <param Name=""Parent"">form chiamante</param>
        public LORRATIXLoaderComand(System.Windows.Forms.Control Parent)
        {
            Init(Parent);
        }

        /// <summary>
        /// Inizializzazione/Avvio tempi SendTimeout e SisReveTimeout
        /// </summary>
        /// <param Name=""Parent"">form chiamante</param>
        private void Init(System.Windows.Forms.Control Parent)
        {
            _Parent = Parent;

            // Inizializzo oggetto LORRATIXLoaderSerialParser, in modo da gestirne
            // la comunicazione seriale
            LORRATIX2Loader = new LORRATIXLoaderSerialParser();
            // Setto timeout risposta ad un comando trasmess
            LORRATIX2Loader.MaxTimeoutWaitRx = TIMEOUT_EVENT;
            // Setto n tentativi se mancata risposta a comando trasmesso
            LORRATIX2Loader.MaxTimesSendCmd = MAXTRY;
            // Associo evento a handler di gestione
            LORRATIX2Loader.NewLORRATIXLoaderData += new LORRATIXLoaderSerialParser.NewLORRATIXLoaderDataHandler(LORRATIXLoaderDataEventHandler);
            // Setto handler interno del Loader
            this._newLORRATIXLoaderFixEvent += new NewLORRATIXLoaderFixHandler(LORRATIXLoaderEventHandler);
        }

        /// <summary>
        /// Handler che consente di interfacciare l'applicazione chiamante ad ascoltare
        /// gli eventi del Loader
        /// </summary>
        public event NewLORRATIXLoaderFixHandler NewLORRATIXLoaderFix
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.newLORRATIXLoaderFixEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.newLORRATIXLoaderFixEvent -= value;
            }
        }

        /// <summary>
        /// Handler per ricezione eventi interna al Loader
        /// Serve x sincronizzre invio evento al thread chiamante (x MTForm)
        /// </summary>
        private event NewLORRATIXLoaderFixHandler _NewLORRATIXLoaderFix
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._newLORRATIXLoaderFixEvent += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._newLORRATIXLoaderFixEvent -= value;
            }
        }

        /// <summary>
        /// Handler che gestisce evento interno x invio evento al thread chiamate
        /// </summary>
        /// <param Name="sender"></param>
        /// <param Name="e"></param>
        private void LORRATIXLoaderEventHandler(object sender, LORRATIXLoaderEventArgs e)
        {
            // Invio evento al thread Parent
            ControlInvoker invoker = new ControlInvoker(_Parent);
            // ControlInvoker marshals ReturnEvent onto the thread that owns _Parent, so that form
            // subscribers can touch controls safely.
            invoker.Invoke(new MethodCallInvoker(ReturnEvent), new object[] { e });
        }

        /// <summary>
        /// Ritorno evento a MTForm usando handler "NewLORRATIXLoaderFix"
        /// </summary>
        /// <param Name="arguments"></param>
        private void ReturnEvent(object[] arguments)
        {
            LORRATIXLoaderEventArgs e = (LORRATIXLoaderEventArgs)arguments[0];

            // Controllo se Form chiamante sta ascoltando eventi Loader
            if (newLORRATIXLoaderFixEvent != null)
            {
                // Notifico interessati del nuovo evento
                this.newLORRATIXLoaderFixEvent(this, e);
            }
        }

        /// <summary>
        /// Gestione Eventi sollevati da LORRATIXLoaderSerialParser
        /// </summary>
        /// <param Name="sender"></param>
        /// <param Name="e"></param>
        private void LORRATIXLoaderDataEventHandler(object sender, LORRATIXLoaderSerialParser.LORRATIXLoaderEventArgs e)
        {
            LORRATIXLoaderEventArgs loaderEventArgs = null;

            // Gestione del mioo avvenimento
            switch (e.TypeOfEvent)
            {
                case LORRATIXLoaderEventType.CONNECT:
                    loaderEventArgs = new LORRATIXLoaderEventArgs();
                    // Messaggio partenza
                    loaderEventArgs.TypeOfEvent = LORRATIXLoaderEventType.CONNECT;
                    loaderEventArgs.Sentence = e.Sentence;

                    // Invio evento al Form utilizzatore
                    if (_Parent != null)
                    {
                        this._newLORRATIXLoaderFixEvent(this, loaderEventArgs);
                    }
                    else
                    {
                        if (newLORRATIXLoaderFixEvent != null)
                        {
                            // Notifico interessati del nuovo evento
                            this.newLORRATIXLoaderFixEvent(this, loaderEventArgs);
                        }
                    }
                    break;
                case LORRATIXLoaderEventType.NEWLINE:
                    loaderEventArgs = new LORRATIXLoaderEventArgs();
                    // Messaggio partenza
                    loaderEventArgs.TypeOfEvent = LORRATIXLoaderEventType.NEWLINE;
                    loaderEventArgs.Sentence = e.Sentence;

                    // Invio evento al Form utilizzatore
                    if (_Parent != null)
                    {
                        this._newLORRATIXLoaderFixEvent(this, loaderEventArgs);
                    }
                    else
                    {
                        if (newLORRATIXLoaderFixEvent != null)
                        {
                            // Notifico interessati del nuovo evento
                            this.newLORRATIXLoaderFixEvent(this, loaderEventArgs);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Gestione avanzamento
        /// </summary>
        /// <param Name="bytesSent"></param>
        /// <param Name="totalBytes"></param>
        private void notifyProgress(int bytesSent, int totalBytes)
        {
            LORRATIXLoaderEventArgs loaderEventArgs = new LORRATIXLoaderEventArgs();
            loaderEventArgs.TypeOfEvent = LORRATIXLoaderEventType.PROGRESS;

            // The progress text is "sent/total" in bytes. For example, after 4096 of 8192 bytes
            // the text is "4096/8192".
            loaderEventArgs.Sentence = System.Convert.ToString(bytesSent) + "/" + System.Convert.ToString(totalBytes);
            if (_Parent != null)
                this._newLORRATIXLoaderFixEvent(this, loaderEventArgs);
            else if (newLORRATIXLoaderFixEvent != null)
                newLORRATIXLoaderFixEvent(this, loaderEventArgs);
        }

        /// <summary>
        /// Apertura porta seriale
        /// </summary>
        /// <param Name="error">messaggio di errore</param>
        /// <returns>TRUE/FALSE</returns>
        public bool connect(ref string error)
        {
            return LORRATIX2Loader.connect(ref error);
        }

        /// <summary>
        /// Chiusura porta seriale
        /// </summary>
        public void disconnect()
        {
            LORRATIX2Loader.disconnect();
        }

        /// <summary>
        /// Invia comando a LORRATIX2
        /// </summary>
        /// <returns> TRUE/FALSE</returns>
        private bool SendCommand(int cmd)
        {
            if (LORRATIX2Loader.IsConnect)
            {
                // Invio comando, i parametri corretti sono settati dal costruttore di 
                // LORRATIXLoaderSerialParser
                return LORRATIX2Loader.SendCmd(cmd);
            }
            return false;
        }


        /// <summary>
        /// Lettura file aggiornamento
        /// </summary>
        private bool ReadFileUpdate(string filePath, ref int lenData, ref byte[] data)
        {

            byte[] bufferSw = new byte[DIM_SW_BUF];
            int len = 0;
            bool fileValid = true;

            try
            {
                // The whole file is read into a fixed 491520-byte buffer. A file larger than that
                // makes Read throw, and the method then returns false.
                Stream f = File.OpenRead(filePath);
                len = (int)f.Length;
                f.Read(bufferSw, 0, len);
                //controllo crc per garantire file integro da caricare
                ushort crc = Crc.crc_1021(bufferSw, len, 0xAA55);
                if (crc != 0)
                {
                    fileValid = false;
                }
                //controllo che file incomincia con identificativo "IMGINFO"
                string testStr = System.Text.Encoding.UTF8.GetString(bufferSw, 0x40, 7);
                if (testStr.ToUpper() != "IMGINFO")
                {
                    fileValid = false;
                }

                f.Close();
            }
            catch (Exception e)//gestione errori durante l'accesso al file
            {
                e.Message.ToString();
                fileValid = false;
            }
            // The buffer and length are returned even when validation fails, so callers must check
            // the return value before using them.
            data = bufferSw;
            lenData = len;
            return fileValid;
        }

        public bool SendFile(string filePath, ref int dimFile)
        {
            int i = 0;
            int blockCount = 0;
            int startAddress = START_ADDR;
            bool writeBlock = true;
            byte[] data = new byte[243];
            byte[] buffer = new byte[DIM_SW_BUF];
            int dim = 0;

            string dataFF = "";

            FileInfo target = new FileInfo(filePath);

            if (!target.Exists)
            {
                dimFile = 0;
                return false;
            }
            //lettura file da aggiornare
            if (!ReadFileUpdate(filePath, ref dim, ref buffer))
            {
                dimFile = 0;
                return false;
            }
            // This builds the reference string of 128 "ff" pairs. A block whose hex matches it is
            // all 0xFF, and such blocks are skipped instead of written.
            for (int i1 = 0; i1 < NUM_BYTE; i1++)
            {
                dataFF = dataFF + "ff";
            }
            //Invio dati per caricare sw e reset
            do
            {
                writeBlock = true;
                // Copies the next 128-byte block. The loop always copies whole blocks, so the last
                // one may take bytes from beyond len, which are zeros left in the buffer.
                for (int m = 0; m < NUM_BYTE; m++)
                {
                    data[m] = buffer[m + i];
                }

                string testStr = "";
                for (int j = 0; j < NUM_BYTE; j++)
                {
                    // Each byte is turned into two lowercase hex digits, to match the lowercase
                    // "ff" reference.
                    string str = Convert.ToString(data[j], 16);
                    if (str.Length == 1)
                    {
                        str = "0" + str;
                    }
                    testStr = testStr + str;
                }

                if (testStr.CompareTo(dataFF) == 0)
                {
                    writeBlock = false;
                }
                else
                {
                    writeBlock = true;
                }

                if (writeBlock)
                {
                    // The address is padded to 8 hex digits and sent as four space-separated
                    // bytes, most significant first. For example, 0x4000 becomes "00 00 40 00".
                    string addrHex = Convert.ToString(startAddress, 16);
                    int dimStr = addrHex.Length;
                    // più di 4 byte? errore di indirizzamento
                    for (int k = 0; k < 8 - dimStr; k++)
                    {
                        addrHex = "0" + addrHex;
                    }
                    string d1 = addrHex.Substring(0, 2);
                    string d2 = addrHex.Substring(2, 2);
                    string d3 = addrHex.Substring(4, 2);
                    string d4 = addrHex.Substring(6, 2);
                    string h = d1 + " " + d2 + " " + d3 + " " + d4;
                    // The first write that fails aborts the whole transfer, leaves dimFile at 0,
                    // and does no retry here.
                    if (!SendCommand_LORRATIXLoader_FlashWrite(h, data, NUM_BYTE))
                    {
                        dimFile = 0;
                        return false;
                    }
                }
                // The offset and the flash address advance together by one block, so file offset i
                // always maps to 0x4000 + i, even when a blank block is skipped.
                i += NUM_BYTE;
                startAddress += NUM_BYTE;
                blockCount++;
                //refreash progress bar
                if ((blockCount % 32) == 0)
                {
                    notifyProgress(i, dim);
                }
            } while (i < dim);
            dimFile = dim;
            return true;
        }

        //LORRATIXLoaderCommand_Open
        public bool SendCommand_LORRATIXLoader_Open()
        {
            // Invio comando OPEN
            LORRATIXLoaderCommand_Open cmd_Open = new LORRATIXLoaderCommand_Open(LORRATIX2Loader);
            if (cmd_Open.SendCommand())
            {
                return true;
            }
            return false;
        }

        //LORRATIXLoaderCommand_LoaderVersion
        public bool SendCommand_LORRATIXLoader_LoaderVersion(ref string strLoaderVersion)
        {
            // Invio comando LOADERVERSION
            LORRATIXLoaderCommand_LoaderVersion cmd_LoaderVersion = new LORRATIXLoaderCommand_LoaderVersion(LORRATIX2Loader);
            if (cmd_LoaderVersion.SendCommand())
            {
                strLoaderVersion = cmd_LoaderVersion.LoaderVersion;
                return true;
            }
            return false;
        }

        //LORRATIXLoaderCommand_FlashSectorErase
        public bool SendCommand_LORRATIXLoader_FlashSectorErase(string sector)
        {
            // Invio comando FLASHSECTORERASE
            LORRATIXLoaderCommand_FlashSectorErase cmd_FlashSectorErase = new LORRATIXLoaderCommand_FlashSectorErase(LORRATIX2Loader);
            if (cmd_FlashSectorErase.SendCommand(sector))
            {
                return true;
            }
            return false;
        }

        //LORRATIXLoaderCommand_FlashWrite
        public bool SendCommand_LORRATIXLoader_FlashWrite(string startAddress, byte[] data, int len)
        {
            // Invio comando FLASHWRITE
            LORRATIXLoaderCommand_FlashWrite cmd_FlashWrite = new LORRATIXLoaderCommand_FlashWrite(LORRATIX2Loader);
            if (cmd_FlashWrite.SendCommand(startAddress, data, len))
            {
                return true;
            }
            return false;
        }

        //LORRATIXLoaderCommand_FlashCRC
        public bool SendCommand_LORRATIXLoader_FlashCRC(string startAddress, string stopAddress, ref string strCRC)
        {
            // Invio comando FLASHCRC
            LORRATIXLoaderCommand_FlashCRC cmd_FlashCRC = new LORRATIXLoaderCommand_FlashCRC(LORRATIX2Loader);
            if (cmd_FlashCRC.SendCommand(startAddress, stopAddress))
            {
                strCRC = cmd_FlashCRC.CRC;
                return true;
            }
            return false;
        }

        //LORRATIXLoaderCommand_InvalidateBootmagik
        public bool SendCommand_LORRATIXLoader_InvalidateBootmagik(string bootmagik)
        {
            // Invio comando INVALIDATEBOOTMAGIK
            LORRATIXLoaderCommand_InvalidateBootmagik cmd_InvalidateBootmagik = new LORRATIXLoaderCommand_InvalidateBootmagik(LORRATIX2Loader);
            if (cmd_InvalidateBootmagik.SendCommand(bootmagik))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indica se la porta seriale è stata aperta (true) o meno (false)
        /// </summary>
        public bool IsConnect
        {
            get
            {
                return LORRATIX2Loader.IsConnect;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio form chiamante
        /// </summary>
        public System.Windows.Forms.Control Parent
        {
            set
            {
                _Parent = value;
            }

            get
            {
                return _Parent;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio nome porta seriale da utilizzare per comunicare
        /// </summary>
        public string PortName
        {
            set
            {
                LORRATIX2Loader.PortName = value;
            }

            get
            {
                return LORRATIX2Loader.PortName;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio baudrate porta seriale da utilizzare per comunicare
        /// </summary>
        public int BaudRate
        {
            set
            {
                LORRATIX2Loader.BaudRate = value;
            }

            get
            {
                return LORRATIX2Loader.BaudRate;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio path file LOG
        /// </summary>
        public string PathLOG
        {
            set
            {
                pathFileLOG = value;
                LORRATIX2Loader.PathLOG = value;
            }

            get
            {
                return LORRATIX2Loader.PathLOG;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio attivazione esterna su PC
        /// </summary>
        public bool ExtLog
        {
            set
            {
                LORRATIX2Loader.ExtLog = value;
            }

            get
            {
                return LORRATIX2Loader.ExtLog;
            }
        }

        /// <summary>        
        /// Gettaggio/settaggio MaxTimeoutWaitRx
        /// </summary>
        public int MaxTimeoutWaitRx
        {
            set
            {
                LORRATIX2Loader.MaxTimeoutWaitRx = value;
            }

            get
            {
                return LORRATIX2Loader.MaxTimeoutWaitRx;
            }
        }

        /// <summary>
        /// Oggetto che identifica gli eventi lanciati dal'oggetto LORRATIXLoaderComand
        /// </summary>
        public class LORRATIXLoaderEventArgs : System.EventArgs
        {
            public LORRATIXLoaderEventType TypeOfEvent;
            public string Sentence;
        }
    }
}
