/*
 * Orders visit records newest first; records with the same DataVisita are ordered by a
 * culture-sensitive surname comparison, where a null surname sorts first.
 */
using System;
using System.Collections.Generic;

namespace Quick_Diabete_2
{
    public class PazientiImportComparer : System.Collections.Generic.IComparer<Quick_Diabete_2.PriviRo.SchedaDiabete>
    {
        public int Compare(Quick_Diabete_2.PriviRo.SchedaDiabete x, Quick_Diabete_2.PriviRo.SchedaDiabete y)
        {
            if (x.DataVisita.Equals(y.DataVisita))
            {
                return String.Compare(x.Cognome, y.Cognome);
            }
            else if (x.DataVisita < y.DataVisita)
            {
                // An earlier x returns 1, so x sorts after y.
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
