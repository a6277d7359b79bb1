/*
 * Holds a user name, a code and an expiration date, all fixed at construction and exposed through
 * read-only properties.
 */
using System;

namespace Quick_Diabete_2
{
	class UtentePiemonte
	{
            private string username;
            private string codice;
            private DateTime scadenza;

            public UtentePiemonte(string user, string cod, DateTime scad)
            {
                username = user;
                codice = cod;
                scadenza = scad;
            }
            
            /// <summary>
            /// When no expiration is passed, this overload sets a fixed, hard-coded date instead.
            /// </summary>
            public UtentePiemonte(string user, string cod)
            {
                username = user;
                codice = cod;
                scadenza = new DateTime(2012,12,31);
            }


            public string Username
            {
                get { return username; }
            }

            public string Codice
            {
                get { return codice; }
            }

            public DateTime Scadenza
            {
                get { return scadenza; }
            }
    }
}
