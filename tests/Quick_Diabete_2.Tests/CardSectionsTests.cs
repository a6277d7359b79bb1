/*
 * These tests check how the card sections are read from XML: PiedeDiabetico, the StartUpSicilia
 * sections reached through Assistito, and Farmaco. PiedeDiabetico and Farmaco are also written
 * back to XML and read again, and each value must come back equal. The last test reads the two
 * XAML windows from the source tree. It checks that every item of their third-drug combo boxes
 * appears among the names in the Statins table.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class CardSectionsTests
    {
        // Search_Paziente_2 takes the first EsameObiettivoPiede of the host card for Quick Light.
        [Fact]
        public void PiedeDiabeticoReadsBothFeetAndLeavesMissingItemsAsTheBlankExam()
        {
            XDocument scheda = XDocument.Parse(@"<SchedaDiabete><EsameObiettivoPiede>
  <UlcerePiedeDx>True</UlcerePiedeDx><NeuropatiaMonofilamentoPiedeDx>true</NeuropatiaMonofilamentoPiedeDx><PiedePiattoDx>1</PiedePiattoDx>
  <AbiPiedeDx>0,9</AbiPiedeDx><PolsiArteriaPedidiaPiedeSx>true</PolsiArteriaPedidiaPiedeSx><ProminenzeMetatarsaliPiedeSx>true</ProminenzeMetatarsaliPiedeSx>
  <AltroCutePiedeSx>micosi</AltroCutePiedeSx><IstruzioniCuraPreventivaPiedi>true</IstruzioniCuraPreventivaPiedi>
</EsameObiettivoPiede></SchedaDiabete>");
            PiedeDiabetico piede = (from p in scheda.Elements("SchedaDiabete").Elements("EsameObiettivoPiede") select new PiedeDiabetico(p)).First();
            // Both "True" and "true" count as set.
            Assert.True(piede.UlcereDx && piede.MonofilamentoDx && piede.ArteriaPedidiaSx && piede.ProminenzeSx && piede.IstruzionePreventiva);
            // PiedePiattoDx holds "1" yet must read false. Items absent from the XML, such as
            // UlcerePiedeSx, also read false.
            Assert.False(piede.UlcereSx || piede.MonofilamentoSx || piede.ArteriaPedidiaDx || piede.PiedePiattoDx);
            // The ABI value stays text, with its comma decimal unchanged.
            Assert.Equal("0,9", piede.AbiDx);
            Assert.Equal("micosi", piede.AltroCuteSx);

            // The card builders write the exam back; the next load reads every item again.
            PiedeDiabetico compilato = new PiedeDiabetico();
            // Every bool property is set to true and every other property to its own name, so each
            // string is different and two properties mapped to the same tag would show up as a
            // mismatch. This needs every property to be writable and either bool or string;
            // anything else makes SetValue throw.
            foreach (var p in typeof(PiedeDiabetico).GetProperties())
                p.SetValue(compilato, p.PropertyType == typeof(bool) ? (object)true : p.Name);
            // The XML goes through ToString and Parse, so the exam is read from a detached
            // element, as it would be from a loaded file.
            PiedeDiabetico riletto = new PiedeDiabetico(XElement.Parse(compilato.CreaEsameObiettivoPiedeXML().ToString()));
            foreach (var p in typeof(PiedeDiabetico).GetProperties())
                Assert.Equal(p.GetValue(compilato), p.GetValue(riletto));

            // An exam element with no items must give the same values as the parameterless
            // constructor.
            PiedeDiabetico vuoto = new PiedeDiabetico(new XElement("EsameObiettivoPiede"));
            PiedeDiabetico nuovo = new PiedeDiabetico();
            foreach (var p in typeof(PiedeDiabetico).GetProperties())
                Assert.Equal(p.GetValue(nuovo), p.GetValue(vuoto));
        }

        // RegistroStartUpSiciliaDiabete reads the sections through Assistito; the windows write these tag names.
        [Fact]
        public void AssistitoReadsTheDiabeteSectionUnderItsTagNamesBesideTheScompensoOne()
        {
            Assistito a = new Assistito(XElement.Parse(@"<SchedaDiabete><CodiceFiscale>NRILCU50A01G273X</CodiceFiscale>
  <StartUpSiciliaDiabete><Medico>Neri</Medico><DataNascita>01/01/1950</DataNascita><FamiliaritaMCV>Sì</FamiliaritaMCV>
  <PresenzaMicroalbuminuria>No</PresenzaMicroalbuminuria><AceInibitori>Sì</AceInibitori><AltriAntiaggreganti>No</AltriAntiaggreganti>
  <ClasseIntensitaCura>2</ClasseIntensitaCura><Insulina></Insulina></StartUpSiciliaDiabete>
  <StartUpSiciliaScompenso><ClasseNYHA>II</ClasseNYHA></StartUpSiciliaScompenso>
</SchedaDiabete>"));
            StartUpSiciliaDiabete d = a.SchedaSiciliaDiabete;
            Assert.Equal(new[] { "Neri", "01/01/1950", "Sì", "No", "Sì", "No", "2" },
                new[] { d.Medico, d.Nascita, d.FamiliaritaMCV, d.Microalbuminuria, d.AceInibitori, d.AltriAntiaggreganti, d.ClasseIntensitaCura });
            // An empty Insulina element gives an empty string.
            Assert.Equal(string.Empty, d.Insulina);
            // CodiceMedico has no tag at all in the XML and must still read as empty, not null.
            Assert.Equal(string.Empty, d.CodiceMedico);
            Assert.Equal("II", a.SchedaSiciliaScompenso.ClasseNYHA);
        }

        // The card saver (QuickDiabeteForm.6) writes each Farmaco back from its properties; the next load reads it again.
        [Fact]
        public void FarmacoWrittenBackAsTheCardSaverDoesReadsTheSame()
        {
            XElement farmaci = XElement.Parse(@"<Farmaci>
  <Farmaco><data_prescrizione>2012-03-15</data_prescrizione><nome_prescrizione>Ramipril 5</nome_prescrizione><quantita>2</quantita><farmaco_continuativo>true</farmaco_continuativo></Farmaco>
  <Farmaco><data_prescrizione>2013-01-10</data_prescrizione><nome_prescrizione>Metformina 500</nome_prescrizione><prezzo>4,50</prezzo></Farmaco>
  <Farmaco><nome_prescrizione>Aspirina</nome_prescrizione><data_prescrizione>ieri</data_prescrizione></Farmaco>
</Farmaci>");
            // "ieri" does not parse, so its date is DateTime.MinValue and Aspirina sorts last.
            // 2013-01-10 sorts first.
            Farmaco[] letti = (from f in farmaci.Elements("Farmaco") select new Farmaco(f)).OrderByDescending(f => f.DataPrescrizioneDateTime).ToArray();
            Assert.Equal(new[] { "Metformina 500", "Ramipril 5", "Aspirina" }, letti.Select(f => f.NomePrescrizione));
            Assert.Equal(DateTime.MinValue, letti[2].DataPrescrizioneDateTime);
            // The expected text comes from the same format call, so the check holds whatever date
            // separator the culture uses.
            Assert.Equal(new DateTime(2013, 1, 10).ToString("dd/MM/yyyy"), letti[0].DataPrescrizioneString);

            // The date is written as yyyy-MM-dd. Aspirina's MinValue becomes "0001-01-01" and must
            // read back as MinValue at the check below.
            Farmaco[] riletti = letti.Select(f => new Farmaco(new XElement("Farmaco",
                new XElement("data_prescrizione", f.DataPrescrizioneDateTime.ToString("yyyy-MM-dd")), new XElement("nome_prescrizione", f.NomePrescrizione),
                new XElement("nome_principio_attivo", f.NomePrincipioAttivo), new XElement("codice_atc_significativo", f.CodiceATCSignificativo),
                new XElement("farmaco_continuativo", f.FarmacoContinuativo), new XElement("tipo_concessione", f.TipoConcessione),
                new XElement("quantita", f.Quantita), new XElement("prezzo", f.Prezzo)))).ToArray();
            for (int i = 0; i < letti.Length; i++)
            {
                Assert.Equal(letti[i].DataPrescrizioneDateTime, riletti[i].DataPrescrizioneDateTime);
                Assert.Equal(letti[i].Quantita, riletti[i].Quantita);
                Assert.Equal(letti[i].FarmacoContinuativo, riletti[i].FarmacoContinuativo);
                Assert.Equal(letti[i].Prezzo, riletti[i].Prezzo);
            }
            // "4,50" is kept as written. The two drugs that had no prezzo read as "0", and that
            // "0" survives being written and read again.
            Assert.Equal(new[] { "4,50", "0", "0" }, riletti.Select(f => f.Prezzo));
            // riletti[1] is Ramipril 5, so its quantita 2 and continuativo true came through the
            // round trip.
            Assert.Equal(2, riletti[1].Quantita);
            Assert.True(riletti[1].FarmacoContinuativo);
        }

        // The third-drug drop-downs bold an item when a Statin of the same Name reaches the LDL target.
        [Fact]
        public void EveryStatinOfTheDropDownsIsInTheStatinsTable()
        {
            string src = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(src, "src", "CeSI.xaml"))) src = Path.GetDirectoryName(src.TrimEnd(Path.DirectorySeparatorChar));
            string[] nomi = new Statins().Elenco.Select(s => s.Name).ToArray();
            foreach (string xaml in new[] { "QuickDiabeteForm.xaml", "CeSI.xaml" })
            {
                // The non-greedy match runs from the combo's name to the first closing ComboBox.
                // Singleline lets it span lines, and only the first match in the file is used.
                string combo = Regex.Match(File.ReadAllText(Path.Combine(src, "src", xaml)), "\"comboBoxTerzoFarmacoConsigliato\".*?</ComboBox>", RegexOptions.Singleline).Value;
                string[] voci = Regex.Matches(combo, "ComboBoxItem Content=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                // Without this check, a pattern that matched nothing would let Assert.All pass on
                // an empty array.
                Assert.NotEmpty(voci);
                Assert.All(voci, v => Assert.Contains(v, nomi));
            }
        }
    }
}
