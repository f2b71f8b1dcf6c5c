/*
 * Plain row record with a byte ID starting at 0, strings empty and dates at DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblTipologiePratica
    {
        public byte ID = 0;
        public string Descrizione = "";
        public string IDTraduzione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
