using System;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// One $GPTXT sentence (text from the receiver): $GPTXT,total,number,type (00 error, 01 warning,
    /// 02 notice, 07 user),text. A text "ANTSTATUS=INIT|DONTKNOW|OK|SHORT|OPEN" gives the antenna
    /// status; any other text leaves it Dontknow.
    /// </summary>
    class GPTXT
    {
        TXTMessageType messageType = TXTMessageType.Notice;
        string message = "";
        TXTAntennaStatus antennaStatus = TXTAntennaStatus.Dontknow;

        public GPTXT()
        {
        }

        public GPTXT(string NMEAsentence)
        {
            try
            {
                string[] parti = NMEAsentence.Split(',');

                messageType = (TXTMessageType)GPSUtil.intTryParse(parti[3]);
                message = parti[4];
                if (message.StartsWith("ANTSTATUS="))
                    antennaStatus = (TXTAntennaStatus)Enum.Parse(typeof(TXTAntennaStatus), message.Substring(10), true);
            }
            catch
            {
            }
        }

        internal TXTMessageType MessageType
        {
            get { return messageType; }
        }
        internal string Message
        {
            get { return message; }
        }
        internal TXTAntennaStatus AntennaStatus
        {
            get { return antennaStatus; }
        }
    }
}
