/*
 * Parses one GGA fix sentence by splitting it on commas and reading fields 1 to 11 by position
 * through GPSUtil, then exposes them as read-only properties. All parsing happens in the
 * constructor. The parameterless constructor leaves the defaults: position (0, 0), quality
 * Invalid, units 'M' and zeros. Any exception, such as one from a sentence with fewer than 12
 * fields, is swallowed. Fields read before the failure keep their values and the rest keep their
 * defaults.
 */
using System;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// One $GPGGA sentence (fix data):
    /// $GPGGA,hhmmss.ss,lat,N|S,lon,E|W,quality (0 invalid, 1 GPS, 2 DGPS),satellites,HDOP,altitude,M,geoid height,M,...
    /// The sentence holds no date: TimeOfFix is today's UTC date at the sentence's time.
    /// </summary>
    class GPGGA
    {
        DateTime timeOfFix;
        Coordinate position = new Coordinate(0, 0);
        FixQualityEnum fixQuality = FixQualityEnum.Invalid;
        byte noOfSats;
        double altitude;
        char altitudeUnits = 'M';
        double dilution;
        double heightOfGeoid;

        public GPGGA()
        {
        }

        public GPGGA(string NMEAsentence)
        {
            try
            {
                string[] parti = NMEAsentence.Split(',');

                // For example, "123519.00" adds 12:35:19 to midnight of the current UTC day. An
                // empty field reads as 0, so the fix time is that midnight.
                timeOfFix = DateTime.UtcNow.Date + GPSUtil.Ora(parti[1]);
                position = GPSUtil.Coordinata(parti[2], parti[3], parti[4], parti[5]);
                // Qualities above 2 (estimated, manual, simulation) count as a plain GPS fix.
                int qualita = GPSUtil.intTryParse(parti[6]);
                // An empty or unreadable quality field reads as 0, so it gives Invalid; only "2"
                // gives DGPS.
                fixQuality = (qualita == 0 ? FixQualityEnum.Invalid : (qualita == 2 ? FixQualityEnum.DGPS : FixQualityEnum.GPS));
                noOfSats = (byte)GPSUtil.intTryParse(parti[7]);
                dilution = GPSUtil.doubleTryParse(parti[8]);
                altitude = GPSUtil.doubleTryParse(parti[9]);
                // An empty units field keeps the default 'M'. Otherwise only the field's first
                // character is kept.
                if (parti[10].Length > 0) altitudeUnits = parti[10][0];
                heightOfGeoid = GPSUtil.doubleTryParse(parti[11]);
            }
            catch
            {
            }
        }

        internal DateTime TimeOfFix
        {
            get { return timeOfFix; }
        }
        internal Coordinate Position
        {
            get { return position; }
        }
        internal FixQualityEnum FixQuality
        {
            get { return fixQuality; }
        }
        internal byte NoOfSats
        {
            get { return noOfSats; }
        }
        internal double Altitude
        {
            get { return altitude; }
        }
        internal char AltitudeUnits
        {
            get { return altitudeUnits; }
        }
        internal double Dilution
        {
            get { return dilution; }
        }
        internal double HeightOfGeoid
        {
            get { return heightOfGeoid; }
        }
    }
}
