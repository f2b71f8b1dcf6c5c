/*
 * Plain row record: ID starts at 0, strings empty and dates at DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblFamiglieArticoli
    {
        public int ID = 0;
        public string Descrizione = "";
        public string IDTraduzione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
