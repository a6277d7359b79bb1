// Replaces the regional registries and the Quick web services the program sends cards to
// (Quick, QuickTest, QuickSingola, QuickSingolaTest, Quick_Symenix, SetDiabete, SetStat, getDiabete):
// a console program that serves them on a loopback port.  Usage: Registries.exe <porta>
using System;

namespace Registries
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int porta;
            if (args.Length != 1 || !int.TryParse(args[0], out porta) || porta <= 0 || porta > 65535)
            {
                Console.Error.WriteLine("Uso: Registries.exe <porta>");
                return 2;
            }
            using (ServerRegistri server = ServerRegistri.Avvia(porta))
            {
                Console.WriteLine("Registri in ascolto su " + server.Indirizzo + " (Invio per fermare)");
                // Without a console (input closed) it serves until the process is stopped.
                if (Console.ReadLine() == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
