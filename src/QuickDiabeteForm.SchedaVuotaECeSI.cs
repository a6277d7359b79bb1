/*
 * Builds the two XML forms of a diabetes record for this window: a blank template and a filled
 * record read from the window's controls. The blank form has every field element present but with
 * no text, and is marked salvata="false". The filled form first gathers the prescriptions listed
 * in listFarmaci into a Farmaci element, keeping only those dated less than 180 days before the
 * current time. It then writes the field values, marked salvata="true", and a flag decides whether
 * personal identifiers are dropped and which report text is embedded. Neither method writes to
 * disk; each only builds and returns a new XDocument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Interop;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm : Window
    {

        /// <summary>
        /// Returns a new document on every call, so callers can change it freely. Each child gets
        /// string.Empty as content, which makes it serialize as an open/close pair with no text,
        /// such as &lt;Note&gt;&lt;/Note&gt;, rather than a self-closing tag. Its element set
        /// differs from the filled record: ArruolatoELL, Farmaci, DannoOrgano, IperlipidemiaIRC,
        /// RicoveroOspedaliero and TerapiaAntipertensiva never appear here. Several elements also
        /// sit in a different order, so readers should look elements up by name, not by position.
        /// </summary>
        private XDocument CreaSchedaDiabeteXMLVuota()
        {
            // The XDeclaration sets version 1.0, UTF-8 and standalone="yes". It is written out
            // when the document is saved through XDocument.Save, but XDocument.ToString leaves it
            // out.
            XDocument SchedaDiabeteXml_scriviFile = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("SchedaDiabete",
                    new XAttribute("salvata", "false"),
                    new XAttribute("versione", "1.0"),

                    new XElement("DiagnosiStadiazione", string.Empty),
                    new XElement("GlicemiaFPG", string.Empty),
                    new XElement("Glicemiapstcarico", string.Empty),
                    new XElement("Sintomi", string.Empty),
                    new XElement("Glicosuria", string.Empty),
                    new XElement("GlicemiaRandom", string.Empty),
                    new XElement("Diabete1aDiagnosi", string.Empty),
                    new XElement("TerapiaInCorso", string.Empty),
                    new XElement("TipoPrescrizione", string.Empty),
                    new XElement("MotivazionePrescrittiva", string.Empty),
                    new XElement("CirconferenzaAddome", string.Empty),
                    new XElement("BMI", string.Empty),
                    new XElement("EmoglobinaGlicataHbA1c", string.Empty),
                    new XElement("MCVIschemia", string.Empty),
                    new XElement("AutomonitoraggioDiabete", string.Empty),
                    new XElement("DisassuefazioneFumo", string.Empty),
                    new XElement("PromozioneAttivitaFisica", string.Empty),
                    new XElement("CorrettaAssunzioneAlcool", string.Empty),
                    new XElement("PAS", string.Empty),
                    new XElement("PAD", string.Empty),
                    new XElement("ColesteroloHDL", string.Empty),
                    new XElement("ColesteroloTotale", string.Empty),
                    new XElement("Trigliceridemia", string.Empty),
                    new XElement("ColesteroloLDL", string.Empty),
                    new XElement("Uricemia", string.Empty),
                    new XElement("TerapiaIpocolesterolemizzante", string.Empty),
                    new XElement("LivelloRCV", string.Empty),
                    new XElement("LivelloCLDLpre", string.Empty),
                    new XElement("TargetCLDL", string.Empty),
                    new XElement("RidCLDLRaggTarget", string.Empty),
                    new XElement("Creatininemia", string.Empty),
                    new XElement("CreatininaClearanceCockroft", string.Empty),
                    new XElement("Microalbuminuria", string.Empty),
                    new XElement("RetinopatiaDiabetica", string.Empty),
                    new XElement("PlaccheEcodoppler", string.Empty),
                    new XElement("Winsor", string.Empty),
                    new XElement("NeuropatiaDiabetica", string.Empty),
                    new XElement("Ecocardiografia", string.Empty),
                    new XElement("ECG", string.Empty),
                    new XElement("PiedeDiabetico", string.Empty),
                    new XElement("FarmacoConsigliato1", string.Empty),
                    new XElement("FarmacoConsigliato2", string.Empty),
                    new XElement("FarmacoConsigliato3", string.Empty),
                    new XElement("Note", string.Empty),
                    new XElement("DataArruolamento", string.Empty),
                    new XElement("EsameUrine", string.Empty),
                    new XElement("EOCardiovascolare", string.Empty),
                    new XElement("EONeurologico", string.Empty),
                    new XElement("AST", string.Empty),
                    new XElement("ALT", string.Empty),
                    new XElement("GGT", string.Empty),
                    new XElement("Emocromo", string.Empty),
                    new XElement("ConsigliAlimentari", string.Empty),
                    new XElement("ComplianceTerapia", string.Empty),
                    new XElement("Cognome", string.Empty),
                    new XElement("Nome", string.Empty),
                    new XElement("Eta", string.Empty),
                    new XElement("Sesso", string.Empty),
                    new XElement("Peso", string.Empty),
                    new XElement("Altezza", string.Empty),
                    new XElement("Fumo", string.Empty),
                    new XElement("Telefono", string.Empty),
                    new XElement("CodicePaziente", string.Empty),
                    new XElement("CodiceFiscale", string.Empty),
                    new XElement("DataVisita", string.Empty),
                    new XElement("Autore", string.Empty),
                    new XElement("Report", string.Empty),
                    new XElement("ConsensoGestioneIntegrata", string.Empty),
                    new XElement("InsorgenzaDiabete", string.Empty)
                    )
            );

            // The caller receives the only reference to this freshly built tree.
            return SchedaDiabeteXml_scriviFile;
        }

        /// <summary>
        /// When anonima is true, Cognome, Nome, CodiceFiscale and Telefono are left out completely,
        /// not written empty, and Report is filled from CreaReportAnonimo instead of CreaReport.
        /// Because it reads the .Text and IsChecked values of WPF controls directly, it must run on
        /// the window's UI thread; WPF controls throw InvalidOperationException when accessed from
        /// another thread.
        /// </summary>
        private XDocument CreaSchedaDiabeteXMLCeSI(Boolean anonima)
        {


            // The Farmaci element is always added to the record, even when no prescription passes
            // the filter; with no children it serializes as <Farmaci />.
            XElement FarmaciXml = new XElement("Farmaci");
            // Items is walked in its displayed order, and that order is kept in the output.
            foreach (object tmpFarmaco in listFarmaci.Items)
            {

                // Entries that are not Farmaco instances are skipped silently, so the list can
                // hold other objects without breaking the export.
                if (tmpFarmaco is Farmaco)
                {
                    // The current time is read again for each item, in local time, so the cutoff
                    // can move slightly between items during one export.
                    DateTime Now = DateTime.Now;
                    // A prescription date later than now gives a negative TimeSpan.
                    TimeSpan GGPrescrizioneInPassato = Now.Subtract(((Farmaco)tmpFarmaco).DataPrescrizioneDateTime);
                    // TotalDays is fractional, so the cutoff is exact to the tick rather than to
                    // whole days. For example, a prescription dated 179 days and 23 hours ago
                    // gives about 179.96 and is kept.
                    Double GGPrescrizioneInPassato_numerico = GGPrescrizioneInPassato.TotalDays;


                    // Only prescriptions under 180 days old are exported. Exactly 180.0 days is
                    // excluded, while a future date (negative days) is included.
                    if (GGPrescrizioneInPassato_numerico < 180)
                    {
                        // The prescription date is written as yyyy-MM-dd, so its time of day is
                        // dropped. The other properties are passed as content objects. If one of
                        // them is null, XElement ignores it and the child is written with no text.
                        XElement Farmaco_PassatoInCuratoMoET = new XElement("Farmaco",
                        new XElement("data_prescrizione", ((Farmaco)tmpFarmaco).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                        new XElement("nome_prescrizione", ((Farmaco)tmpFarmaco).NomePrescrizione),
                        new XElement("nome_principio_attivo", ((Farmaco)tmpFarmaco).NomePrincipioAttivo),
                        new XElement("codice_atc_significativo", ((Farmaco)tmpFarmaco).CodiceATCSignificativo),
                        new XElement("farmaco_continuativo", ((Farmaco)tmpFarmaco).FarmacoContinuativo),
                        new XElement("tipo_concessione", ((Farmaco)tmpFarmaco).TipoConcessione),
                        new XElement("quantita", ((Farmaco)tmpFarmaco).Quantita),
                        new XElement("prezzo", ((Farmaco)tmpFarmaco).Prezzo));

                        // Children are appended in the same order as they were accepted from the
                        // list.
                        FarmaciXml.Add(Farmaco_PassatoInCuratoMoET);
                    }
                }
            }




            // CheckBox.IsChecked is a nullable bool. A checked box becomes "true" and an unchecked
            // one "false". A box in the indeterminate state is null, which adds no content, so its
            // element comes out empty. Any argument that evaluates to null, as the anonima
            // branches do, is ignored by XElement, so that element is absent rather than empty.
            // The Farmaci block is placed between the cardiovascular/renal anamnesis flags and the
            // personal fields, and children are written in argument order.
            XDocument SchedaDiabeteXml_scriviFile = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("SchedaDiabete",
                    new XAttribute("salvata", "true"),
                    new XAttribute("versione", "1.0"),
                    new XElement("ArruolatoELL", checkBoxArruolatoELL.IsChecked),
                    new XElement("DiagnosiStadiazione", textBlockDiagnosiTitolo.Text),
                    new XElement("GlicemiaFPG", textBoxGlicemiaFPG.Text),
                    new XElement("Glicemiapstcarico", textBoxGlicemiapstcarico.Text),
                    new XElement("Sintomi", checkBoxSintomi.IsChecked),
                    new XElement("Glicosuria", checkBoxGlicosuria.IsChecked),
                    new XElement("GlicemiaRandom", textBoxGlicemiaRandom.Text),
                    new XElement("Diabete1aDiagnosi", checkBoxDiabete1aDiagnosi.IsChecked),
                    new XElement("TerapiaInCorso", comboBoxTerapiaInCorso.Text),
                    new XElement("CirconferenzaAddome", textBoxCirconferenzaAddome.Text),
                    new XElement("BMI", textBlockBMI.Text),
                    new XElement("EmoglobinaGlicataHbA1c", textBoxEmoglobinaGlicataHbA1c.Text),
                    new XElement("MCVIschemia", checkBoxMCVIschemia.IsChecked),
                    new XElement("AutomonitoraggioDiabete", comboBoxAutomonitoraggioDiabete.Text),
                    new XElement("DisassuefazioneFumo", comboBoxDisassuefazioneFumo.Text),
                    new XElement("PromozioneAttivitaFisica", comboBoxPromozioneAttivitaFisica.Text),
                    new XElement("CorrettaAssunzioneAlcool", comboBoxCorrettaAssunzioneAlcool.Text),
                    new XElement("PAS", textBoxPAS.Text),
                    new XElement("PAD", textBoxPAD.Text),
                    new XElement("ColesteroloHDL", textBoxColesteroloHDL.Text),
                    new XElement("ColesteroloTotale", textBoxColesteroloTotale.Text),
                    new XElement("Trigliceridemia", textBoxTrigliceridemia.Text),
                    new XElement("ColesteroloLDL", textBlockColesteroloLDL.Text),
                    new XElement("Uricemia", textBoxUricemia.Text),
                    new XElement("TerapiaIpocolesterolemizzante", checkBoxTerapiaIpocolesterolemizzante.IsChecked),
                    new XElement("LivelloRCV", textBlockLivelloRCV.Text),
                    new XElement("LivelloCLDLpre", textBoxLivelloCLDLpre.Text),
                    new XElement("TargetCLDL", textBlockTargetCLDL.Text),
                    new XElement("RidCLDLRaggTarget", textBlockRidCLDLRaggTarget.Text),
                    new XElement("Creatininemia", textBoxCreatininemia.Text),
                    new XElement("CreatininaClearanceCockroft", textBlockCreatininaClearanceCockroft.Text),
                    new XElement("Microalbuminuria", textBoxMicroalbuminuria.Text),
                    new XElement("RetinopatiaDiabetica", comboBoxRetinopatiaDiabetica.Text),
                    new XElement("PlaccheEcodoppler", comboBoxPlaccheEcodoppler.Text),
                    new XElement("Winsor", textBoxWinsor.Text),
                    new XElement("NeuropatiaDiabetica", comboBoxNeuropatiaDiabetica.Text),
                    new XElement("Ecocardiografia", comboBoxEcocardiografia.Text),
                    new XElement("ECG", comboBoxECG.Text),
                    new XElement("PiedeDiabetico", comboBoxPiedeDiabetico.Text),
                    new XElement("FarmacoConsigliato1", comboBoxPrimoFarmacoConsigliato.Text),
                    new XElement("FarmacoConsigliato2", comboBoxSecondoFarmacoConsigliato.Text),
                    new XElement("FarmacoConsigliato3", comboBoxTerzoFarmacoConsigliato.Text),
                    new XElement("TipoPrescrizione", comboBoxTipoPrescrizioneFarmaco.Text),
                    new XElement("MotivazionePrescrittiva", comboBoxMotPrescrittivaFarmaco.Text),
                    new XElement("Note", textBoxNote.Text),
                    new XElement("DataArruolamento", textBoxDataArruolamento.Text),
                    new XElement("EsameUrine", comboBoxEsameUrine.Text),
                    new XElement("EOCardiovascolare", comboBoxEOCardiovascolare.Text),
                    new XElement("EONeurologico", comboBoxEONeurologico.Text),
                    new XElement("AST", textBoxAST.Text),
                    new XElement("ALT", textBoxALT.Text),
                    new XElement("GGT", textBoxGGT.Text),
                    new XElement("Emocromo", comboBoxEmocromo.Text),
                    new XElement("ConsigliAlimentari", comboBoxConsigliAlimentari.Text),
                    new XElement("ComplianceTerapia", comboBoxComplianceTerapia.Text),
                    // anamnesi Evento Cardiovascolare/Renale
                    new XElement("DannoOrgano", checkBoxDannoOrgano.IsChecked),
                    new XElement("IperlipidemiaIRC", checkBoxIperlipidemiaIRC.IsChecked),
                    new XElement("RicoveroOspedaliero", checkBoxRicoveroOspedaliero.IsChecked),
                    new XElement("TerapiaAntipertensiva", checkBoxTerapiaAntipertensiva.IsChecked),
                    // anamnesi Fis
                    FarmaciXml,
                    anonima == true ? null : new XElement("Cognome", textBoxCognome.Text),
                    anonima == true ? null : new XElement("Nome", textBoxNome.Text),
                    new XElement("Eta", textBoxEta.Text),
                    new XElement("Sesso", comboBoxSesso.Text),
                    new XElement("Peso", textBoxPeso.Text),
                    new XElement("Altezza", textBoxAltezza.Text),
                    new XElement("Fumo", checkBoxFumo.IsChecked),
                    new XElement("CodicePaziente", textBoxCodicePaziente.Text),
                    anonima == true ? null : new XElement("CodiceFiscale", textBoxCodiceFiscale.Text),
                    new XElement("DataVisita", datePickerDataVisita.Value),
                    new XElement("Autore", textBoxAutore.Text),
                    anonima == true ? null : new XElement("Telefono", textBoxTelefono.Text),
                    anonima == true ? new XElement("Report", CreaReportAnonimo()) : new XElement("Report", CreaReport()),
                    new XElement("ConsensoGestioneIntegrata", comboBoxGestioneIntegrata.Text),
                    new XElement("InsorgenzaDiabete", comboBoxInsorgenza.Text)
                    )
            );

            // The filled document goes back to the caller, which alone decides whether and where
            // to save it.
            return SchedaDiabeteXml_scriviFile;

        }

    }
}
