using System;
using System.Globalization;
using SyraVio;

namespace GPS_NMEA
{
    /// <summary>
    /// Field readers shared by the sentence classes. Numbers are read with a decimal point whatever
    /// the culture; an empty or unreadable field gives 0.
    /// </summary>
    static class GPSUtil
    {
        internal static int intTryParse(string campo)
        {
            int valore;
            return int.TryParse(campo, NumberStyles.Integer, CultureInfo.InvariantCulture, out valore) ? valore : 0;
        }

        internal static double doubleTryParse(string campo)
        {
            double valore;
            return double.TryParse(campo, NumberStyles.Float, CultureInfo.InvariantCulture, out valore) ? valore : 0;
        }

        /// <summary>
        /// NMEA latitude "ddmm.mmmm" with N/S and longitude "dddmm.mmmm" with E/W, e.g. "4528.1230","N"
        /// gives 45.468717.
        /// </summary>
        internal static Coordinate Coordinata(string lat, string ns, string lon, string ew)
        {
            double latitudine = Gradi(doubleTryParse(lat));
            double longitudine = Gradi(doubleTryParse(lon));
            return new Coordinate(ns == "S" ? -latitudine : latitudine, ew == "W" ? -longitudine : longitudine);
        }

        private static double Gradi(double gradiMinuti)
        {
            double gradi = Math.Floor(gradiMinuti / 100);
            return gradi + (gradiMinuti - gradi * 100) / 60;
        }

        /// <summary>
        /// UTC time of day "hhmmss.ss".
        /// </summary>
        internal static TimeSpan Ora(string hhmmss)
        {
            double valore = doubleTryParse(hhmmss);
            int ore = (int)(valore / 10000);
            int minuti = (int)(valore / 100) % 100;
            return TimeSpan.FromSeconds(ore * 3600 + minuti * 60 + (valore - ore * 10000 - minuti * 100));
        }
    }
}
