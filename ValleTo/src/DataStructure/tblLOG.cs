/*
 * Row record whose ID starts at 0 while its other number and date fields are nullable and start as
 * null.
 */
#region

using System;

#endregion

namespace ValleTo.DataStructure
{
    public class tblLOG
    {
        public int ID = 0;
        public int? IDInstallatore = null;
        public DateTime? DataIns = null;
        public string Descrizione = "";
        public int? IDErrore = null;
    }
}
