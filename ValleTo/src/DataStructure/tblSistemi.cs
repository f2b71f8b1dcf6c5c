/*
 * Row record that refers to a tblPratiche row through IDPratica and carries mostly string fields.
 * Non-nullable numbers start at 0, strings empty and dates at DateTime.MinValue; the nullable
 * fields start as null.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblSistemi
    {
        public int ID = 0;
        public int IDPratica = 0;
        public string Sistema = "";
        public string Impianto = "";
        public string Variante = "";
        public string CP5 = "";
        public string CFG_Errori = "";
        public string CFG_Timing = "";
        public string Delay = "";
        public string Batch = "";
        public string DIA_Timing = "";
        public string MAP = "";
        public string CFG = "";
        public string VersioneDiagnosi = "";
        /// <summary>
        /// Nullable, so a row can carry no tblVersioniDiagnosi ID while the VersioneDiagnosi string
        /// above is still set.
        /// </summary>
        public int? IDVersioneDiagnosi = null;
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
        public string FLAG_INIT = "";
        /// <summary>
        /// A byte? here, unlike the int? IDEsito of tblPratiche.
        /// </summary>
        public byte? IDEsito = null;
        public string DescrizioneEsito = "";
        public string CodErrore = "";
    }
}
