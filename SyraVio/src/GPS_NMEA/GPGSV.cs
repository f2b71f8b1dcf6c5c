/*
 * Rebuilds a satellite list from a multi-sentence NMEA GSV group, fed one sentence at a time.
 * AddSentence expects the sentences in order: sentence 1 clears the list and later ones append to
 * it. It returns true only when the sentence just read is the last of its group, which is when
 * Satellites and SatsInView describe a whole group. GetSatelliteByPRN then searches that same
 * list.
 */
using System;
using System.Collections.Generic;

namespace GPS_NMEA
{
    class GPGSV
    {
        /// <summary>
        /// Shared across calls to AddSentence; holds the satellites gathered so far for the current
        /// group.
        /// </summary>
        List<SyraVio.LORRATIXComand.Satellite> _satellites;
        int satsInView; // Number of Satellites in view
        bool firstMessageParsed; // Check that the first message was parsed

        public GPGSV()
        {
            _satellites = new List<SyraVio.LORRATIXComand.Satellite>();
        }

        /*--------------------------------------------------------------*
            Aggiunge satelliti
         --------------------------------------------------------------*/
        internal bool AddSentence(string NMEAsentence)
        {
            bool ret = false;
            string[] splitStr;
            int numSentence;
            int totalSentences;
            int satsInMsg;
            SyraVio.LORRATIXComand.Satellite m_Satellite;

            try
            {
                splitStr = NMEAsentence.Split(',');
                // Field 1 is the total count, field 2 the sentence number and field 3 the
                // satellites in view.
                satsInView = GPSUtil.intTryParse(splitStr[3]);
                numSentence = GPSUtil.intTryParse(splitStr[2]);
                totalSentences = GPSUtil.intTryParse(splitStr[1]);
                // A sentence number past the total, or a total of zero or less, is rejected
                // without touching the list.
                if (numSentence > totalSentences || totalSentences < 1)
                {
                    return false;
                }
                // Sentence 1 starts a new group. Any later sentence is dropped until a sentence 1
                // has been seen since construction.
                if (numSentence == 1)
                {
                    _satellites.Clear();
                    firstMessageParsed = true;
                }
                else
                {
                    if (firstMessageParsed == false)
                    {
                        return false;
                    }
                }
                // Non-final sentences carry four satellites and the last one carries the
                // remainder, e.g. 10 in view over 3 sentences gives 10 - 4*2 = 2.
                ret = numSentence == totalSentences;
                if (!ret)
                {
                    satsInMsg = 4;
                }
                else
                {
                    satsInMsg = (satsInView - ((4 * (totalSentences - 1))));
                }
                // Each satellite takes four fields starting at field 4 (PRN, elevation, azimuth,
                // SNR), so satellite i reads fields 4i+4 to 4i+7. An empty numeric field becomes
                // 0.
                for (int i = 0; i < satsInMsg; i++)
                {
                    m_Satellite = new SyraVio.LORRATIXComand.Satellite();
                    m_Satellite.PRN = splitStr[i * 4 + 4];
                    m_Satellite.Elevation = splitStr[i * 4 + 5] == "" ? Convert.ToByte(0) : Convert.ToByte(splitStr[i * 4 + 5]);
                    m_Satellite.Azimuth = splitStr[i * 4 + 6] == "" ? Convert.ToInt16(0) : Convert.ToInt16(splitStr[i * 4 + 6]);
                    m_Satellite.SNR = splitStr[i * 4 + 7] == "" ? Convert.ToByte(0) : Convert.ToByte(splitStr[i * 4 + 7]);
                    _satellites.Add(m_Satellite);
                }
            }
            catch { }

            // Any exception is swallowed. Entries added before it stay in the list, and ret keeps
            // whatever value it had when the exception occurred.
            return ret;
        }

        internal int SatsInView
        {
            get { return satsInView; }
        }

        internal List<SyraVio.LORRATIXComand.Satellite> Satellites
        {
            get { return _satellites; }
            set { _satellites = value; }
        }

        /// <summary>
        /// Linear search by exact PRN string. Returns the first match, or null when the current
        /// list has none.
        /// </summary>
        internal SyraVio.LORRATIXComand.Satellite GetSatelliteByPRN(string PRN)
        {
            foreach (SyraVio.LORRATIXComand.Satellite sat in _satellites)
            {
                if (sat.PRN == PRN)
                {
                    return sat;
                }
            }
            return null;
        }
    }
}
