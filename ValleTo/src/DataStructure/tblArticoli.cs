/*
 * Plain row record with public fields only: numbers start at 0, strings empty and dates at
 * DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblArticoli
    {
        /// <summary>
        /// A short, matching the short IDArticolo fields in other records.
        /// </summary>
        public short ID = 0;
        public int IDFamigliaArticoli = 0;
        public string CodiceArticolo = "";
        public string Descrizione = "";
        public string IDTraduzione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
        public string VersioneSWMinima = "";
    }
}
