/*
 * Row record keyed by a string ID that other records reference through their IDTraduzione strings.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblTraduzioni
    {
        public string ID = "";
        public string Descrizione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
