/*
 * Plain row record with no dates: ID and Stato start at 0, and every string starts empty.
 */
#region


#endregion

namespace ValleTo.DataStructure
{
    public class tblInstallatori
    {
        public int ID = 0;
        public int Stato = 0;
        public string UserName = "";
        public string Password = "";
        public string Descrizione = "";
        public string EMail = "";
        public string Telefono = "";
    }
}
