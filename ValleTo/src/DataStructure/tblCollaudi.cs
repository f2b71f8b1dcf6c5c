/*
 * Row record whose dates and small numbers are nullable and start as null, so unset values stay
 * distinct from zero.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblCollaudi
    {
        public int ID = 0;
        /// <summary>
        /// An int, matching the type of tblArticoliInstallati.ID.
        /// </summary>
        public int IDArticoloInstallato = 0;
        public DateTime? DataIns = null;
        public DateTime? DataMod = null;
        public byte? Esito = null;
        public int? Durata = null;
        public string Descrizione = "";
        public byte? Ordine = null;
    }
}
