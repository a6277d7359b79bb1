using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    // The registers and the Audit lists run the cards through Distinct with these comparers.
    public class ComparersTests
    {
        private static Assistito Scheda(string cf, string nome, int anno, string autore, string consenso)
        {
            return new Assistito(new XElement("SchedaDiabete", new XElement("CodiceFiscale", cf), new XElement("Cognome", "Rossi"),
                new XElement("Nome", nome), new XElement("DataVisita", new DateTime(anno, 5, 1)),
                autore == null ? null : new XElement("Autore", autore), new XElement("ConsensoGestioneIntegrata", consenso)));
        }

        // As Registro and the Audit do: OrderByDescending(DataVisita).Distinct(AssistitiComparer).
        [Fact]
        public void RegistersKeepTheNewestCardOfEachPatient()
        {
            Assistito[] schede = { Scheda("RSSMRA50A01H501U", "Mario", 2011, "A", "Sì"), Scheda("RSSMRA50A01H501U", "Mario", 2013, "A", "Sì"),
                Scheda("RSSMRA50A01H501U", "MARIO", 2012, "A", "Sì"), Scheda("BNCLCU60B02F205X", "Mario", 2010, "A", "Sì") };
            Assistito[] registro = schede.OrderByDescending(s => s.DataVisita).Distinct(new AssistitiComparer()).ToArray();
            Assert.Equal(new[] { 2013, 2012, 2010 }, registro.Select(s => s.DataVisita.Year));
            // Audit.CalcolaRisultati counts a patient's cards the same way; another spelling is another patient.
            Assert.Equal(2, schede.Count(s => new AssistitiComparer().Equals(s, registro[0])));
        }

        // Audit.RiempiFiltroAutori / RiempiFiltroConsenso: one entry per author and per consent, sorted.
        [Fact]
        public void AuditFiltersListEachAuthorAndConsentOnce()
        {
            Assistito[] schede = { Scheda("A1", "Anna", 2012, "Verdi", "Sì"), Scheda("A2", "Bruno", 2012, "Bianchi", "No"),
                Scheda("A3", "Carla", 2013, "Verdi", "Sì"), Scheda("A4", "Dario", 2013, null, "Sì") };
            Assert.Equal(new[] { "", "Bianchi", "Verdi" }, schede.OrderBy(s => s.Autore).Distinct(new AutoreComparer()).Select(s => s.Autore));
            Assert.Equal(new[] { "No", "Sì" }, schede.OrderBy(s => s.ConsensoInformato).Distinct(new ConsensoComparer()).Select(s => s.ConsensoInformato));
        }
    }
}
