/*
 * Row record that ties a short IDArticolo to a byte IDVersioneSW, with VersioneMin kept as a
 * string.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblVersioniMinimeSWArticoli
    {
        public short ID = 0;
        public short IDArticolo = 0;
        public byte IDVersioneSW = 0;
        public string VersioneMin = "";
        public DateTime DataIns = DateTime.MinValue;
        public DateTime DataMod = DateTime.MinValue;
    }
}
