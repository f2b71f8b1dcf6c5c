/*
 * Drives a device in bootloader mode over a serial link with binary frames: two STX bytes,
 * address, length, command id, a flag or status byte, data and a two-byte CRC. connect opens the
 * port through the base SerialParser and starts rx_packet on its own thread, a state machine over
 * incoming bytes. A caller sets NEW_CMD_CommandID and NEW_CMD_DataBytes and then calls SendCmd.
 * SendCmd builds a frame in tx_packet and blocks on an event until rx_packet accepts a reply or
 * the timeout passes. The reply's data is then read through NEW_CMD_GetDataBytes.
 */
using System;
using System.Threading;
using General.Logs;

namespace SyraVio
{
    class LORRATIXLoaderSerialParser : SerialParser
    {
        //
        // INTEGRAZIONE AVL -> FASE DI BOOTLOADER
        //////////////////////////////////
        private enum RXPAK_STATUS
        {
            /// <summary>
            /// One state per frame part, in arrival order. RX_DATA repeats once per data byte and
            /// is skipped when the frame has no data.
            /// </summary>
            RX_START,
            RX_STX,
            RX_STX1,
            RX_ADDR,
            RX_LEN,
            RX_CMD,
            RX_ERROR,
            RX_DATA,
            RX_CRC,
            RX_CRC1
        };

        /// <summary>
        /// NEW_CMD is the only value the switches in tx_packet and WaitAnswer handle. Any other
        /// value sends a frame without length or command bytes and never counts as answered.
        /// </summary>
        private enum TXPAK_CMD {
            NEW_CMD = 1
        }

        /// <summary>
        /// Payload of NewLORRATIXLoaderData. In this class it is raised only with TypeOfEvent
        /// CONNECT and Sentence "true" or "false".
        /// </summary>
        internal class LORRATIXLoaderEventArgs : EventArgs
        {
            public LORRATIXLoaderEventType TypeOfEvent;
            public string Sentence;
        }

        public delegate void NewLORRATIXLoaderDataHandler(object sender, LORRATIXLoaderEventArgs e);

        internal event NewLORRATIXLoaderDataHandler NewLORRATIXLoaderData;
        
        private const int STX = 0x02;
        private const int DIM_TX_BUF = 256;
        private const int DIM_RX_BUF = 256;

        /// <summary>
        /// Written as the address byte of each outgoing frame and included in its CRC. Received
        /// address bytes are not compared with it.
        /// </summary>
        private int DEV_ADDR = 0xff;
        /// <summary>
        /// SendCmd sends at most this many frames per command, each followed by a wait of
        /// TIMEOUT_EVENT milliseconds, so the defaults allow up to 3 × 10000 ms = 30 seconds.
        /// </summary>
        private int MAX_TRY = 3;
        private int TIMEOUT_EVENT = 10000;

        /// <summary>
        /// Current rx_packet state. SendCmd also resets it to RX_STX from the caller's thread
        /// before each try, dropping any half-received frame.
        /// </summary>
        private int status;
        /// <summary>
        /// Command pending in SendCmd. The receive thread reads it in CMDParser to decide which
        /// waiter to release.
        /// </summary>
        private int cmd;

        private Thread myThread;
        /// <summary>
        /// Set by disconnect to end the receive loop. rx_packet clears it at start and again after
        /// the loop exits.
        /// </summary>
        private bool bMyThreadExit;

        private byte[] tx_buf = new byte[DIM_TX_BUF];
        private byte[] rx_buf = new byte[DIM_RX_BUF];

        /// <summary>
        /// Scratch buffer of the bytes covered by the CRC, from the address byte on. tx_packet and
        /// rx_packet both fill it from index 0.
        /// </summary>
        private ushort[] CRC_buf = new ushort[DIM_RX_BUF];

        private bool bExtLOG;
        private string pathFileLOG = "";

        private bool bConnect;

        /// <summary>
        /// Set by CMDParser when an accepted frame arrives while NEW_CMD is pending. As an
        /// AutoResetEvent, each Set releases one WaitOne and then resets.
        /// </summary>
        AutoResetEvent OkNEW_CMD = new AutoResetEvent(false);
        

