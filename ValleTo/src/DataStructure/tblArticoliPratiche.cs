/*
 * Row record with no date fields; its numbers start at 0 and strings empty.
 */
#region


#endregion

namespace ValleTo.DataStructure
{
    public class tblArticoliPratiche
    {
        public int ID = 0;
        public int IDPratica = 0;
        public short IDArticolo = 0;
        /// <summary>
        /// Nullable, yet it starts at 0 rather than null.
        /// </summary>
        public short? Quantita = 0;
        public string NSerie = "";
        public string MACAddress = "";
    }
}
