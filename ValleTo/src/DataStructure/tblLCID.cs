/*
 * Plain row record: numbers start at 0, strings empty and dates at DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblLCID
    {
        /// <summary>
        /// A short, matching the type of tblTraduzioni_LCID.LCID.
        /// </summary>
        public short LCID = 0;
        public string Lingua = "";
        public string Descrizione = "";
        public string CultureInfo = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
