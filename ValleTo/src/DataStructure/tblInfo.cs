/*
 * Row record of two strings, ID and Valore, both starting empty.
 */
#region


#endregion

namespace ValleTo.DataStructure
{
    public class tblInfo
    {
        public string ID = "";
        public string Valore = "";
    }
}
