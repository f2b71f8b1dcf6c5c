/*
 * Plain row record with a byte ID starting at 0, an empty Descrizione and dates at
 * DateTime.MinValue.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblVersioniSW
    {
        public byte ID = 0;
        public string Descrizione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
