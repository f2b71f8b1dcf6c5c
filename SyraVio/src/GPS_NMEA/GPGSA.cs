/*
 * Parses one GSA sentence in the constructor by comma position: the mode character, the fix mode,
 * up to twelve satellite ids from fields 3 to 14, and the three dilution values from fields 15 to
 * 17. Exceptions are swallowed, so a short sentence keeps what it read before the failing field,
 * plus the defaults 'A', FixNotAvailable, an empty list and zeros.
 */
using System;
using System.Collections.Generic;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// One $GPGSA sentence (satellites in the solution and dilution):
    /// $GPGSA,A|M,fix mode (1 none, 2 2D, 3 3D),12 PRN fields,PDOP,HDOP,VDOP
    /// </summary>
    class GPGSA
    {
        char mode = 'A';
        GSAFixModeEnum fixMode = GSAFixModeEnum.FixNotAvailable;
        List<string> prnInSolution = new List<string>();
        double pdop;
        double hdop;
        double vdop;

        public GPGSA()
        {
        }

        public GPGSA(string NMEAsentence)
        {
            try
            {
                string[] parti = NMEAsentence.Split(',');

                if (parti[1].Length > 0) mode = parti[1][0];
                // Only "2" and "3" change the fix mode. "1", an empty field or any other text
                // leaves FixNotAvailable.
                switch (parti[2])
                {
                    case "2": fixMode = GSAFixModeEnum._2D; break;
                    case "3": fixMode = GSAFixModeEnum._3D; break;
                }
                // Empty id slots are skipped, so the list holds 0 to 12 ids in sentence order, not
                // always twelve.
                for (int i = 3; i < 15; i++)
                {
                    if (parti[i] != "")
                        prnInSolution.Add(parti[i]);
                }
                pdop = GPSUtil.doubleTryParse(parti[15]);
                hdop = GPSUtil.doubleTryParse(parti[16]);
                vdop = GPSUtil.doubleTryParse(parti[17]);
            }
            catch
            {
            }
        }

        internal char Mode
        {
            get { return mode; }
        }
        internal GSAFixModeEnum FixMode
        {
            get { return fixMode; }
        }
        /// <summary>
        /// Returns the same list instance the object holds, so changes made by a caller show up in
        /// later reads.
        /// </summary>
        internal List<string> PRNInSolution
        {
            get { return prnInSolution; }
        }
        internal double PDOP
        {
            get { return pdop; }
        }
        internal double HDOP
        {
            get { return hdop; }
        }
        internal double VDOP
        {
            get { return vdop; }
        }
    }
}
