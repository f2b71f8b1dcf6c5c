/*
 * Row record that refers to a tblSistemi row through IDSistema; Low and Hi are strings, not
 * numbers.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblStatiParametri
    {
        public int ID = 0;
        public int IDSistema = 0;
        public int IDVoce = 0;
        /// <summary>
        /// Tipo is a non-nullable byte starting at 0, while Mapped is nullable and starts as null.
        /// </summary>
        public byte Tipo = 0;
        public string Low = "";
        public string Hi = "";
        public byte? Mapped = null;
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
