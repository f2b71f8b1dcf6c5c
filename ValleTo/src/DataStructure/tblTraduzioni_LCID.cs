/*
 * Row record that ties a tblTraduzioni string ID to a short LCID, holding a Descrizione for that
 * pair.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblTraduzioni_LCID
    {
        public int ID = 0;
        public short LCID = 0;
        public string IDTraduzione = "";
        public string Descrizione = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
