using System.Collections.Generic;

namespace Quick_Diabete_2
{
    // Custom comparer for the AssistitoConFarmaci class
    public class AssistitiConFarmaciComparer : IEqualityComparer<AssistitoConFarmaci>
    {
        // Assistiti are equal if their fiscal codes, names and surnames are equal.
        public bool Equals(AssistitoConFarmaci x, AssistitoConFarmaci y)
        {
            //Check whether the assistiti's properties are equal.
            if (x.CodiceFiscale == y.CodiceFiscale
                &&
                x.Nome == y.Nome
                &&
                x.Cognome == y.Cognome
                )
            {
                // All three fields must match exactly. Differences in the drug data never make two
                // entries distinct.
                return true;
            }
            else
                return false;
        }

        public int GetHashCode(AssistitoConFarmaci obj)
        {
            // Equal entries must also have equal ToString text, or hashed lookups will keep them
            // apart.
            return obj.ToString().GetHashCode();
        }
    }
}
