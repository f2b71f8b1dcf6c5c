/*
 * Plain row record: numbers start at 0, strings empty and dates at DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblArticoliInstallati
    {
        public int ID = 0;
        /// <summary>
        /// A short, matching the type of tblArticoli.ID.
        /// </summary>
        public short IDArticolo = 0;
        public int IDPratica = 0;
        public string NSerie = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
        public string VersioneFW = "";
    }
}
