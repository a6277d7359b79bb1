using System;
using System.Net;
using System.Net.Sockets;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Client SNTP (RFC 4330): chiede l'ora a un server NTP via UDP, così il controllo della licenza
    /// non dipende dall'orologio locale. Connect invia la richiesta e legge la risposta;
    /// ReceiveTimestamp è l'ora del server all'arrivo della richiesta, nell'ora locale.
    /// </summary>
    public class NTPClient
    {
        /// <summary>
        /// Inizio della scala dei tempi NTP (era 0); le ore con il bit alto dei secondi a zero
        /// appartengono all'era 1, che inizia il 7/2/2036 06:28:16 UTC.
        /// </summary>
        static readonly DateTime epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        static readonly DateTime epoch1 = new DateTime(2036, 2, 7, 6, 28, 16, DateTimeKind.Utc);

        string host;
        int port;
        DateTime receiveTimestamp;

        public NTPClient(string host, int port = 123)
        {
            this.host = host;
            this.port = port;
        }

        public DateTime ReceiveTimestamp
        {
            get { return receiveTimestamp; }
        }

        /// <summary>
        /// Interroga il server; lancia un'eccezione se non risponde entro 5 secondi o se la risposta
        /// è incompleta.
        /// </summary>
        public void Connect()
        {
            byte[] request = new byte[48];
            // LI = 0, versione 4, modo 3 (client)
            request[0] = 0x23;

            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 5000;
                udp.Connect(host, port);
                udp.Send(request, request.Length);
                IPEndPoint server = null;
                byte[] response = udp.Receive(ref server);
                if (response.Length < 48)
                    throw new InvalidOperationException("Risposta NTP incompleta.");

                // Receive Timestamp: byte 32-39, secondi e frazione di secondo (big-endian)
                uint seconds = ReadUInt32(response, 32);
                uint fraction = ReadUInt32(response, 36);
                DateTime start = (seconds & 0x80000000) != 0 ? epoch : epoch1;
                receiveTimestamp = start.AddSeconds(seconds).AddTicks((long)fraction * TimeSpan.TicksPerSecond >> 32).ToLocalTime();
            }
        }

        static uint ReadUInt32(byte[] buffer, int offset)
        {
            return (uint)(buffer[offset] << 24 | buffer[offset + 1] << 16 | buffer[offset + 2] << 8 | buffer[offset + 3]);
        }
    }
}
