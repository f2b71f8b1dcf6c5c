using System;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// One $GPRMC sentence (recommended minimum data):
    /// $GPRMC,hhmmss.ss,A|V,lat,N|S,lon,E|W,speed (knots),course (degrees),ddmmyy,...
    /// The parameterless constructor gives no position (0, 0) and a Warning status.
    /// </summary>
    class GPRMC
    {
        GPSReceiverStatus status = GPSReceiverStatus.Warning;
        Coordinate position = new Coordinate(0, 0);
        double speed;
        double course;
        DateTime timeOfFix;

        public GPRMC()
        {
        }

        public GPRMC(string NMEAsentence)
        {
            // As in HWMON, a sentence too short or out of range leaves what was read before it.
            try
            {
                string[] parti = NMEAsentence.Split(',');

                status = (parti[2] == "A" ? GPSReceiverStatus.OK : GPSReceiverStatus.Warning);
                position = GPSUtil.Coordinata(parti[3], parti[4], parti[5], parti[6]);
                speed = GPSUtil.doubleTryParse(parti[7]);
                course = GPSUtil.doubleTryParse(parti[8]);
                timeOfFix = new DateTime(2000 + GPSUtil.intTryParse(parti[9].Substring(4, 2)), GPSUtil.intTryParse(parti[9].Substring(2, 2)),
                                         GPSUtil.intTryParse(parti[9].Substring(0, 2)), 0, 0, 0, DateTimeKind.Utc) + GPSUtil.Ora(parti[1]);
            }
            catch
            {
            }
        }

        internal GPSReceiverStatus Status
        {
            get { return status; }
        }
        internal Coordinate Position
        {
            get { return position; }
        }
        internal double Speed
        {
            get { return speed; }
        }
        internal double Course
        {
            get { return course; }
        }
        internal DateTime TimeOfFix
        {
            get { return timeOfFix; }
        }
    }
}