        ////
        private byte newCmdCommandID;
        /// <summary>
        /// Count of outgoing data bytes parsed by NEW_CMD_DataBytes; tx_packet copies that many
        /// bytes from newCmdDataBytes_buf into the next frame.
        /// </summary>
        private int newCmdDataBytesLen;
        private byte[] newCmdDataBytes_buf = new byte[DIM_RX_BUF];
        /// <summary>
        /// Data-byte count of the last received frame. It is taken as the length byte minus 2 as
        /// soon as that byte arrives, before the CRC is checked.
        /// </summary>
        private int lenDATArx_buf;
        private byte[] DATArx_buf = new byte[DIM_RX_BUF];

        public LORRATIXLoaderSerialParser()
        {
            baudRate = 57600;
            bHexLog = true;
        }

        private void FireEvent(LORRATIXLoaderEventType type, string sentence)
        {
            LORRATIXLoaderEventArgs ev = new LORRATIXLoaderEventArgs();
            ev.TypeOfEvent = type;
            ev.Sentence = sentence;
            // Raised without a null check, so a handler must be attached before connect, which
            // raises it on success.
            NewLORRATIXLoaderData(this, ev);
        }


        /*--------------------------------------------------------------*
            void rx_packet() : Serial Communication
         *--------------------------------------------------------------*/
        private void rx_packet()
        {
            byte rx_data;
            byte len_data;
            int rx_indice, cpy_indice, data_indice;
            bool bDataOk = false;
            byte command_id = 0;

            status = (int)RXPAK_STATUS.RX_STX;

            cpy_indice = 0;
            rx_indice = 0;
            data_indice = 0;
            len_data = 0;

            bMyThreadExit = false;
            do
            {
                // Polls the port, sleeping 10 ms when nothing is buffered, and checks
                // bMyThreadExit after every byte or sleep, so disconnect takes effect within about
                // one poll.
                if (serialPort.BytesToRead > 0)
                {
                    try
                    {
                        rx_data = (byte)serialPort.ReadByte();
     
                        switch (status)
                        {
                            // A frame must start with two consecutive STX bytes. Any other byte
                            // here is discarded, and a non-STX second byte sends the machine back
                            // to this state.
                            case (int)RXPAK_STATUS.RX_STX:
                                if (rx_data == STX)
                                {
                                    cpy_indice = 0;
                                    rx_indice = 0;
                                    data_indice = 0;
                                    len_data = 0;
                                    bDataOk = false;
                                    rx_buf[rx_indice++] = rx_data;
                                    status = (int)RXPAK_STATUS.RX_STX1;
                                }
                                break;
                            case (int)RXPAK_STATUS.RX_STX1:
                                if (rx_data == STX)
                                {
                                    rx_buf[rx_indice++] = rx_data;
                                    status = (int)RXPAK_STATUS.RX_ADDR;
                                }
                                else
                                    status = (int)RXPAK_STATUS.RX_STX;
                                break;
                            // From the address byte on, every byte also goes into CRC_buf, which
                            // is what the CRC check runs over.
                            case (int)RXPAK_STATUS.RX_ADDR:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                status = (int)RXPAK_STATUS.RX_LEN;
                                break;
                            // The length byte counts the command id, status byte and data; e.g. 5
                            // means one command id, one status byte and 3 data bytes, so
                            // lenDATArx_buf becomes 3.
                            case (int)RXPAK_STATUS.RX_LEN:
                                len_data = rx_data;
                                lenDATArx_buf = len_data - 2;
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                status = (int)RXPAK_STATUS.RX_CMD;
                                break;
                            case (int)RXPAK_STATUS.RX_CMD:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                command_id = rx_data;
                                len_data -= 1;
                                status = (int)RXPAK_STATUS.RX_ERROR;
                                break;
                            // Only a status byte of 0 marks the frame as acceptable. After it, a
                            // remaining count of 0 means there is no data and the CRC follows
                            // directly.
                            case (int)RXPAK_STATUS.RX_ERROR:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                if (rx_data == 0)
                                {
                                    bDataOk = true;
                                }
                                len_data -= 1;
                                if (len_data == 0)
                                    status = (int)RXPAK_STATUS.RX_CRC;
                                else
                                    status = (int)RXPAK_STATUS.RX_DATA;
                                break;
                            // Data bytes are copied into DATArx_buf from index 0, where
                            // NEW_CMD_GetDataBytes reads them after the reply.
                            case (int)RXPAK_STATUS.RX_DATA:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                DATArx_buf[data_indice++] = rx_data;
                                len_data -= 1;
                                if (len_data == 0)
                                    status = (int)RXPAK_STATUS.RX_CRC;
                                else
                                    status = (int)RXPAK_STATUS.RX_DATA;
                                break;
                            case (int)RXPAK_STATUS.RX_CRC:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;
                                status = (int)RXPAK_STATUS.RX_CRC1;
                                break;
                            case (int)RXPAK_STATUS.RX_CRC1:
                                rx_buf[rx_indice++] = rx_data;
                                CRC_buf[cpy_indice++] = rx_data;

                                //
                                if (bExtLOG == true)
                                {
                                    // Extended Log
                                    string hex = "";
                                    // Frames are logged as lowercase two-digit hex with the STX
                                    // bytes included, before the CRC check, so rejected frames
                                    // appear too.
                                    for (int k = 0; k < rx_indice; k++)
                                    {
                                        string sByte = Convert.ToString(rx_buf[k], 16);
                                        if (sByte.Length == 1)
                                            sByte = "0" + sByte;
                                        hex += sByte;
                                    }
                                    this.Log.WriteLOG(pathFileLOG, "RX: " + hex);
                                }
                                // Pacchetto completo

                                status = (int)RXPAK_STATUS.RX_STX;

                                // The machine is already back at RX_STX, so a frame failing these
                                // checks is just dropped. The CRC routine runs over the address
                                // through both CRC bytes with seed 0xAA55. The frame counts only
                                // when the result is 0 and the status byte was 0.
                                ushort crc;
                                crc = Crc.crc_1021(CRC_buf, cpy_indice, (ushort)0xAA55);
                                if ((bDataOk == true) && (crc == 0x0000))
                                {
                                    // Elabora informazioni ricevute
                                    CMDParser(command_id, rx_buf, rx_indice);
                                }

                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing read or step is logged, and the loop goes on in whatever state
                        // it had reached.
                        string err = e.Message.ToString();
                        this.Log.WriteLOG(pathFileLOG, "LORRATIXLoaderSerialParser.rx_packet(): " + err);
                    }
                }
                else
                    Thread.Sleep(10);
            } while (bMyThreadExit == false);

            // Runs on this thread once disconnect has set the flag: the base closes the port,
            // IsConnect turns false and CONNECT is raised with "false".
            base.disconnect();
            bConnect = false;
            bMyThreadExit = false;
            this.Log.WriteLOG(pathFileLOG, "LORRATIXLoaderSerialParser.rx_packet(): disconnected");
            FireEvent(LORRATIXLoaderEventType.CONNECT, "false");
        }

        private void CMDParser(int commandID, byte[] rx_buf, int lenBuf)
        {
            // The received command id and bytes are not examined; any accepted frame while NEW_CMD
            // is pending releases the waiting SendCmd.
            if (cmd == (int)TXPAK_CMD.NEW_CMD)
            {
                OkNEW_CMD.Set();
            }
        }


        /*--------------------------------------------------------------*
            int tx_packet() : Serial Communication
         *--------------------------------------------------------------*/
        private bool tx_packet(int cmd, bool repeat)
        {
            int i = 0;
            int indice = 0;
            string crc;
            string LSB, MSB;
            int j;
            int command_id = -1;
            int data_len;

            // The frame layout mirrors the receiver: STX, STX, address, length, command id, a 0x01
            // byte, data, then the CRC high byte and low byte.
            tx_buf[i++] = STX;
            tx_buf[i++] = STX;
            tx_buf[i++] = (byte)DEV_ADDR;
            CRC_buf[indice++] = (ushort)DEV_ADDR;

            switch (cmd)
            {
                case (int)TXPAK_CMD.NEW_CMD:
                    command_id = newCmdCommandID;
                    // The length counts the command id, the 0x01 byte and the data; e.g. 3 data
                    // bytes give 5, matching how rx_packet reads the length.
                    data_len = 2 + newCmdDataBytesLen;

                    tx_buf[i++] = (byte)data_len;
                    CRC_buf[indice++] = (ushort)data_len;
                    tx_buf[i++] = (byte)command_id;
                    CRC_buf[indice++] = (ushort)command_id;
                    if (repeat)
                    {
                        tx_buf[i++] = 0x01;
                        CRC_buf[indice++] = 0x01;
                    }
                    else
                    {
                        tx_buf[i++] = 0x01;
                        CRC_buf[indice++] = 0x01;
                    }

                    for (j = 0; j < newCmdDataBytesLen; j++)
                    {
                        tx_buf[i++] = newCmdDataBytes_buf[j];
                        CRC_buf[indice++] = (ushort)newCmdDataBytes_buf[j];
                    }


                    break;
            }

            // Same CRC routine and seed as on receive, over the bytes from the address on.
            ushort CRC = Crc.crc_1021(CRC_buf, indice, (ushort)0xAA55);


            // The CRC is turned into a four-digit hex string and split into two bytes, high first;
            // e.g. 0x3A gives "003a", so 0x00 then 0x3A.
            crc = Convert.ToString((int)CRC, 16);
            if (crc.Length == 3)
                crc = "0" + crc;
            if (crc.Length == 2)
                crc = "00" + crc;
            if (crc.Length == 1)
                crc = "000" + crc;

            MSB = crc.Substring(0, 2);
            LSB = crc.Substring(2, 2);

            tx_buf[i++] = Convert.ToByte(MSB, 16);
            tx_buf[i++] = Convert.ToByte(LSB, 16);

            return base.tx_packet(tx_buf, i);
        }

        private bool WaitAnswer(int cmd)
        {
            bool ret = false;
            switch (cmd)
            {
                case (int)TXPAK_CMD.NEW_CMD:
                    // Blocks the caller for up to TIMEOUT_EVENT milliseconds. Any other command
                    // returns false at once.
                    if (OkNEW_CMD.WaitOne(TIMEOUT_EVENT, false))
                        ret = true;
                    break;
            }
            return ret;
        }


        /*--------------------------------------------------------------*
          Invio di un comando. Timeout di risposta e condizione di uscita
          sulle varie funzioni
         *--------------------------------------------------------------*/
        internal bool SendCmd(int cmd)
        {
            int j = 0;
            bool ret = false;


            // Stored before sending so that CMDParser on the receive thread knows which event to
            // set when the reply arrives.
            this.cmd = cmd;

            // Up to MAX_TRY tries, each with a fresh frame and a full wait; a MAX_TRY of 0 or less
            // sends nothing and returns false. Success is decided only by an answer arriving in
            // time.
            for (; j < MAX_TRY; j++)
            {
                status = (int)RXPAK_STATUS.RX_STX;
                if (j == 0)
                    tx_packet(cmd, false);
                else
                    tx_packet(cmd, true);

                ret = WaitAnswer(cmd);
                if (ret == true)
                    break;
            }
            return ret;
        }


        internal bool connect(ref string error)
        {
            string err = "";
            // If the base cannot open the port, its message is passed back through error and no
            // thread is started.
            if (base.connect(ref err) == false)
            {
                error = err;
                return false;
            }
            try
            {
                // The receive thread reads the port from here until disconnect. IsConnect turns
                // true only once the thread has been started.
                myThread = new Thread(rx_packet);
                myThread.Start();
                bConnect = true;
                FireEvent(LORRATIXLoaderEventType.CONNECT, "true");
                return true;
            }
            catch (Exception e)
            {
                string est = e.Message.ToString();
                this.Log.WriteLOG(pathFileLOG, "LORRATIXLoaderSerialParser.connect(): " + est);
                error = est;
                return false;
            }            
        }

        internal void disconnect()
        {
            // Only flags the receive thread; the port is closed later on that thread, so IsConnect
            // may still be true when this returns. Does nothing if connect never started a thread.
            if (myThread != null)
            {
                bMyThreadExit = true;
            }
        }



        /*--------------------------------------------------------------*
         * Per nuovo comando per la modalit bootloader
         --------------------------------------------------------------*/

        internal string NEW_CMD_CommandID
        {
            set
            {
                string s = value;
                // Parses a hex string into the command id byte, e.g. "1F" gives 0x1F.
                // Convert.ToByte throws on text that is not hex or exceeds FF.
                newCmdCommandID = Convert.ToByte(s, 16);
            }
        }

        internal string NEW_CMD_DataBytes
        {
            set
            {
                int i = 0;
                string[] s = new string[DIM_RX_BUF];
                char[] delimiterChars = { ' ' };
                string str;
                int j;
                str = value;
                // Spaces are trimmed first. Empty text gives no data, exactly two characters give
                // one byte, and text containing a space is split on runs of spaces. Any other text
                // without a space gives no data, e.g. "0A0B" gives 0 bytes while "0A 0B" gives 2.
                str = str.TrimEnd(delimiterChars);
                str = str.TrimStart(delimiterChars);
                if (str == "")
                {
                    newCmdDataBytesLen = 0;
                    return;
                }
                
                if (str.Length == 2)
                {
                    newCmdDataBytes_buf[0] = Convert.ToByte(str, 16);
                    newCmdDataBytesLen = 1;
                    return;
                }
                                
                if (str.LastIndexOf(' ') != -1)
                {

                    s = str.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                    newCmdDataBytesLen = s.Length;
                }
                else
                {
                    newCmdDataBytesLen = 0;
                    return;
                }

                // Tokens of one or two hex digits are accepted, e.g. "1 ff" gives 0x01 and 0xFF.
                for (j = 0; j < newCmdDataBytesLen; j++)
                {
                    if(s[j] != "")
                        newCmdDataBytes_buf[i++] = Convert.ToByte(s[j], 16);
                }
            }

        }

        internal int NEW_CMD_GetLenDataBytes
        { 
            get
            {
                // Length byte minus 2 from the most recent frame, whether or not that frame passed
                // its checks. A length byte of 0 or 1 gives a negative count.
                return lenDATArx_buf;
            }
        }

        internal string NEW_CMD_GetDataBytes
        {
            get
            {
                string ret = "";

                // Lowercase two-digit hex joined by single spaces, e.g. bytes 0x0A and 0xFF give
                // "0a ff". A count of zero or less gives "".
                for (int i = 0; i < lenDATArx_buf; i++)
                {
                    string s = Convert.ToString(DATArx_buf[i], 16);
                    if (s.Length == 1)
                        s = "0" + s;
                    if (i == lenDATArx_buf-1)
                        ret += s;
                    else
                        ret += s + " ";
                }
                return ret;
            }
        }

        internal bool IsConnect
        {
            get
            {
                // True from a successful connect until the receive thread has closed the port.
                return bConnect;
            }
        }

        internal int DeviceAddress
        {
            get { return DEV_ADDR; }
            set { DEV_ADDR = value; }
        }

        internal int MaxTimeoutWaitRx
        {
            get { return TIMEOUT_EVENT; }
            // Milliseconds WaitAnswer waits on each try.
            set { TIMEOUT_EVENT = value; }
        }

        internal int MaxTimesSendCmd
        {
            get { return MAX_TRY; }
            set { MAX_TRY = value; }
        }

        internal string PathLOG
        {
            get { return pathFileLOG; }
            set { 
                // Kept here for this class's own log lines and also handed to the base
                // SerialParser.
                pathFileLOG = value;
                base.PathLOG = value;
            }
        }
        internal bool ExtLog
        {
            get { return bExtLOG; }
            set 
            { 
                // Switches on the hex frame log in rx_packet; the value is also handed to the
                // base.
                bExtLOG = value;
                base.ExtLog = value;
            }
        }
    }
}
