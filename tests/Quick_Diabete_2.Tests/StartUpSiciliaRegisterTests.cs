using System.Xml.Linq;
using Xunit;

namespace Quick_Diabete_2.Tests
{
    public class StartUpSiciliaRegisterTests
    {
        // The StartUp Sicilia registers list each card through Assistito, as the windows write the sections.
        [Fact]
        public void AssistitoReadsTheScompensoSectionOfACardWithoutTheDiabeteOne()
        {
            Assistito a = new Assistito(XElement.Parse(@"<SchedaDiabete><Cognome>Neri</Cognome><CodiceFiscale>NRILCU50A01G273X</CodiceFiscale>
  <StartUpSiciliaScompenso><StadiazioneScompenso>C</StadiazioneScompenso><ClasseNYHA>III</ClasseNYHA>
  <RidottaTolleranzaSforzo>Sì</RidottaTolleranzaSforzo><AnnoEcocardiografia>2011</AnnoEcocardiografia><Pacemaker>No</Pacemaker></StartUpSiciliaScompenso>
</SchedaDiabete>"));
            Assert.Null(a.SchedaSiciliaDiabete);
            Assert.Equal("C", a.SchedaSiciliaScompenso.Stadio);
            Assert.Equal("III", a.SchedaSiciliaScompenso.ClasseNYHA);
            Assert.Equal("Sì", a.SchedaSiciliaScompenso.TolleranzaSforzo);
            Assert.Equal("2011", a.SchedaSiciliaScompenso.AnnoEcocardio);
            Assert.Equal("No", a.SchedaSiciliaScompenso.PaceMaker);
            Assert.Equal(string.Empty, a.SchedaSiciliaScompenso.Bypass);
        }
    }
}
