// Replaces the outside servers the program talks to through its SOAP clients: the Quick services
// (inviaMessaggio, inviaSchedaSingola, richiediSchede) and the regional registry's collector
// (CallSetDiabete, CallSetStat, CallgetDiabete). It listens on http://127.0.0.1:<porta>/, reads each
// SOAP request, keeps the cards it receives in memory and answers from what it keeps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Registries
{
    public sealed class ServerRegistri : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        // Namespace of the Quick messages' types (ErroreQuick and the card lists).
        static readonly XNamespace Quick = "http://www.quademex.it";
        const string NessunRisultato = "la ricerca non ha prodotto risultati";

        readonly HttpListener listener = new HttpListener();
        readonly Thread thread;
        readonly object blocco = new object();
        // Cards by "tipo|codice fiscale|data visita"; a card sent again replaces the earlier one.
        readonly Dictionary<string, Scheda> schede = new Dictionary<string, Scheda>();
        readonly List<XElement> statistiche = new List<XElement>();

        class Scheda
        {
            public string Tipo, CodiceFiscale, CodiceMedico;
            public DateTime DataVisita;
            public XElement Xml;
        }

        public int Porta { get; private set; }
        public string Indirizzo { get { return "http://127.0.0.1:" + Porta + "/"; } }

        ServerRegistri(int porta)
        {
            Porta = porta;
            listener.Prefixes.Add(Indirizzo);
            listener.Start();
            thread = new Thread(Ascolta) { IsBackground = true };
            thread.Start();
        }

        /// <summary>Starts serving on 127.0.0.1:porta; porta 0 takes a free port.</summary>
        public static ServerRegistri Avvia(int porta = 0)
        {
            if (porta == 0)
            {
                TcpListener libero = new TcpListener(IPAddress.Loopback, 0);
                libero.Start();
                porta = ((IPEndPoint)libero.LocalEndpoint).Port;
                libero.Stop();
            }
            return new ServerRegistri(porta);
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Ascolta()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Rispondi(ctx));
            }
        }

        void Rispondi(HttpListenerContext ctx)
        {
            int stato = 200;
            XElement risposta;
            try
            {
                XDocument richiesta = XDocument.Load(ctx.Request.InputStream);
                XElement op = richiesta.Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                lock (blocco)
                    risposta = Esegui(op);
            }
            catch (Exception ex)
            {
                stato = 500;
                risposta = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", ex.Message));
            }
            byte[] dati = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName), new XElement(Soap + "Body", risposta))).ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = stato;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = dati.Length;
            ctx.Response.OutputStream.Write(dati, 0, dati.Length);
            ctx.Response.Close();
        }

        XElement Esegui(XElement op)
        {
            XNamespace ns = op.Name.Namespace;
            switch (op.Name.LocalName)
            {
                case "inviaMessaggio":
                case "inviaSchedaSingola":
                    return Invio(op, ns);
                case "richiediSchede":
                    return Richiesta(op, ns);
                case "CallSetDiabete":
                    return Risultato(ns, "CallSetDiabeteResponse", "RESULT", SetDiabete(Testo(op, "SCHEDAXML"), Testo(op, "CODM")));
                case "CallSetStat":
                    return Risultato(ns, "CallSetStatResponse", "RESULT", SetStat(Testo(op, "SCHEDAXML"), Testo(op, "CODM")));
                case "CallgetDiabete":
                    return Risultato(ns, "CallgetDiabeteResponse", "RETURN", GetDiabete(Testo(op, "assistito"), Testo(op, "dataInizio"), Testo(op, "dataFine"), Testo(op, "codiceMMG")));
                default:
                    throw new InvalidOperationException("Operazione sconosciuta: " + op.Name.LocalName);
            }
        }

        // inviaMessaggio / inviaSchedaSingola: registers each item of the body; refuses, with an
        // erroreQuick, an item of another type than the header's or a card without fiscal code or visit date.
        XElement Invio(XElement op, XNamespace ns)
        {
            XElement header = Figlio(op, "header");
            string tipo = Testo(header, "tipoMessaggioQuick");
            XElement[] items = op.Elements().Where(e => e != header).SelectMany(b => b.Elements()).ToArray();
            XElement errori = new XElement(ns + "erroreQuick");
            int registrati = 0;
            for (int i = 0; i < items.Length; i++)
            {
                string tipoItem = Maiuscola(items[i].Name.LocalName);
                string errore = null;
                DateTime data = DateTime.MinValue;
                string cf = Testo(items[i], "CodiceFiscale");
                if (tipoItem != tipo)
                    errore = "02|Tipo non corrispondente all'intestazione|" + tipoItem + " in un messaggio " + tipo;
                else if (!tipo.StartsWith("Scheda"))
                    data = Data(Testo(header, "dataFine"));
                else if (cf == "")
                    errore = "01|Codice fiscale mancante|" + Testo(items[i], "Cognome") + " " + Testo(items[i], "Nome");
                else if ((data = Data(Testo(items[i], "DataVisita"))) == DateTime.MinValue)
                    errore = "03|Data visita mancante o non valida|" + cf;
                if (errore == null)
                {
                    Registra(tipo, cf, data, "", items[i]);
                    registrati++;
                }
                else
                {
                    string[] parti = errore.Split('|');
                    errori.Add(new XElement(ns + "ErroreQuick", new XElement(Quick + "codice", parti[0]), new XElement(Quick + "descrizione", parti[1]),
                        new XElement(Quick + "dettaglio", parti[2]), new XElement(Quick + "numeroQuick", i + 1)));
                }
            }
            return new XElement(ns + (op.Name.LocalName + "Response"),
                new XElement(ns + "quickInviati", items.Length), new XElement(ns + "quickRegistratiCorrettamente", registrati), errori);
        }

        // richiediSchede: the cards kept of that type, patient (when given) and period (when given).
        XElement Richiesta(XElement op, XNamespace ns)
        {
            string tipo = Testo(op, "tipoScheda"), cf = Testo(op, "codiceAssistito");
            DateTime inizio = Data(Testo(op, "dataInizio")), fine = Data(Testo(op, "dataFine"));
            Scheda[] trovate = Cerca(tipo, cf, inizio, fine, null);
            XElement risultato = new XElement(ns + "risultatoRichiestaSchede",
                new XElement(ns + "schedeTrovate", trovate.Length), new XElement(ns + "schedeInviate", trovate.Length),
                new XElement(ns + "schede", trovate.Select(s => new XElement(Quick + Minuscola(s.Tipo), s.Xml.Attributes(), s.Xml.Elements()))));
            if (!tipo.StartsWith("Scheda"))
                risultato.Add(new XElement(ns + "erroreQuick", new XElement(Quick + "codice", "04"), new XElement(Quick + "descrizione", "Tipo scheda non gestito: " + tipo)));
            return risultato;
        }

        // CallSetDiabete: SCHEDAXML holds one SchedaDiabete or a list of them; each needs a fiscal code and a visit date.
        string SetDiabete(string schedaXml, string codiceMedico)
        {
            XElement radice;
            try { radice = XElement.Parse(schedaXml); }
            catch (Exception ex) { return "errore: XML non valido (" + ex.Message + ")"; }
            XElement[] elenco = radice.Name.LocalName == "SchedaDiabete" ? new[] { radice } : radice.Elements("SchedaDiabete").ToArray();
            if (elenco.Length == 0)
                return "errore: nessuna SchedaDiabete nel messaggio";
            List<string> rifiutate = new List<string>();
            foreach (XElement scheda in elenco)
            {
                string cf = Testo(scheda, "CodiceFiscale");
                DateTime data = Data(Testo(scheda, "DataVisita"));
                if (cf == "" || data == DateTime.MinValue)
                    rifiutate.Add(Testo(scheda, "Cognome") + " " + Testo(scheda, "Nome"));
                else
                    Registra("Regport", cf, data, codiceMedico, scheda);
            }
            return rifiutate.Count == 0 ? "ok" : "errore: schede senza codice fiscale o data visita: " + string.Join(", ", rifiutate);
        }

        string SetStat(string schedaXml, string codiceMedico)
        {
            try { statistiche.Add(new XElement("Statistiche", new XAttribute("CODM", codiceMedico), XElement.Parse(schedaXml))); }
            catch (Exception ex) { return "errore: XML non valido (" + ex.Message + ")"; }
            return "ok";
        }

        // CallgetDiabete: the registry cards of that patient, period ("yyyy-MM-dd", empty for any) and doctor.
        string GetDiabete(string assistito, string dataInizio, string dataFine, string codiceMedico)
        {
            Scheda[] trovate = Cerca("Regport", assistito, Data(dataInizio), Data(dataFine), codiceMedico);
            if (trovate.Length == 0)
                return NessunRisultato;
            return new XElement("Elenco_Schede", trovate.Select(s => s.Xml)).ToString(SaveOptions.DisableFormatting);
        }

        void Registra(string tipo, string cf, DateTime data, string codiceMedico, XElement xml)
        {
            XElement copia = SenzaNamespace(xml);
            schede[tipo + "|" + cf.ToUpperInvariant() + "|" + data.ToString("yyyy-MM-dd")] =
                new Scheda { Tipo = tipo, CodiceFiscale = cf, DataVisita = data, CodiceMedico = codiceMedico, Xml = copia };
        }

        Scheda[] Cerca(string tipo, string cf, DateTime inizio, DateTime fine, string codiceMedico)
        {
            return schede.Values.Where(s => s.Tipo == tipo
                    && (cf == "" || string.Equals(s.CodiceFiscale, cf, StringComparison.OrdinalIgnoreCase))
                    && (inizio == DateTime.MinValue || s.DataVisita >= inizio)
                    && (fine == DateTime.MinValue || s.DataVisita <= fine)
                    && (string.IsNullOrEmpty(codiceMedico) || s.CodiceMedico == codiceMedico))
                .OrderBy(s => s.DataVisita).ToArray();
        }

        // The rpc/encoded answer of the registry: <xResponse><RESULT><RESULT|RETURN>testo</..></RESULT></xResponse>.
        static XElement Risultato(XNamespace ns, string risposta, string campo, string testo)
        {
            return new XElement(ns + risposta, new XElement("RESULT", new XElement(campo, testo)));
        }

        static XElement SenzaNamespace(XElement e)
        {
            return new XElement(e.Name.LocalName, e.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None),
                e.Nodes().Select(n => n is XElement ? SenzaNamespace((XElement)n) : n));
        }

        static XElement Figlio(XElement e, string nome)
        {
            return e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == nome);
        }

        static string Testo(XElement e, string nome)
        {
            XElement f = Figlio(e, nome);
            return f == null ? "" : f.Value.Trim();
        }

        static DateTime Data(string testo)
        {
            DateTime d;
            return DateTime.TryParse(testo, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d.Date : DateTime.MinValue;
        }

        static string Maiuscola(string s) { return s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s.Substring(1); }
        static string Minuscola(string s) { return s.Length == 0 ? s : char.ToLowerInvariant(s[0]) + s.Substring(1); }
    }
}
