/*
 * Tests parse one sample XML card into Assistito and AssistitoConFarmaci and check the results:
 * numbers, the visit date, sex upper-cased, text or absent values read as NaN, and the drugs in
 * document order. Card builds a fresh element on each call, so removing Farmaci in one check
 * leaves the others whole.
 */
using System;
using System.Xml.Linq;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class CardTests
    {
        private static XElement Card()
        {
            // The visit date is written with the current culture's DateTime.ToString(), so parsing
            // must accept that same culture's format.
            return XElement.Parse(@"<SchedaDiabete>
  <Autore>Rossi</Autore><Cognome>Bianchi</Cognome><Nome>Anna</Nome><Sesso>f</Sesso>
  <Eta>67</Eta><PAS>135.5</PAS><BMI>abc</BMI><DataVisita>" + new DateTime(2012, 3, 15).ToString() + @"</DataVisita>
  <Farmaci>
    <Farmaco><nome_prescrizione>Metformina 500</nome_prescrizione><quantita>2</quantita><farmaco_continuativo>true</farmaco_continuativo></Farmaco>
    <Farmaco><nome_prescrizione>Ramipril</nome_prescrizione><quantita>3.5</quantita></Farmaco>
  </Farmaci>
</SchedaDiabete>");
        }

        [Fact]
        public void AssistitoReadsNumbersTheItalianWayAndMissingAsNaN()
        {
            Assistito a = new Assistito(Card());
            Assert.Equal(135.5, a.PAS);
            Assert.Equal(67, a.Età);
            Assert.True(double.IsNaN(a.BMI));
            Assert.True(double.IsNaN(a.ColesteroloLDL));
            Assert.Equal(new DateTime(2012, 3, 15), a.DataVisita);
            Assert.Equal("F", a.Sesso);
        }

        [Fact]
        public void AssistitoConFarmaciReadsTheDrugsOfTheCard()
        {
            AssistitoConFarmaci a = new AssistitoConFarmaci(Card());
            Assert.Equal(135.5, a.PAS);
            Assert.Equal(2, a.farmaci.Count);
            Assert.Equal("Metformina 500", a.farmaci[0].NomePrescrizione);
            Assert.True(a.farmaci[0].FarmacoContinuativo);
            Assert.Equal(2, a.farmaci[0].Quantita);
            // A quantity of "3.5" is expected to read as 0, not to be rounded.
            Assert.Equal(0, a.farmaci[1].Quantita);

            // Without a Farmaci element, the expected result is an empty list rather than null.
            XElement senzaFarmaci = Card();
            senzaFarmaci.Element("Farmaci").Remove();
            Assert.Empty(new AssistitoConFarmaci(senzaFarmaci).farmaci);
        }
    }
}
