/*
 * Builds a TBUSCMD request for a device address and sends it through the shared
 * LORRATIX2SerialParser, then parses the reply from NEWCMD_answer. SendCommand clears the answer
 * before sending. The errore getter depends on the parser's CMD_ERROR flag and splits on commas
 * only. The other getters split on commas and spaces and pick fixed positions. Every getter reads
 * whatever answer is current, so its result belongs to the last command sent.
 */
namespace SyraVio
{
    using System;

    internal class LORRATIXCommand_TBUSCMD
    {
        // Oggetto LORRATIX2SerialParser passato a costruttore
        private LORRATIX2SerialParser LORRATIX2;
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="LORRATIXInstance"></param>
        public LORRATIXCommand_TBUSCMD(LORRATIX2SerialParser LORRATIXInstance)
        {
            LORRATIX2 = LORRATIXInstance;
        }

        /// <summary>
        /// Gestione Comando TBUSCMD
        /// </summary>
        /// <param name="deviceAddress">indirizzo Nano</param>
        /// <param name="commandID">comando</param>
        /// <param name="dataBytes">dati</param>
        /// <returns></returns>
        public bool SendCommand(string deviceAddress, string commandID, string dataBytes)
        {
            if (LORRATIX2.IsConnect)
            {
                LORRATIX2.NEWCMD_answer = "";

                // An empty dataBytes leaves out the trailing space: address "01", command "05" and
                // data "" give "TBUSCMD=01 05", while data "AA BB" gives "TBUSCMD=01 05 AA BB".
                LORRATIX2.NEWCMD_CMD = "TBUSCMD=" + deviceAddress + " " + commandID + (dataBytes != "" ? " " + dataBytes : "");

                return LORRATIX2.SendCmd((int)TXPAK_CMD.NEWCMD);
            }

            return false;
        }

        /// <summary>
        /// codice Errore
        /// </summary>
        public string errore
        {
            get
            {
                string[] commandRX;
                string error;

                // With CMD_ERROR clear the result is "0", whatever the answer holds. With it set,
                // field 1 of the comma-split answer is the code, and "-1" means the answer is null
                // or too short.
                if (LORRATIX2.CMD_ERROR)
                {
                    try
                    {
                        commandRX = LORRATIX2.NEWCMD_answer.Split(',');
                        error = commandRX[1];
                    }
                    catch
                    {
                        error = "-1";
                    }
                }
                else
                {
                    return "0";
                }
                return error;
            }
        }

        /// <summary>
        /// Indirizzo dispositivo
        /// </summary>
        public string deviceAddress
        {
            get
            {
                string[] commandRX;
                string deviceAddress;

                try
                {
                    // Splitting on both separators turns "X,01 00 05 AA BB" into X, 01, 00, 05,
                    // AA, BB, so the address, status and command sit at indexes 1, 2 and 3.
                    // Adjacent separators produce empty entries that shift these positions.
                    char[] separators = new char[2] { ',', ' ' };
                    commandRX = LORRATIX2.NEWCMD_answer.Split(separators);
                    deviceAddress = commandRX[1];
                }
                catch
                {
                    deviceAddress = "";
                }
                return deviceAddress;
            }
        }

        /// <summary>
        /// Stato comando
        /// </summary>
        public string commandStatus
        {
            get
            {
                string[] commandRX;
                string commandStatus;

                try
                {
                    char[] separators = new char[2] { ',', ' ' };
                    commandRX = LORRATIX2.NEWCMD_answer.Split(separators);
                    commandStatus = commandRX[2];
                }
                catch
                {
                    commandStatus = "";
                }
                return commandStatus;
            }
        }

         /// <summary>
        /// Comando chiamato
        /// </summary>
        public string commandID
        {
            get
            {
                string[] commandRX;
                string commandID;

                try
                {
                    char[] separators = new char[2] { ',', ' ' };
                    commandRX = LORRATIX2.NEWCMD_answer.Split(separators);
                    commandID = commandRX[3];
                }
                catch
                {
                    commandID = "";
                }
                return commandID;
            }
        }
    
        /// <summary>
        /// Dati dispositivo
        /// </summary>
        public string dataBytes
        {
            get
            {
                string[] commandRX;
                string dataBytes = "";

                try
                {
                    char[] separators = new char[2] { ',', ' ' };
                    commandRX = LORRATIX2.NEWCMD_answer.Split(separators);

                    // Tokens from index 4 onward are rejoined with single spaces, so the example
                    // above yields "AA BB". With fewer than five tokens the loop never runs and ""
                    // is returned.
                    for (int i = 4; i < commandRX.Length; i++)
                    {
                        dataBytes = (i == 4 ? commandRX[i] : dataBytes + " " + commandRX[i]);
                    }
                }
                catch
                {
                    dataBytes = "";
                }
                return dataBytes;
            }
        }
    }
}
