/*
 * Builds an in-memory XML snapshot of the diabetes card from the window's current state. It
 * collects the drug prescriptions in listFarmaci from the last 180 days, the optional StartUp
 * questionnaires held in tagStartUpSiciliaDiabete and tagStartUpSiciliaScompenso, the foot exam
 * from eoPiede, the values of the form's controls and a generated text report. The anonima flag
 * removes the identifying parts: surname, name, tax code, phone, both StartUp sections and the
 * foot exam. It also switches the report to CreaReportAnonimo. Omitted parts are passed as null,
 * which LINQ to XML ignores, so they leave no tag at all. The method only reads window state and
 * writes nothing back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Net.Security;
using System.Net.NetworkInformation;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for QuickDiabeteForm.xaml
    /// </summary>
    public partial class QuickDiabeteForm : Window
    {
        #region CREA STRUTTURA XML (SCHEDA DIABETE COMPLETA)
        /// <summary>
        /// Returns a document whose root is SchedaDiabete, with the attributes salvata="true" and
        /// versione="1.0"; children appear in the same order as the constructor arguments. With
        /// anonima true, CodicePaziente, Eta, Sesso, DataVisita and Autore are still written,
        /// because only the elements guarded by the anonima checks are dropped.
        /// </summary>
        private XDocument CreaSchedaDiabeteCompletaXML(Boolean anonima)
        {
            // FARMACI

            XElement elementoFarmaci = new XElement("Farmaci");

            // Declared once and reassigned on each pass; every pass builds a brand-new XElement,
            // so no node is shared between two Farmaco entries.
            XElement elementoFarmaco;

            // An empty list, or one where no prescription falls in the window, still yields an
            // empty <Farmaci /> element, so readers can always expect the tag to be there.
            foreach (Object oggetto in listFarmaci.Items)
            {
                // Items of any other type in the list box are skipped silently; only Farmaco
                // instances are exported.
                if (oggetto is Farmaco)
                {
                    // Keeps prescriptions less than 180 days old, measured from the local
                    // DateTime.Now including time of day. For example, a prescription dated 179
                    // days ago at midnight, read at 15:00, gives 179.625 and is kept. One dated
                    // 180 days ago gives 180.x and is dropped. A future date gives a negative
                    // total and is kept.
                    if (((DateTime.Now.Subtract(((Farmaco)oggetto).DataPrescrizioneDateTime)).TotalDays) < 180)
                    {
                        // Only the prescription date is formatted explicitly (yyyy-MM-dd). Every
                        // other property is written with LINQ to XML's own conversion: text as is,
                        // bool as "true"/"false", and a null value as an empty element.
                        elementoFarmaco = new XElement("Farmaco",
                        new XElement("data_prescrizione", ((Farmaco)oggetto).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                        new XElement("nome_prescrizione", ((Farmaco)oggetto).NomePrescrizione),
                        new XElement("nome_principio_attivo", ((Farmaco)oggetto).NomePrincipioAttivo),
                        new XElement("codice_atc_significativo", ((Farmaco)oggetto).CodiceATCSignificativo),
                        new XElement("farmaco_continuativo", ((Farmaco)oggetto).FarmacoContinuativo),
                        new XElement("tipo_concessione", ((Farmaco)oggetto).TipoConcessione),
                        new XElement("quantita", ((Farmaco)oggetto).Quantita),
                        new XElement("prezzo", ((Farmaco)oggetto).Prezzo));

                        // Only prescriptions that pass both the type check and the age check reach
                        // the Farmaci container.
                        elementoFarmaci.Add(elementoFarmaco);
                    }
                }
            }

            // START UP 
            XElement elementoPazienteStartUpDiabete;
            // Neither element is initialised here. Every branch of the two try/catch blocks below
            // assigns one, which the compiler needs before they are used in the XDocument
            // constructor.
            XElement elementoPazienteStartUpScompenso;

            // Any exception raised while reading the questionnaire's properties or building the
            // element is caught. The section is then dropped instead of aborting the whole card,
            // and the rest of the document is still produced.
            try
            {
                // The section is built only when a questionnaire is attached to the window and the
                // card is not anonymous. Either condition failing leaves it out.
                if (tagStartUpSiciliaDiabete != null && !anonima)
                {
                    // The XML element names are fixed strings and do not follow the property names
                    // automatically. PresenzaMicroalbuminuria is filled from Microalbuminuria and
                    // DataNascita from Nascita. Renaming a property therefore does not change the
                    // output, but renaming a string here does change what readers of the file see.
                    elementoPazienteStartUpDiabete = new XElement("StartUpSiciliaDiabete",
                        new XElement("CodiceMedico", tagStartUpSiciliaDiabete.CodiceMedico),
                        new XElement("Medico", tagStartUpSiciliaDiabete.Medico),
                        new XElement("DataCompilazione", (tagStartUpSiciliaDiabete.DataCompilazione)),
                        new XElement("Distretto", tagStartUpSiciliaDiabete.Distretto),
                        new XElement("DataNascita", (tagStartUpSiciliaDiabete.Nascita)),
                        new XElement("Riferimento", tagStartUpSiciliaDiabete.Riferimento),
                        new XElement("ViveSolo", (tagStartUpSiciliaDiabete.ViveSolo)),
                        new XElement("Autonomo", tagStartUpSiciliaDiabete.Autonomo),
                        new XElement("Mobilita", tagStartUpSiciliaDiabete.Mobilita),
                        new XElement("VisitaDiabetologia", (tagStartUpSiciliaDiabete.VisitaDiabetologia)),
                        new XElement("Fumo", tagStartUpSiciliaDiabete.Fumo),
                        new XElement("Ipertensione", tagStartUpSiciliaDiabete.Ipertensione),
                        new XElement("Dislipidemia", (tagStartUpSiciliaDiabete.Dislipidemia)),
                        new XElement("Obesita", tagStartUpSiciliaDiabete.Obesita),
                        new XElement("FamiliaritaMCV", tagStartUpSiciliaDiabete.FamiliaritaMCV),
                        new XElement("Sedentarieta", (tagStartUpSiciliaDiabete.Sedentarieta)),
                        new XElement("PresenzaMicroalbuminuria", tagStartUpSiciliaDiabete.Microalbuminuria),
                        new XElement("Ricoveri", tagStartUpSiciliaDiabete.Ricoveri),
                        new XElement("Cardiopatia", (tagStartUpSiciliaDiabete.Cardiopatia)),
                        new XElement("IMA", tagStartUpSiciliaDiabete.IMA),
                        new XElement("Vasculopatia", tagStartUpSiciliaDiabete.Vasculopatia),
                        new XElement("TIA", (tagStartUpSiciliaDiabete.TIA)),
                        new XElement("RetinopatiaNonProliferativa", tagStartUpSiciliaDiabete.RetinopatiaNonProliferativa),
                        new XElement("RetinopatiaProliferativa", tagStartUpSiciliaDiabete.RetinopatiaProliferativa),
                        new XElement("Nefropatia", (tagStartUpSiciliaDiabete.Nefropatia)),
                        new XElement("Dialisi", tagStartUpSiciliaDiabete.Dialisi),
                        new XElement("Polineuropatia", tagStartUpSiciliaDiabete.Polineuropatia),
                        new XElement("UlcerePiede", (tagStartUpSiciliaDiabete.UlcerePiede)),
                        new XElement("AmputazioniMinori", tagStartUpSiciliaDiabete.AmputazioniMinori),
                        new XElement("AmputazioniMaggiori", tagStartUpSiciliaDiabete.AmputazioniMaggiori),
                        new XElement("RivascolarizzazioneCoronarica", (tagStartUpSiciliaDiabete.RivascolarizzazioneCoronarica)),
                        new XElement("Laserterapia", tagStartUpSiciliaDiabete.Laserterapia),
                        new XElement("RivascolarizzazioneCarotidea", tagStartUpSiciliaDiabete.RivascolarizzazioneCarotidea),
                        new XElement("Statine", (tagStartUpSiciliaDiabete.Statine)),
                        new XElement("AceInibitori", tagStartUpSiciliaDiabete.AceInibitori),
                        new XElement("Asa", tagStartUpSiciliaDiabete.Asa),
                        new XElement("Metformina", (tagStartUpSiciliaDiabete.Metformina)),
                        new XElement("Acarbosio", tagStartUpSiciliaDiabete.Acarbosio),
                        new XElement("Tiazolidinedioni", tagStartUpSiciliaDiabete.Tiazolidinedioni),
                        new XElement("Sulfoniluree", (tagStartUpSiciliaDiabete.Sulfoniluree)),
                        new XElement("Incretine", tagStartUpSiciliaDiabete.Incretine),
                        new XElement("Insulina", tagStartUpSiciliaDiabete.Insulina),
                        new XElement("Arb", (tagStartUpSiciliaDiabete.Arb)),
                        new XElement("AltriAntiaggreganti", tagStartUpSiciliaDiabete.AltriAntiaggreganti),
                        new XElement("OstacoliApprendimento1", (tagStartUpSiciliaDiabete.OstacoliApprendimento1)),
                        new XElement("OstacoliApprendimento2", tagStartUpSiciliaDiabete.OstacoliApprendimento2),
                        new XElement("CapacitaAutogestione", tagStartUpSiciliaDiabete.CapacitaAutogestione),
                        new XElement("ClasseIntensitaCura", (tagStartUpSiciliaDiabete.ClasseIntensitaCura)),
                        new XElement("InserimentoGI", tagStartUpSiciliaDiabete.InserimentoGI));
                }
                else
                {
                    // A null value means the StartUpSiciliaDiabete tag is absent from the
                    // document, not present and empty.
                    elementoPazienteStartUpDiabete = null;
                }
            }
            catch
            {
                // The exception is discarded without a message, so a failed section looks exactly
                // like a missing questionnaire in the output.
                elementoPazienteStartUpDiabete = null;
            }

            // Kept in a separate try block from the diabetes section, so a failure while building
            // one questionnaire does not remove the other.
            try
            {
                // Same gate as the diabetes section: a non-null questionnaire object and a
                // non-anonymous card are both required.
                if (tagStartUpSiciliaScompenso != null && !anonima)
                {
                    // Several tag names differ from their source properties. StadiazioneScompenso
                    // comes from Stadio, RidottaTolleranzaSforzo from TolleranzaSforzo,
                    // AnnoEcocardiografia from AnnoEcocardio and Pacemaker from PaceMaker. This
                    // section spells ARB in capitals, while the diabetes section writes Arb. Any
                    // code that parses both sections has to match these exact spellings.
                    elementoPazienteStartUpScompenso = new XElement("StartUpSiciliaScompenso",
                        new XElement("CodiceMedico", tagStartUpSiciliaScompenso.CodiceMedico),
                        new XElement("Medico", tagStartUpSiciliaScompenso.Medico),
                        new XElement("DataCompilazione", (tagStartUpSiciliaScompenso.DataCompilazione)),
                        new XElement("Distretto", tagStartUpSiciliaScompenso.Distretto),
                        new XElement("DataNascita", (tagStartUpSiciliaScompenso.Nascita)),
                        new XElement("Riferimento", tagStartUpSiciliaScompenso.Riferimento),
                        new XElement("ViveSolo", (tagStartUpSiciliaScompenso.ViveSolo)),
                        new XElement("Autonomo", tagStartUpSiciliaScompenso.Autonomo),
                        new XElement("Mobilita", tagStartUpSiciliaScompenso.Mobilita),
                        new XElement("StadiazioneScompenso", (tagStartUpSiciliaScompenso.Stadio)),
                        new XElement("ClasseNYHA", tagStartUpSiciliaScompenso.ClasseNYHA),
                        new XElement("InsorgenzaScompenso", (tagStartUpSiciliaScompenso.InsorgenzaScompenso)),
                        new XElement("CausaScompenso", tagStartUpSiciliaScompenso.CausaScompenso),
                        new XElement("VisitaCardiologica", (tagStartUpSiciliaScompenso.VisitaCardiologica)),
                        new XElement("Fumo", tagStartUpSiciliaScompenso.Fumo),
                        new XElement("Ipertensione", (tagStartUpSiciliaScompenso.Ipertensione)),
                        new XElement("ConsumoAlcool", tagStartUpSiciliaScompenso.ConsumoAlcool),
                        new XElement("Diabete", (tagStartUpSiciliaScompenso.Diabete)),
                        new XElement("Dislipidemia", tagStartUpSiciliaScompenso.Dislipidemia),
                        new XElement("FamiliaritaMCV", (tagStartUpSiciliaScompenso.FamiliaritaMCV)),
                        new XElement("PatologieTiroidee", tagStartUpSiciliaScompenso.PatologieTiroidee),
                        new XElement("Ricoveri", (tagStartUpSiciliaScompenso.Ricoveri)),
                        new XElement("Cardiopatia", tagStartUpSiciliaScompenso.Cardiopatia),
                        new XElement("FibrillazioneAtriale", (tagStartUpSiciliaScompenso.FibrillazioneAtriale)),
                        new XElement("Valvulopatia", tagStartUpSiciliaScompenso.Valvulopatia),
                        new XElement("Infarto", (tagStartUpSiciliaScompenso.Infarto)),
                        new XElement("CardiopatieCongenite", tagStartUpSiciliaScompenso.CardiopatieCongenite),
                        new XElement("BPCO", (tagStartUpSiciliaScompenso.BPCO)),
                        new XElement("RidottaTolleranzaSforzo", tagStartUpSiciliaScompenso.TolleranzaSforzo),
                        new XElement("RitenzioneFluidi", (tagStartUpSiciliaScompenso.RitenzioneFluidi)),
                        new XElement("AnnoEcocardiografia", tagStartUpSiciliaScompenso.AnnoEcocardio),
                        new XElement("FrazioneEiezione", (tagStartUpSiciliaScompenso.FrazioneEiezione)),
                        new XElement("AnnoECG", tagStartUpSiciliaScompenso.AnnoECG),
                        new XElement("Angioplastica", (tagStartUpSiciliaScompenso.Angioplastica)),
                        new XElement("Bypass", tagStartUpSiciliaScompenso.Bypass),
                        new XElement("Pacemaker", (tagStartUpSiciliaScompenso.PaceMaker)),
                        new XElement("ICD", tagStartUpSiciliaScompenso.ICD),
                        new XElement("ResincronizzazioneCardiaca", (tagStartUpSiciliaScompenso.ResincronizzazioneCardiaca)),
                        new XElement("ChirurgiaValvolare", tagStartUpSiciliaScompenso.ChirurgiaValvolare),
                        new XElement("Trapianto", (tagStartUpSiciliaScompenso.Trapianto)),
                        new XElement("AceInibitori", tagStartUpSiciliaScompenso.AceInibitori),
                        new XElement("Betabloccanti", (tagStartUpSiciliaScompenso.Betabloccanti)),
                        new XElement("Diuretici", tagStartUpSiciliaScompenso.Diuretici),
                        new XElement("AntagonistiAldosterone", (tagStartUpSiciliaScompenso.AntagonistiAldosterone)),
                        new XElement("ARB", tagStartUpSiciliaScompenso.ARB),
                        new XElement("Digitale", (tagStartUpSiciliaScompenso.Digitale)),
                        new XElement("Nitrati", tagStartUpSiciliaScompenso.Nitrati),
                        new XElement("CalcioAntagonisti", (tagStartUpSiciliaScompenso.CalcioAntagonisti)),
                        new XElement("Antiaritmici", tagStartUpSiciliaScompenso.Antiaritmici),
                        new XElement("AnticoagulantiOrali", tagStartUpSiciliaScompenso.AnticoagulantiOrali),
                        new XElement("Antiaggreganti", (tagStartUpSiciliaScompenso.Antiaggreganti)),
                        new XElement("Eritropoietina", tagStartUpSiciliaScompenso.Eritropoietina),
                        new XElement("Statine", (tagStartUpSiciliaScompenso.Statine)),
                        new XElement("OstacoliApprendimento1", (tagStartUpSiciliaScompenso.OstacoliApprendimento1)),
                        new XElement("OstacoliApprendimento2", tagStartUpSiciliaScompenso.OstacoliApprendimento2),
                        new XElement("CapacitaAutogestione", tagStartUpSiciliaScompenso.CapacitaAutogestione),
                        new XElement("InserimentoGI", tagStartUpSiciliaScompenso.InserimentoGI));
                }
                else
                {
                    // Missing questionnaire or anonymous card: the StartUpSiciliaScompenso tag is
                    // not emitted.
                    elementoPazienteStartUpScompenso = null;
                }
            }
            catch
            {
                // As with the diabetes section, the error is swallowed and the section is simply
                // omitted.
                elementoPazienteStartUpScompenso = null;
            }

            // Creazione XML
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                           new XElement("SchedaDiabete",
                                           new XAttribute("salvata", true),
                                           new XAttribute("versione", "1.0"),
                                           new XElement("ArruolatoELL", checkBoxArruolatoELL.IsChecked),
                                           new XElement("ArruolatoSpiga", checkBoxArruolatoSpiga.IsChecked),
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
                                           new XElement("Fumatore", comboBoxFumo.Text), 
                                           new XElement("NumeroSigaretteDie", textBoxNumeroSigaretteDie.Text),
                                           new XElement("Anni", textBoxAnni.Text),
                                           new XElement("PackYears", textBoxPackYears.Text),
                                           new XElement("DannoOrgano", checkBoxDannoOrgano.IsChecked),
                                           new XElement("IperlipidemiaIRC", checkBoxIperlipidemiaIRC.IsChecked),
                                           new XElement("RicoveroOspedaliero", checkBoxRicoveroOspedaliero.IsChecked),
                                           new XElement("TerapiaAntipertensiva", checkBoxTerapiaAntipertensiva.IsChecked),

                                           elementoFarmaci, elementoPazienteStartUpDiabete, elementoPazienteStartUpScompenso,
                                           // The foot exam, like the StartUp sections, stays out of the anonymous card.
                                           (eoPiede == null || anonima) ? null : eoPiede.CreaEsameObiettivoPiedeXML(),

                                           anonima ? null : new XElement("Cognome", textBoxCognome.Text),
                                           anonima ? null : new XElement("Nome", textBoxNome.Text),
                                           new XElement("Eta", textBoxEta.Text),
                                           new XElement("Sesso", comboBoxSesso.Text),
                                           new XElement("Peso", textBoxPeso.Text),
                                           new XElement("Altezza", textBoxAltezza.Text),
                                           new XElement("Fumo", checkBoxFumo.IsChecked),
                                           new XElement("CodicePaziente", textBoxCodicePaziente.Text),
                                           anonima ? null : new XElement("CodiceFiscale", textBoxCodiceFiscale.Text),
                                           new XElement("DataVisita", datePickerDataVisita.Value),
                                           new XElement("Autore", textBoxAutore.Text),
                                           anonima ? null : new XElement("Telefono", textBoxTelefono.Text),
                                           anonima ? new XElement("Report", CreaReportAnonimo()) : new XElement("Report", CreaReport()),
                                           new XElement("ConsensoGestioneIntegrata", comboBoxGestioneIntegrata.Text),
                                           new XElement("InsorgenzaDiabete", comboBoxInsorgenza.Text)));
            // The document carries an XML declaration of version 1.0, utf-8, standalone yes, and
            // is only returned; nothing is written to disk here. Checkbox values come from a
            // nullable IsChecked, so an indeterminate box produces an empty element instead of
            // "true" or "false". The root holds both Fumatore, taken from the comboBoxFumo text,
            // and Fumo, taken from the checkBoxFumo state. The report is regenerated on every call
            // by CreaReport or CreaReportAnonimo, depending on anonima.
            return xdoc;
        }
        #endregion
    }
}
