/*
 * Row record that links a tblPratiche row to one of its states, with a note.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblStoricoStatiPratica
    {
        public int ID = 0;
        public int IDPratica = 0;
        /// <summary>
        /// A byte, matching the byte ID of tblStatiPratica.
        /// </summary>
        public byte IDStatoPratica = 0;
        public DateTime DataIns = DateTime.MinValue;
        public string Note = "";
    }
}
