using System.Globalization;

namespace SyraVio
{
    /// <summary>
    /// A position from the GPS sentences, in decimal degrees (south and west negative).
    /// </summary>
    public class Coordinate
    {
        private double latitudine;
        private double longitudine;

        public Coordinate(double latitude, double longitude)
        {
            latitudine = latitude;
            longitudine = longitude;
        }

        /// <summary>
        /// "D" (the one format used): latitude and longitude in decimal degrees, separated by a
        /// space, with a decimal point whatever the culture, e.g. "45.468717 9.190933".
        /// </summary>
        public string ToString(string format)
        {
            return latitudine.ToString("0.000000", CultureInfo.InvariantCulture) + " " +
                   longitudine.ToString("0.000000", CultureInfo.InvariantCulture);
        }
    }
}
