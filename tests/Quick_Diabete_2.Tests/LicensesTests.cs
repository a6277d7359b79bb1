/*
 * Checks that a loosely typed licence code strips to the same form as a built-in licence, and that
 * every built-in licence has expired.
 */
using System;
using System.Linq;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class LicensesTests
    {
        // App.CheckForSerialNumber compares each License.StrippedCode with the Serial setting,
        // which Serial.xaml.cs stores stripped the same way.
        [Fact]
        public void TypedCodeMatchesStrippedButEveryLicenceIsExpired()
        {
            Licenses licenses = new Licenses();
            License first = licenses.Listing.First();
            // Spaces and lower case mimic careless typing, and StrippedCode must undo both for the
            // Contains check below to pass.
            string typed = " " + first.Code.ToLower() + " ";
            string stored = new License(typed, DateTime.MinValue).StrippedCode;

            Assert.Contains(licenses.Listing, l => l.StrippedCode == stored);
            Assert.DoesNotContain("-", stored);
            Assert.All(licenses.Listing, l => Assert.True(l.Expiration.Subtract(DateTime.Now).TotalDays < 0));
        }
    }
}
