/*
 * Tests NTPClient against a one-shot UDP responder on loopback. The responder captures the
 * client's request and sends back a reply built by the test, so each test checks both the packet
 * the client sends and how the client reads or rejects the answer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class NTPClientTests
    {
        // Answers one SNTP request on 127.0.0.1 with the given reply, built from the request.
        private static Task<byte[]> Responder(UdpClient server, Func<byte[], byte[]> reply)
        {
            // Receive blocks a pool thread until the request arrives, or throws once the socket's
            // receive timeout runs out. The request is returned so the test can inspect it after
            // awaiting.
            return Task.Run(() =>
            {
                IPEndPoint client = null;
                byte[] request = server.Receive(ref client);
                byte[] answer = reply(request);
                server.Send(answer, answer.Length, client);
                return request;
            });
        }

        [Fact]
        public async Task NTPClientReadsTheServersReceiveTimestampAsLocalTime()
        {
            DateTime utc = new DateTime(2026, 3, 1, 12, 0, 0, DateTimeKind.Utc);
            // Seconds since the NTP epoch, as the unsigned 32-bit value the server puts in its
            // timestamp.
            uint seconds = (uint)(utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                server.Client.ReceiveTimeout = 5000;
                Task<byte[]> request = Responder(server, r =>
                {
                    byte[] a = new byte[48];
                    a[0] = 0x24; // version 4, mode 4 (server)
                    byte[] s = BitConverter.GetBytes(seconds);
                    // NTP fields are big-endian and BitConverter gives host order. Offset 32
                    // starts the Receive Timestamp, and its next four bytes are the fraction.
                    Array.Reverse(s);
                    Array.Copy(s, 0, a, 32, 4);
                    a[36] = 0x80; // half a second
                    return a;
                });

                NTPClient ntp = new NTPClient("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port);
                ntp.Connect();

                byte[] sent = await request;
                Assert.Equal(48, sent.Length);
                // The mode occupies the low three bits of the first byte.
                Assert.Equal(3, sent[0] & 7); // a client request
                Assert.Equal(utc.AddMilliseconds(500).ToLocalTime(), ntp.ReceiveTimestamp);
            }
        }

        [Fact]
        public async Task NTPClientThrowsOnAShortAnswerSoTheLicenceCheckFallsBackToTheLocalClock()
        {
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                server.Client.ReceiveTimeout = 5000;
                Task<byte[]> request = Responder(server, r => new byte[12]);
                NTPClient ntp = new NTPClient("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port);
                // A 12-byte answer cannot hold the 48-byte layout, and Connect must throw on it.
                Assert.ThrowsAny<Exception>(() => ntp.Connect());
                await request;
            }
        }
    }
}
