/*
 * Drives each of the program's generated SOAP clients against the registry stub at a local
 * address. Every test points a client's Url at the stub, starts the asynchronous call through
 * Esito and then checks the reply fields. Sending tests write a card or a result set and read back
 * the registered count and error list. Round-trip tests then read the same data through a second
 * client, showing that what one service stores another returns.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Registries;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    // The program's SOAP clients against the registries' replacement (stubs/Registries) on 127.0.0.1.
    public class WebServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts its own
        /// stub server here and Dispose stops it when the test ends.
        /// </summary>
        private readonly ServerRegistri server = ServerRegistri.Avvia();

        public void Dispose()
        {
            server.Dispose();
        }

        // Starts the call the way the program does (handler, then ...Async) and waits for its completion.
        private static T Esito<T>(Action<Action<object, T>> iscrivi, Action chiama) where T : AsyncCompletedEventArgs
        {
            // The completion handler writes esito on another thread, and esito is read only after
            // WaitOne has seen the event set.
            T esito = null;
            ManualResetEvent fatto = new ManualResetEvent(false);
            // The handler is attached before the call starts, so a fast reply cannot complete
            // before anyone is listening.
            iscrivi((s, e) => { esito = e; fatto.Set(); });
            chiama();
            // Twenty seconds bound the wait; on a timeout this assertion fails before the null
            // esito is touched.
            Assert.True(fatto.WaitOne(20000), "nessuna risposta");
            // A transport or SOAP fault arrives in Error rather than as a thrown exception.
            Assert.Null(esito.Error);
            return esito;
        }

        [Fact]
        public void CardSentWithInviaSchedaSingolaComesBackFromRichiediSchede()
        {
            // XmlSerializer leaves out an optional value-type field unless its Specified flag is
            // true, hence PASSpecified and quantitaSpecified beside the values they send.
            QuadeMex_Singola.SchedaDiabete scheda = new QuadeMex_Singola.SchedaDiabete
            {
                versione = "1.0", CodiceFiscale = "RSSMRA50A01H501U", Cognome = "Rossi", DataVisita = new DateTime(2012, 3, 15),
                PAS = 135, PASSpecified = true, Sintomi = true,
                Farmaco = new[] { new QuadeMex_Singola.Farmaco { nome_prescrizione = "Metformina 500", quantita = 2, quantitaSpecified = true } }
            };
            QuadeMex_Singola.QuickSingola invio = new QuadeMex_Singola.QuickSingola { Url = server.Indirizzo };
            QuadeMex_Singola.Header header = new QuadeMex_Singola.Header { tipoMessaggioQuick = "SchedaDiabete", dataInizio = scheda.DataVisita, dataFine = scheda.DataVisita, versione = "1.0" };
            // The lambda wraps Esito's plain handler in the event's generated delegate type, and
            // the generic argument fixes which completion arguments Esito returns.
            QuadeMex_Singola.inviaSchedaSingolaCompletedEventArgs inviata = Esito<QuadeMex_Singola.inviaSchedaSingolaCompletedEventArgs>(
                h => invio.inviaSchedaSingolaCompleted += new QuadeMex_Singola.inviaSchedaSingolaCompletedEventHandler(h),
                () => invio.inviaSchedaSingolaAsync(header, new QuadeMex_Singola.MessaggioSchedaSingolaBody { Item = scheda }));
            Assert.Equal(1, inviata.quickRegistratiCorrettamente);
            // On success the error list comes back empty, not null.
            Assert.Empty(inviata.erroreQuick);

            // A second client on a different service reads the card back, so the stub must share
            // what it stored between services.
            PriviRo.Quick_Symenix ricevi = new PriviRo.Quick_Symenix { Url = server.Indirizzo };
            // The query names the card type, version, tax code and a date range that encloses the
            // visit.
            PriviRo.richiediSchedeCompletedEventArgs e = Esito<PriviRo.richiediSchedeCompletedEventArgs>(
                h => ricevi.richiediSchedeCompleted += new PriviRo.richiediSchedeCompletedEventHandler(h),
                () => ricevi.richiediSchedeAsync("SchedaDiabete", "1.0", "RSSMRA50A01H501U", new DateTime(2012, 1, 1), true, new DateTime(2012, 12, 31), true));
            Assert.True(e.schedeInviateSpecified);
            Assert.Equal(1, e.schedeInviate);
            PriviRo.SchedaDiabete ricevuta = e.schede.Items.Cast<PriviRo.SchedaDiabete>().Single();
            Assert.Equal("Rossi", ricevuta.Cognome);
            Assert.Equal(new DateTime(2012, 3, 15), ricevuta.DataVisita);
            // PAS went out as a number, but this client's type exposes it as text, so it is
            // compared with a string.
            Assert.Equal("135", ricevuta.PAS);
            Assert.True(ricevuta.Sintomi);
            Assert.Equal("Metformina 500", ricevuta.Farmaco[0].nome_prescrizione);
            // Unlike the sending replies, this read reply leaves erroreQuick null when nothing
            // went wrong.
            Assert.Null(e.erroreQuick);
        }

        [Fact]
        public void InviaMessaggioCountsTheRegisteredCardsAndReportsTheRefusedOne()
        {
            DateTime visita = new DateTime(2013, 5, 2);
            QuadeMex.Quick client = new QuadeMex.Quick { Url = server.Indirizzo };
            QuadeMex.Header header = new QuadeMex.Header { tipoMessaggioQuick = "SchedaDiabete", dataInizio = visita, dataFine = visita, versione = "1.0" };
            // Three cards, the second with an empty tax code and only a surname; the stub
            // registers the other two and refuses that one.
            QuadeMex.MessaggioQuickBody body = new QuadeMex.MessaggioQuickBody { Items = new object[] {
                new QuadeMex.SchedaDiabete { versione = "1.0", CodiceFiscale = "RSSMRA50A01H501U", DataVisita = visita },
                new QuadeMex.SchedaDiabete { versione = "1.0", CodiceFiscale = "", Cognome = "Verdi", DataVisita = visita },
                new QuadeMex.SchedaDiabete { versione = "1.0", CodiceFiscale = "BNCLCU60B02F205X", DataVisita = visita,
                    Farmaco = new[] { new QuadeMex.Farmaco { nome_prescrizione = "Ramipril", data_prescrizione = visita, data_prescrizioneSpecified = true } } } } };
            QuadeMex.inviaMessaggioCompletedEventArgs e = Esito<QuadeMex.inviaMessaggioCompletedEventArgs>(
                h => client.inviaMessaggioCompleted += new QuadeMex.inviaMessaggioCompletedEventHandler(h),
                () => client.inviaMessaggioAsync(header, body));
            // Result equals the three cards sent, whereas quickRegistratiCorrettamente counts only
            // the two accepted.
            Assert.Equal(3, e.Result);
            Assert.Equal(2, e.quickRegistratiCorrettamente);
            Assert.Equal("01", e.erroreQuick.Single().codice);
            // numeroQuick is the 1-based position of the refused card in Items, and dettaglio
            // names its surname.
            Assert.Equal(2, e.erroreQuick[0].numeroQuick);
            Assert.Contains("Verdi", e.erroreQuick[0].dettaglio);
        }

        [Fact]
        public void PrevenzioneSecondariaSentToTheTestServiceComesBackFromRichiediSchede()
        {
            DateTime visita = new DateTime(2014, 9, 30);
            // The test-service client sends to the same stub address as the production clients.
            QuadeMex_Singola_Test.QuickSingolaTest invio = new QuadeMex_Singola_Test.QuickSingolaTest { Url = server.Indirizzo };
            QuadeMex_Singola_Test.SchedaPrevenzSecondaria scheda = new QuadeMex_Singola_Test.SchedaPrevenzSecondaria { versione = "1.0", CodiceFiscale = "RSSMRA50A01H501U", DataVisita = visita,
                Farmaco = new[] { new QuadeMex_Singola_Test.Farmaco { nome_prescrizione = "Atorvastatina", quantita = 1 } } };
            QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventArgs inviata = Esito<QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventArgs>(
                h => invio.inviaSchedaSingolaCompleted += new QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventHandler(h),
                () => invio.inviaSchedaSingolaAsync(new QuadeMex_Singola_Test.Header { tipoMessaggioQuick = "SchedaPrevenzSecondaria", dataInizio = visita, dataFine = visita, versione = "1.0" },
                    new QuadeMex_Singola_Test.MessaggioSchedaSingolaBody { Item = scheda }));
            Assert.Equal(1, inviata.quickRegistratiCorrettamente);

            PriviRo.Quick_Symenix ricevi = new PriviRo.Quick_Symenix { Url = server.Indirizzo };
            PriviRo.richiediSchedeCompletedEventArgs e = Esito<PriviRo.richiediSchedeCompletedEventArgs>(
                h => ricevi.richiediSchedeCompleted += new PriviRo.richiediSchedeCompletedEventHandler(h),
                () => ricevi.richiediSchedeAsync("SchedaPrevenzSecondaria", "1.0", null, visita, true, visita, true));
            PriviRo.SchedaPrevenzSecondaria ricevuta = e.schede.Items.Cast<PriviRo.SchedaPrevenzSecondaria>().Single();
            Assert.Equal("RSSMRA50A01H501U", ricevuta.CodiceFiscale);
            Assert.Equal("Atorvastatina", ricevuta.Farmaco.Single().nome_prescrizione);
        }

        [Fact]
        public void AuditResultsReachTheQuickTestService()
        {
            QuadeMex_Test.QuickTest client = new QuadeMex_Test.QuickTest { Url = server.Indirizzo };
            // A result set with a single filled count is enough for the stub to register it.
            QuadeMex_Test.RisultatiDiabeteAudit risultati = new QuadeMex_Test.RisultatiDiabeteAudit { versione = "1.0",
                TerapiaInCorso = new QuadeMex_Test.RisultatiDiabeteAuditTerapiaInCorso { NumeroPazientiTrattatiInsulinaRapida = 4 } };
            QuadeMex_Test.inviaMessaggioCompletedEventArgs e = Esito<QuadeMex_Test.inviaMessaggioCompletedEventArgs>(
                h => client.inviaMessaggioCompleted += new QuadeMex_Test.inviaMessaggioCompletedEventHandler(h),
                () => client.inviaMessaggioAsync(new QuadeMex_Test.Header { tipoMessaggioQuick = "RisultatiDiabeteAudit", dataInizio = new DateTime(2015, 1, 1), dataFine = new DateTime(2015, 12, 31), versione = "1.0" },
                    new QuadeMex_Test.MessaggioQuickBody { Items = new object[] { risultati } }));
            Assert.Equal(1, e.quickRegistratiCorrettamente);
            Assert.Empty(e.erroreQuick);
        }

        [Fact]
        public void RegistryCardSentWithCallSetDiabeteComesBackFromCallgetDiabete()
        {
            // This registry takes the card as raw XML text, so the card is built as an element and
            // serialized without indentation.
            XElement scheda = new XElement("SchedaDiabete", new XElement("Cognome", "Rossi"), new XElement("CodiceFiscale", "RSSMRA50A01H501U"),
                new XElement("DataVisita", new DateTime(2016, 4, 8)), new XElement("Farmaci", new XElement("Farmaco", new XElement("nome_prescrizione", "Metformina"))));
            it.milaro.regport.SetDiabete invio = new it.milaro.regport.SetDiabete { Url = server.Indirizzo };
            it.milaro.regport.CallSetDiabeteCompletedEventArgs inviata = Esito<it.milaro.regport.CallSetDiabeteCompletedEventArgs>(
                h => invio.CallSetDiabeteCompleted += new it.milaro.regport.CallSetDiabeteCompletedEventHandler(h),
                () => invio.CallSetDiabeteAsync(scheda.ToString(SaveOptions.DisableFormatting), "MMG01", "1.0"));
            // Success is reported as the text ok in RESULT.
            Assert.Equal("ok", inviata.Result.RESULT);

            it.milaro.regport.ricevi.getDiabete ricevi = new it.milaro.regport.ricevi.getDiabete { Url = server.Indirizzo, UserAgent = "Example Software" };
            // Dates travel here as yyyy-MM-dd strings, and the last argument is the same code that
            // was given when sending.
            it.milaro.regport.ricevi.CallgetDiabeteCompletedEventArgs e = Esito<it.milaro.regport.ricevi.CallgetDiabeteCompletedEventArgs>(
                h => ricevi.CallgetDiabeteCompleted += new it.milaro.regport.ricevi.CallgetDiabeteCompletedEventHandler(h),
                () => ricevi.CallgetDiabeteAsync("RSSMRA50A01H501U", "2016-01-01", "2016-12-31", "MMG01"));
            // RETURN holds an XML document as a string, and each child of its Elenco_Schede root
            // is one card, read back through AssistitoConFarmaci.
            XDocument nodoXML = XDocument.Load(System.Xml.XmlReader.Create(new StringReader(e.Result.RETURN)));
            AssistitoConFarmaci assistito = nodoXML.Elements("Elenco_Schede").Elements().Select(s => new AssistitoConFarmaci(s)).Single();
            Assert.Equal("Rossi", assistito.Cognome);
            Assert.Equal(new DateTime(2016, 4, 8), assistito.DataVisita);
            Assert.Equal("Metformina", assistito.farmaci.Single().NomePrescrizione);

            // A year with no cards yields a message inside RETURN instead of an error, so Esito's
            // null Error check still passes.
            e = Esito<it.milaro.regport.ricevi.CallgetDiabeteCompletedEventArgs>(
                h => ricevi.CallgetDiabeteCompleted += new it.milaro.regport.ricevi.CallgetDiabeteCompletedEventHandler(h),
                () => ricevi.CallgetDiabeteAsync("RSSMRA50A01H501U", "2017-01-01", "2017-12-31", "MMG01"));
            // Lower-casing keeps the check independent of the message's capitalisation.
            Assert.Contains("la ricerca non ha prodotto risultati", e.Result.RETURN.ToLower());
        }

        [Fact]
        public void PerformanceResultsAreAcceptedBySetStat()
        {
            // SetStat takes performance indicators as an XML string plus the same code used by the
            // registry calls.
            it.milaro.regport.stat.SetStat client = new it.milaro.regport.stat.SetStat { Url = server.Indirizzo };
            it.milaro.regport.stat.CallSetStatCompletedEventArgs e = Esito<it.milaro.regport.stat.CallSetStatCompletedEventArgs>(
                h => client.CallSetStatCompleted += new it.milaro.regport.stat.CallSetStatCompletedEventHandler(h),
                () => client.CallSetStatAsync("<Performance><Indicatore>12</Indicatore></Performance>", "MMG01"));
            Assert.Equal("ok", e.Result.RESULT);
        }
    }
}
