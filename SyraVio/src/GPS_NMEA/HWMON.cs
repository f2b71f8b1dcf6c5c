/*
 * Parses a $HWMON sentence into antenna status, antenna power, noise, AGC count and jamming
 * indicator, which are then exposed through read-only properties. Parsing happens once, in the
 * string constructor.
 */
using System;
using SyraVio;


namespace GPS_NMEA
{
    class HWMON
    {
        //NMEAsentence = "$HWMON,»noisePerMS«,»agcCnt«,»aStatus«,»aPower«,»jamInd«*XX";
        //                         aStatus = 2 => Antenna OK; 
        //                         aPower  = 0 => Antenna Power OFF;
        //                         else therele is an ERROR

        TXTAntennaStatus aStatus;
        MONAntennaPower aPower;
        int noisePerMs = 0;
        int agcCnt = 0;
        int jamInd = 0;


        public HWMON()
        {
        }

        public HWMON(string NMEAsentence)
        {
            // If a field is missing or not numeric, the exception stops parsing. Fields set before
            // that point keep their values, and the rest stay at their defaults.
            try
            {
                string[] parti;
                // For "$HWMON,12,34,2,0,5*AB" this gives [1]="12", [2]="34", [3]="2", [4]="0" and
                // [5]="5*AB".
                parti = NMEAsentence.Split(new char[] { ',', ' ' });

                // Codes other than 0–4 leave aStatus at its default value.
                switch (parti[3])
                {
                    case "0": aStatus = TXTAntennaStatus.Init; break;
                    case "1": aStatus = TXTAntennaStatus.Dontknow; break;
                    case "2": aStatus = TXTAntennaStatus.OK; break;
                    case "3": aStatus = TXTAntennaStatus.Short; break;
                    case "4": aStatus = TXTAntennaStatus.Open; break;
                }


                switch (parti[4])
                {
                    case "0": aPower = MONAntennaPower.OFF; break;
                    case "1": aPower = MONAntennaPower.ON; break;
                    case "2": aPower = MONAntennaPower.DONTKNOW; break;
                }

                if (parti[1].Length > 0) noisePerMs = Convert.ToInt32(parti[1]);
                if (parti[2].Length > 0) agcCnt = Convert.ToInt32(parti[2]);
                // Drops the checksum after '*', so "5*AB" becomes "5".
                string jam = parti[5].Split('*')[0];
                if (jam.Length > 0) jamInd = Convert.ToInt32(jam);
            }
            catch
            {
            }
        }

        internal int Noise
        {
            get { return noisePerMs; }
        }
        internal int Agc
        {
            get { return agcCnt; }
        }
        internal TXTAntennaStatus AntennaStatus
        {
            get { return aStatus; }
        }
        internal MONAntennaPower AntennaPower
        {
            get { return aPower; }
        }
        internal int Jamming
        {
            get { return jamInd; }
        }
    }
}
