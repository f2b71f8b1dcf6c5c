/*
 * Plain row record: ID starts at 0, strings empty and dates at DateTime.MinValue. tblSistemi
 * refers to it through IDVersioneDiagnosi.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblVersioniDiagnosi
    {
        public int ID = 0;
        public string Descrizione = "";
        public string Path = "";
        public string Url = "";
        public string Utente = "";
        public string Password = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
