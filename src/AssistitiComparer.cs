using System.Collections.Generic;

namespace Quick_Diabete_2
{
    // Custom comparer for the Assistito class
    public class AssistitiComparer : IEqualityComparer<Assistito>
    {
        // Assistiti are equal if their fiscal codes, names and surnames are equal.
        public bool Equals(Assistito x, Assistito y)
        {
            //Check whether the assistiti's properties are equal.
            if (x.CodiceFiscale == y.CodiceFiscale
                &&
                x.Nome == y.Nome
                &&
                x.Cognome == y.Cognome
                )
            {
                // All three fields must match exactly, so the same fiscal code with a different
                // spelling of the name gives two distinct assistiti.
                return true;
            }
            else
                return false;
        }

        // If Equals() returns true for a pair of objects
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(Assistito obj)
        {
            // The hash comes from ToString, so two assistiti equal here must also produce the same
            // ToString text.
            return obj.ToString().GetHashCode();
        }
    }
}
