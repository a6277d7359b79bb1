using System.Collections.Generic;

namespace Quick_Diabete_2
{
    // Custom comparer for the Assistito class, by author
    public class AutoreComparer : IEqualityComparer<Assistito>
    {
        public bool Equals(Assistito x, Assistito y)
        {
            //Check whether the assistiti's authors are equal.
            if (x.Autore == y.Autore)
            {
                // Only Autore is compared, so every assistito by the same author counts as the
                // same item.
                return true;
            }
            else
                return false;
        }

        // If Equals() returns true for a pair of objects
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(Assistito obj)
        {
            // The hash is not based on Autore, so hashed operations find equal authors only when
            // their ToString text also matches.
            return obj.ToString().GetHashCode();
        }
    }
}
