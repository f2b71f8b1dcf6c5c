/*
 * Parses one GLL sentence by comma position: fields 1 to 4 give the coordinate through
 * GPSUtil.Coordinata, field 5 the time of day and field 6 the validity flag. Parse errors are
 * swallowed, so a short sentence keeps the values read so far and defaults for the rest: (0, 0), a
 * zero time and DataValid false.
 */
using System;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// One $GPGLL sentence (position and time): $GPGLL,lat,N|S,lon,E|W,hhmmss.ss,A|V
    /// </summary>
    class GPGLL
    {
        Coordinate position = new Coordinate(0, 0);
        TimeSpan timeOfSolution;
        bool dataValid;

        public GPGLL()
        {
        }

        public GPGLL(string NMEAsentence)
        {
            try
            {
                string[] parti = NMEAsentence.Split(',');

                position = GPSUtil.Coordinata(parti[1], parti[2], parti[3], parti[4]);
                timeOfSolution = GPSUtil.Ora(parti[5]);
                // Only an exact "A" gives true. Any other text, or an empty field, gives false.
                dataValid = (parti[6] == "A");
            }
            catch
            {
            }
        }

        internal Coordinate Position
        {
            get { return position; }
        }
        internal TimeSpan TimeOfSolution
        {
            get { return timeOfSolution; }
        }
        internal bool DataValid
        {
            get { return dataValid; }
        }
    }
}
