/*
 * Wraps a SerialPort so that callers can set line parameters, open and close the port, and send
 * byte blocks, with errors and optionally the sent data written to a log file. The properties only
 * store values in private fields. connect copies those fields onto the port just before opening
 * it, so a change made while the port is open takes effect only after disconnect and connect.
 * Dispose closes the port and drops it, and later calls to tx_packet or connect then fail inside
 * their try blocks and return false.
 */
using System;
using System.Text;
using System.IO.Ports;

namespace SyraVio
{
    public class SerialParser : IDisposable
    {
        #region Variables
        protected SerialPort serialPort;
        protected int baudRate = 19200;
        private StopBits stopBits = StopBits.One;
        private int dataBits = 8;
        /// <summary>
        /// Left unassigned, so it starts as Parity.None, the enum's zero value.
        /// </summary>
        private Parity parity;
        private string portName = "COM1";
        private bool disposed;

        protected string _LogFilePath = "";
        protected bool _ExtLog;
        protected bool bHexLog;
        protected Log Log;

        #endregion

        #region Инициализация класса

        /// <summary>
        /// Инициализация объекта для работы с СОМ-портом
        /// </summary>
        public SerialParser()
        {
            // The stored settings are applied here too, so the port's properties match the fields
            // even before connect runs.
            serialPort = new SerialPort();
            serialPort.BaudRate = baudRate;
            serialPort.StopBits = stopBits;
            serialPort.DataBits = dataBits;
            serialPort.Parity = parity;
            serialPort.PortName = portName;
            serialPort.Handshake = Handshake.None;
            // Read and write timeouts are 500 ms; a write that cannot finish in time throws and
            // tx_packet returns false.
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
            disposed = false;

            Log = new Log();
        }

        #endregion

        #region Metods
        /// <summary>
        /// Освобождает ресурсы
        /// </summary>
        public void Dispose()
        {
            // The flag makes repeated Dispose calls, including the one from the finalizer, skip
            // the close after the first call.
            if (!disposed)
            {
                disconnect();
                // Nulling the port is why disconnect checks for null.
                serialPort = null;
            }
            disposed = true;

            GC.SuppressFinalize(this);
        }


        ~SerialParser()
        {
            Dispose();
        }

        /// <summary>
        /// Передать данные из буфера в СОМ-порт для передачи в сеть последовательных каналов
        /// </summary>
        /// <param name="tx_buf">Данные для передачи</param>
        /// <param name="lenBuf">Количество данных</param>
        /// <returns></returns>
        public bool tx_packet(byte[] tx_buf, int lenBuf) // длина блока данных
        {
            try
            {
                // Any bytes received but not yet read are thrown away before each send, so unread
                // data from earlier traffic is lost.
                serialPort.DiscardInBuffer();

                if (_ExtLog)
                {
                    if (bHexLog)
                    {
                        string StrBuf = "";
                        // Each byte becomes two lowercase hex digits with no separator: bytes 0x0A
                        // and 0xFF give "0aff".
                        for (int i = 0; i < lenBuf; i++)
                        {
                            string val = Convert.ToString(tx_buf[i], 16);
                            if (val.Length == 1)
                            {
                                val = "0" + val;
                            }
                            StrBuf += val;
                        }
                        Log.WriteLOG(_LogFilePath, "TX: " + StrBuf);
                    }
                    else
                    {
                        // Bytes are decoded with the system default encoding, so non-text bytes
                        // may not show as written.
                        Log.WriteLOG(_LogFilePath, "TX: " + System.Text.Encoding.Default.GetString(tx_buf, 0, lenBuf));
                    }
                }

                // Only the first lenBuf bytes are sent; a lenBuf larger than the array throws and
                // the method returns false.
                serialPort.Write(tx_buf, 0, lenBuf);
            }
            catch (Exception ex)
            {
                // Every exception, including one from the logging above, ends up here, so a
                // logging failure also stops the write.
                string s = ex.Message.ToString();

                Log.WriteLOG(_LogFilePath, "SerialParser.tx_packet(): " + s);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Открытие СОМ-порта
        /// </summary>
        /// <param name="error">Ошибка при выполнении. Пустая строка, если ошибок нет</param>
        /// <returns>True - СОМ-порт успешно открыт</returns>
        public bool connect(ref string error)
        {
            string s;
            try
            {
                // Setting these while the port is already open throws, so a second connect without
                // disconnect returns false.
                serialPort.BaudRate = baudRate;
                serialPort.StopBits = stopBits;
                serialPort.DataBits = dataBits;
                serialPort.Parity = parity;
                serialPort.PortName = portName;
                serialPort.Open();
                return true;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();

                Log.WriteLOG(_LogFilePath, "SerialParser.connect(): " + s);

                error = s;
                return false;
            }
        }

        /// <summary>
        /// Закрытие СОМ-порта
        /// </summary>
        public void disconnect()
        {
            try
            {
                // Closing only an existing, open port lets this run safely after Dispose or
                // without a prior connect.
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            catch (System.IO.IOException ex1)
            {
                string s = ex1.Message.ToString();

                Log.WriteLOG(_LogFilePath, "SerialParser.disconnect(): " + s);
            }
            catch (Exception ex2)
            {
                string s = ex2.Message.ToString();

                Log.WriteLOG(_LogFilePath, "SerialParser.disconnect(): " + s);

                // Other exceptions are logged and passed on wrapped in ApplicationException, with
                // the original as the inner exception.
                throw new ApplicationException("SerialParser.disconnect(): ", ex2);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Путь к лог-файлу Serial
        /// </summary>
        public string PathLOG
        {
            set { _LogFilePath = value; }
            get { return _LogFilePath; }
        }

        /// <summary>
        /// Включено ли расширенное логирование передаваемых данных
        /// </summary>
        /// <returns>True - Да, включено</returns>
        public bool ExtLog
        {
            set { _ExtLog = value; }
            get { return _ExtLog; }
        }

        /// <summary>
        /// Скорость обмена данными
        /// </summary>
        public int BaudRate
        {
            set { baudRate = value; }
            get { return baudRate; }
        }

        /// <summary>
        /// Размерность данных
        /// </summary>
        public int DataBits
        {
            set { dataBits = value; }
            get { return dataBits; }
        }

        /// <summary>
        /// Проверка на чет-нечет
        /// </summary>
        public Parity Parity
        {
            set { parity = value; }
            get { return parity; }
        }

        /// <summary>
        /// Стоп-бит
        /// </summary>
        public StopBits StopBits
        {
            set { stopBits = value; }
            get { return stopBits; }
        }

        /// <summary>
        /// Порт подключения
        /// </summary>
        public string PortName
        {
            set { portName = value; }
            get { return portName; }
        }

        /// <summary>
        /// Логирование передаваемых данных в шестнадцатеричном виде
        /// </summary>
        public bool HexLog
        {
            set { bHexLog = value; }
            get { return bHexLog; }
        }
        #endregion
    }
}
