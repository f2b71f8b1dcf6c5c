#region

using System;

#endregion

namespace SWVersion
{
    /// <summary>
    /// Dotted version number such as "1.1.4". The default instance is the version zero, which stands
    /// for "no version read".
    /// </summary>
    public class SWVersion
    {
        /// <summary>
        /// The numbers of the version, most significant first; a part that is not a number counts
        /// as 0, so an unreadable text gives the version zero.
        /// </summary>
        private readonly int[] parti;

        public SWVersion()
        {
            parti = new int[0];
        }

        public SWVersion(string versione)
        {
            string[] testi = versione.Split('.');
            parti = new int[testi.Length];
            for (int i = 0; i < testi.Length; i++)
                int.TryParse(testi[i].Trim(), out parti[i]);
        }

        /// <summary>
        /// Compares two versions part by part (missing parts count as 0): 0 when equal, a negative
        /// number when the first is the newer one, a positive number when the second is newer.
        /// </summary>
        public static int ConfrontaVersioni(SWVersion versione1, SWVersion versione2)
        {
            int num_parti = Math.Max(versione1.parti.Length, versione2.parti.Length);
            for (int i = 0; i < num_parti; i++)
            {
                int cmp = versione2.Parte(i).CompareTo(versione1.Parte(i));
                if (cmp != 0)
                    return cmp;
            }
            return 0;
        }

        private int Parte(int indice)
        {
            return indice < parti.Length ? parti[indice] : 0;
        }
    }
}
