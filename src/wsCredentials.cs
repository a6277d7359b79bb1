/*
 * Holds process-wide web-service login values and a query window that starts 730 days before the
 * static fields are initialised and ends at that moment.
 */
using System;

namespace Quick_Diabete_2
{
    public static class wsCredentials
    {
        #region Properties
        /// <summary>
        /// Must stay declared above wsInizio: static initialisers run in textual order, so
        /// otherwise wsInizio would subtract a zero span.
        /// </summary>
        private static TimeSpan TwoYears = new TimeSpan(730, 0, 0, 0);

        public static string wsUsername = string.Empty;
        public static string wsPassword = string.Empty;
        public static string wsAssistito = string.Empty;
        public static string wsCodiceMMG = string.Empty;
        public static DateTime wsInizio = DateTime.Now.Subtract(TwoYears);
        public static DateTime wsFine = DateTime.Now;
        #endregion

        /// <summary>
        /// Clears the login fields and recomputes the window from now; wsCodiceMMG keeps its value.
        /// </summary>
        public static void resetCredentials()
        {
            wsUsername = string.Empty;
            wsPassword = string.Empty;
            wsAssistito = string.Empty;
            wsInizio = DateTime.Now.Subtract(TwoYears);
            wsFine = DateTime.Now;
        }

        public static void resetDates()
        {
            wsInizio = DateTime.Now.Subtract(TwoYears);
            wsFine = DateTime.Now;
        }
    }
}
