// Stands in for the Stabil-O-Graph blood-pressure device on the serial port, as read by the
// program's SerialCommunication (FindComPort, GetSerial, GetLastMeas, GetAllMeas, ClrMeas). It is a
// plain stand-in, not the device's firmware: it answers those requests from a serial and readings
// read from a text file, keeps the readings in memory and forgets them on a clear.
// Usage: StabilOGraph.exe <port> <file>   (file: the 8-character serial on the first line, then
// one reading per line "yyyy-MM-dd HH:mm[:ss] systolic diastolic pulse"; '#' lines are comments).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;

namespace StabilOGraph
{
    public static class Program
    {
        private const byte Syn = 0x16;
        private const byte Stx = 0x02;
        private const byte Etx = 0x03;

        // Timestamps are seconds since this moment, sent as four little-endian bytes.
        private static readonly DateTime Epoch = new DateTime(1997, 1, 1, 0, 0, 0);

        private sealed class Reading
        {
            public DateTime Date;
            public int Systolic;
            public int Diastolic;
            public int Pulse;
        }

        private static string serial;
        private static List<Reading> readings = new List<Reading>();

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Uso: StabilOGraph.exe <porta> <file letture>");
                return 2;
            }
            try
            {
                Load(args[1]);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(args[1] + ": " + ex.Message);
                return 2;
            }
            using (Stream port = OpenPort(args[0]))
            {
                Console.WriteLine("Stabil-O-Graph " + serial + " su " + args[0] + ", " + readings.Count + " letture (Ctrl+C per fermare)");
                Serve(port);
            }
            return 0;
        }

        private static Stream OpenPort(string name)
        {
            SerialPort port = new SerialPort(name, 9600, Parity.None, 8, StopBits.One);
            port.ReadTimeout = SerialPort.InfiniteTimeout;
            try
            {
                port.Open();
                return port.BaseStream;
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix && File.Exists(name))
            {
                // Mono's SerialPort sets the DTR line on open, which a pseudo-terminal (one end of
                // a socat pair) refuses; such a device is read and written as a plain file.
                return new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
        }

        private static void Load(string path)
        {
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (serial == null)
                {
                    // GetSerial reads exactly eight bytes and turns each into one character.
                    if (line.Length != 8 || Array.Exists(line.ToCharArray(), c => c > 0xFF))
                    {
                        throw new FormatException("the serial must be 8 characters (one byte each): " + line);
                    }
                    serial = line;
                    continue;
                }
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length != 5)
                {
                    throw new FormatException("expected 'date time systolic diastolic pulse': " + line);
                }
                Reading r = new Reading();
                r.Date = DateTime.ParseExact(f[0] + " " + f[1], new[] { "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                r.Systolic = int.Parse(f[2], CultureInfo.InvariantCulture);
                r.Diastolic = int.Parse(f[3], CultureInfo.InvariantCulture);
                r.Pulse = int.Parse(f[4], CultureInfo.InvariantCulture);
                // The systolic byte carries the value minus 45; the date must fit a signed 32-bit
                // count of seconds.
                if (r.Systolic < 45 || r.Systolic > 300 || r.Diastolic < 0 || r.Diastolic > 255 || r.Pulse < 0 || r.Pulse > 255
                    || r.Date < Epoch || (r.Date - Epoch).TotalSeconds > int.MaxValue)
                {
                    throw new FormatException("value out of range: " + line);
                }
                readings.Add(r);
            }
            if (serial == null)
            {
                throw new FormatException("no serial");
            }
            // Record 1 is the oldest; the program takes the last record it gets as the latest one.
            readings.Sort((a, b) => a.Date.CompareTo(b.Date));
        }

        /// <summary>
        /// Reads the byte stream: "16 16 05" is the presence probe, "16 16 02 payload 03 BCC" a
        /// frame, where BCC is the XOR of the payload bytes.
        /// </summary>
        private static void Serve(Stream port)
        {
            byte[] buffer = new byte[256];
            List<byte> frame = null;
            int syns = 0;
            while (true)
            {
                int n = port.Read(buffer, 0, buffer.Length);
                if (n == 0)
                {
                    // End of stream: the other end of a pseudo-terminal pair went away.
                    return;
                }
                for (int i = 0; i < n; i++)
                {
                    byte b = buffer[i];
                    if (frame == null)
                    {
                        if (b == Syn)
                        {
                            syns++;
                            continue;
                        }
                        if (syns >= 2 && b == 0x05)
                        {
                            Console.WriteLine("probe");
                            Send(port, new byte[] { Syn, Syn, 0x06 });
                        }
                        else if (syns >= 2 && b == Stx)
                        {
                            frame = new List<byte>();
                        }
                        syns = 0;
                        continue;
                    }
                    // The payload may hold 0x03 or 0x16 bytes, so a frame ends only at an ETX
                    // followed by the matching BCC.
                    frame.Add(b);
                    int len = frame.Count - 2;
                    if (len >= 1 && frame[len] == Etx && frame[len + 1] == Bcc(frame, len))
                    {
                        Handle(port, frame.GetRange(0, len).ToArray());
                        frame = null;
                    }
                    else if (frame.Count > 1024)
                    {
                        frame = null;
                    }
                }
            }
        }

        private static void Handle(Stream port, byte[] cmd)
        {
            Console.WriteLine("<- " + BitConverter.ToString(cmd).Replace("-", " "));
            if (cmd[0] == 0x42)
            {
                // End of the exchange; the program closes the port without reading.
                return;
            }
            if (cmd[0] != 0x43 || cmd.Length != 5)
            {
                // The set-up command (0x54) and the initialisation block (0x41) are acknowledged
                // only; the program reads their answer just to empty its buffer.
                Send(port, new byte[] { Syn, Syn, 0x06 });
                return;
            }
            switch (cmd[1])
            {
                case 0x12:
                    // Serial: status 00, then the eight characters.
                    byte[] answer = new byte[9];
                    for (int i = 0; i < 8; i++)
                    {
                        answer[i + 1] = (byte)serial[i];
                    }
                    SendFrame(port, answer);
                    break;
                case 0x10:
                    // Clear: status 00 when cleared, FF when there was nothing to clear.
                    SendFrame(port, new byte[] { (byte)(readings.Count > 0 ? 0x00 : 0xFF) });
                    readings.Clear();
                    break;
                case 0x02:
                    // Record number cmd[3], from 1. Past the last record the last one is sent
                    // again, which the program takes as the end of the records. With no records
                    // there is no answer.
                    if (readings.Count > 0 && cmd[3] > 0)
                    {
                        int index = Math.Min(cmd[3], readings.Count);
                        SendFrame(port, Record(readings[index - 1], index));
                    }
                    break;
            }
        }

        /// <summary>
        /// Record layout after STX: systolic - 45, diastolic, pulse, (unused), seconds since
        /// 1 January 1997 (4 bytes, little-endian), (unused), record number.
        /// </summary>
        private static byte[] Record(Reading r, int number)
        {
            int seconds = (int)(r.Date - Epoch).TotalSeconds;
            return new byte[]
            {
                (byte)(r.Systolic - 45), (byte)r.Diastolic, (byte)r.Pulse, 0,
                (byte)seconds, (byte)(seconds >> 8), (byte)(seconds >> 16), (byte)(seconds >> 24),
                0, (byte)number
            };
        }

        private static byte Bcc(IList<byte> data, int count)
        {
            byte x = 0;
            for (int i = 0; i < count; i++)
            {
                x ^= data[i];
            }
            return x;
        }

        private static void SendFrame(Stream port, byte[] payload)
        {
            byte[] frame = new byte[payload.Length + 5];
            frame[0] = Syn;
            frame[1] = Syn;
            frame[2] = Stx;
            payload.CopyTo(frame, 3);
            frame[payload.Length + 3] = Etx;
            frame[payload.Length + 4] = Bcc(payload, payload.Length);
            Send(port, frame);
        }

        private static void Send(Stream port, byte[] data)
        {
            Console.WriteLine("-> " + BitConverter.ToString(data).Replace("-", " "));
            port.Write(data, 0, data.Length);
            port.Flush();
        }
    }
}
