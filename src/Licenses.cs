/*
 * Holds a fixed set of license codes, each paired with an expiration date parsed from
 * day/month/year text while the list is built. Licenses fills its list in the constructor through
 * ParseDate and hands it out through Listing. License keeps one code and its date, and offers
 * StrippedCode, a normalized form of the code in upper case with hyphens removed and outer
 * whitespace trimmed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace Quick_Diabete_2
{
    class Licenses
    {
        private List<License> listing;

        public Licenses()
        {
            // Entries are added in order of rising expiration, so Listing keeps that order.
            listing = new List<License>();
            // December 2009
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-01", ParseDate("31/12/2009")));
            // September 2010
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-02", ParseDate("30/09/2010")));
            // December 2010
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-03", ParseDate("31/12/2010")));
            // March 2011
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-04", ParseDate("31/03/2011")));
            // June 2011
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-05", ParseDate("30/06/2011")));
            // September 2011
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-06", ParseDate("30/09/2011")));
            // December 2011
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-07", ParseDate("31/12/2011")));
            // March 2012
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-08", ParseDate("31/03/2012")));
            // June 2012
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-09", ParseDate("30/06/2012")));
            // September 2012
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-10", ParseDate("30/09/2012")));
            // December 2012
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-11", ParseDate("31/12/2012")));
            // March 2013
            listing.Add(new License("LICENSE-KEY-PLACEHOLDER-12", ParseDate("31/03/2013")));

        }

        /// <summary>
        /// ParseExact with the invariant culture reads the day first whatever the machine locale
        /// is, and any text that does not match dd/MM/yyyy throws FormatException.
        /// </summary>
        private static DateTime ParseDate(string s)
        {
            return DateTime.ParseExact(s, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so changes a caller makes show up in this
        /// instance.
        /// </summary>
        public List<License> Listing
        {
            get { return listing; }
        }

    }

    class License
    {
        private string code;
        private DateTime expiration;

        public License(string c, DateTime e)
        {
            code = c;
            expiration = e;
        }

        public string Code
        {
            get { return code; }
        }

        /// <summary>
        /// Example: " ab-cd " becomes " AB-CD ", then " ABCD ", then "ABCD"; ToUpper follows the
        /// current culture.
        /// </summary>
        public string StrippedCode
        {
            get { return code.ToUpper().Replace("-", "").Trim(); }
        }

        public DateTime Expiration
        {
            get { return expiration; }
        }
    }
}
