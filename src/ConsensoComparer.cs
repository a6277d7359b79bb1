using System.Collections.Generic;

namespace Quick_Diabete_2
{
    // Custom comparer for the Assistito class, by informed consent
    public class ConsensoComparer : IEqualityComparer<Assistito>
    {
        public bool Equals(Assistito x, Assistito y)
        {
            //Check whether the assistiti's informed consents are equal.
            if (
                x.ConsensoInformato == y.ConsensoInformato)
            {
                // Only ConsensoInformato is compared, so this groups assistiti by their consent
                // value.
                return true;
            }
            else
                return false;
        }

        // If Equals() returns true for a pair of objects
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(Assistito obj)
        {
            // The hash comes from the whole object's text rather than the consent value, so equal
            // consents need equal ToString text to meet in hashed operations.
            return obj.ToString().GetHashCode();
        }
    }
}
