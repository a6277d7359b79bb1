/*
 * Builds an XML document of the open clinical form so the card can be saved, and can build an
 * anonymous form of it. The one method reads the window's controls, plus the
 * `tagStartUpSiciliaDiabete`, `tagStartUpSiciliaScompenso` and `eoPiede` fields it shares with the
 * other parts of the partial class. It turns them into elements under a `SchedaDiabete` root.
 * Optional blocks are held in locals that are left null when they do not apply, because LINQ to
 * XML skips null content. The caller gets the document back and chooses what to do with it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SQLite;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Drawing.Printing;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Resources;

namespace Quick_Diabete_2
{
    /// Logica di interazione per QuickDiabeteForm.xaml
    public partial class QuickDiabeteForm : Window
    {
        /// <summary>
        /// Returns a new document and does not change the form. When `anonima` is true it leaves
        /// out the two StartUp sections, the foot exam, `Cognome`, `Nome`, `CodiceFiscale` and
        /// `Telefono`, and fills `Report` from `CreaReportAnonimo` instead of `CreaReport`. Every
        /// other element is written in both modes.
        /// </summary>
        XDocument CreaSchedaDiabeteXML(bool anonima)
        {
            // Each of these locals stays null unless its enrolment box is ticked. A null passed to
            // the `XDocument` constructor below adds nothing, so an unticked box leaves no empty
            // tags in the output.
            XElement elementArruolatoSpiga;
            XElement elementFumatore;
            XElement elementNumeroSigaretteDie;
            XElement elementAnni;
            XElement elementPackYears;

            // `IsChecked` is a `bool?`, so the comparison with true treats both false and the
            // indeterminate (null) state as not enrolled.
            if (checkBoxArruolatoSpiga.IsChecked == true)
            {
                // This branch runs only when the box is ticked, so `ArruolatoSpiga` is always
                // written as "true". LINQ to XML formats a boxed bool in lower case.
                elementArruolatoSpiga = new XElement("ArruolatoSpiga", checkBoxArruolatoSpiga.IsChecked);
                // The smoking fields are stored as the raw text of the combo box and text boxes,
                // with no parsing. An empty box gives an empty element, and non-numeric text is
                // saved as typed.
                elementFumatore = new XElement("Fumatore", comboBoxFumo.Text);
                elementNumeroSigaretteDie = new XElement("NumeroSigaretteDie", textBoxNumeroSigaretteDie.Text);
                elementAnni = new XElement("Anni", textBoxAnni.Text);
                elementPackYears = new XElement("PackYears", textBoxPackYears.Text);
            }
            else
            {
                elementArruolatoSpiga = null;
                elementFumatore = null;
                elementNumeroSigaretteDie = null;
                elementAnni = null;
                elementPackYears = null;
            }
            // This is the second optional block, tied to the `ArruolatoELL` box. It works the same
            // way as the block above: its five elements appear together or not at all.
            XElement elementArruolatoELL;
            XElement elementDannoOrgano;
            XElement elementIperlipidemiaIRC;
            XElement elementRicoveroOspedaliero;
            XElement elementTerapiaAntipertensiva;
            if (checkBoxArruolatoELL.IsChecked == true)
            {
                elementArruolatoELL = new XElement("ArruolatoELL", checkBoxArruolatoELL.IsChecked);
                // The extra check boxes in this block may be null (indeterminate). In that case
                // the boxed value is null and the element is written empty rather than left out.
                elementDannoOrgano = new XElement("DannoOrgano", checkBoxDannoOrgano.IsChecked);
                elementIperlipidemiaIRC = new XElement("IperlipidemiaIRC", checkBoxIperlipidemiaIRC.IsChecked);
                elementRicoveroOspedaliero = new XElement("RicoveroOspedaliero", checkBoxRicoveroOspedaliero.IsChecked);
                elementTerapiaAntipertensiva = new XElement("TerapiaAntipertensiva", checkBoxTerapiaAntipertensiva.IsChecked);
            }
            else
            {
                elementArruolatoELL = null;
                elementDannoOrgano = null;
                elementIperlipidemiaIRC = null;
                elementRicoveroOspedaliero = null;
                elementTerapiaAntipertensiva = null;
            }
            // Unlike the optional blocks, `Farmaci` is always created. With no qualifying drugs it
            // is saved as an empty `<Farmaci />` element.
            XElement elementFarmaci;
            elementFarmaci = new XElement("Farmaci");
            // Items in the list that are not `Farmaco` objects are skipped without error.
            foreach (object o in listFarmaci.Items)
            {
                if (o is Farmaco)
                {
                    // This line reads the visit date's `Value.Value`, so the date must be set
                    // whenever the list holds at least one `Farmaco`. The result is the visit date
                    // minus the prescription date.
                    TimeSpan diffDate = datePickerDataVisita.Value.Value.Subtract(((Farmaco)o).DataPrescrizioneDateTime);
                    // Only prescriptions dated fewer than 180 days before the visit are kept. For
                    // example, one made 100 days earlier gives 100 and is kept, and one made 200
                    // days earlier gives 200 and is dropped. One made after the visit gives a
                    // negative span, so it is also kept.
                    if (diffDate.TotalDays < 180)
                    {
                        // The prescription date is written as a date only, in the form
                        // year-month-day, and drops any time of day. The other properties are
                        // written through the default XML formatting for their types.
                        XElement farmaco = new XElement("Farmaco",
                            new XElement("data_prescrizione", ((Farmaco)o).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                            new XElement("nome_prescrizione", ((Farmaco)o).NomePrescrizione),
                            new XElement("nome_principio_attivo", ((Farmaco)o).NomePrincipioAttivo),
                            new XElement("codice_atc_significativo", ((Farmaco)o).CodiceATCSignificativo),
                            new XElement("farmaco_continuativo", ((Farmaco)o).FarmacoContinuativo),
                            new XElement("tipo_concessione", ((Farmaco)o).TipoConcessione),
                            new XElement("quantita", ((Farmaco)o).Quantita),
                            new XElement("prezzo", ((Farmaco)o).Prezzo));
                        // Drugs are added in the list's display order, so the saved order matches
                        // what the user saw.
                        elementFarmaci.Add(farmaco);
                    }
                }
            }
            // The whole section is built inside a try. If reading any property throws, the catch
            // replaces the section with null, so a half-filled `StartUpSiciliaDiabete` element
            // never reaches the output.
            XElement elementStartUpSiciliaDiabete;
            try
            {
                // The section is written only when its tag object exists and the card is not
                // anonymous. It carries the doctor's code and name and the birth date, which is
                // why anonymous cards leave it out.
                if (tagStartUpSiciliaDiabete != null && anonima == false)
                {
                    elementStartUpSiciliaDiabete = new XElement("StartUpSiciliaDiabete");
                    elementStartUpSiciliaDiabete.Add(new XElement("CodiceMedico", tagStartUpSiciliaDiabete.CodiceMedico));
                    elementStartUpSiciliaDiabete.Add(new XElement("Medico", tagStartUpSiciliaDiabete.Medico));
                    elementStartUpSiciliaDiabete.Add(new XElement("DataCompilazione", tagStartUpSiciliaDiabete.DataCompilazione));
                    elementStartUpSiciliaDiabete.Add(new XElement("Distretto", tagStartUpSiciliaDiabete.Distretto));
                    // The element name is `DataNascita` but the value comes from `Nascita`. Code
                    // that reads the file back must look for `DataNascita`.
                    elementStartUpSiciliaDiabete.Add(new XElement("DataNascita", tagStartUpSiciliaDiabete.Nascita));
                    elementStartUpSiciliaDiabete.Add(new XElement("Riferimento", tagStartUpSiciliaDiabete.Riferimento));
                    elementStartUpSiciliaDiabete.Add(new XElement("ViveSolo", tagStartUpSiciliaDiabete.ViveSolo));
                    elementStartUpSiciliaDiabete.Add(new XElement("Autonomo", tagStartUpSiciliaDiabete.Autonomo));
                    elementStartUpSiciliaDiabete.Add(new XElement("Mobilita", tagStartUpSiciliaDiabete.Mobilita));
                    elementStartUpSiciliaDiabete.Add(new XElement("VisitaDiabetologia", tagStartUpSiciliaDiabete.VisitaDiabetologia));
                    elementStartUpSiciliaDiabete.Add(new XElement("Fumo", tagStartUpSiciliaDiabete.Fumo));
                    elementStartUpSiciliaDiabete.Add(new XElement("Ipertensione", tagStartUpSiciliaDiabete.Ipertensione));
                    elementStartUpSiciliaDiabete.Add(new XElement("Dislipidemia", tagStartUpSiciliaDiabete.Dislipidemia));
                    elementStartUpSiciliaDiabete.Add(new XElement("Obesita", tagStartUpSiciliaDiabete.Obesita));
                    elementStartUpSiciliaDiabete.Add(new XElement("FamiliaritaMCV", tagStartUpSiciliaDiabete.FamiliaritaMCV));
                    elementStartUpSiciliaDiabete.Add(new XElement("Sedentarieta", tagStartUpSiciliaDiabete.Sedentarieta));
                    // Here too the name differs from the property. `PresenzaMicroalbuminuria` is
                    // used because the root already has its own `Microalbuminuria` element, taken
                    // from the text box.
                    elementStartUpSiciliaDiabete.Add(new XElement("PresenzaMicroalbuminuria", tagStartUpSiciliaDiabete.Microalbuminuria));
                    elementStartUpSiciliaDiabete.Add(new XElement("Ricoveri", tagStartUpSiciliaDiabete.Ricoveri));
                    elementStartUpSiciliaDiabete.Add(new XElement("Cardiopatia", tagStartUpSiciliaDiabete.Cardiopatia));
                    elementStartUpSiciliaDiabete.Add(new XElement("IMA", tagStartUpSiciliaDiabete.IMA));
                    elementStartUpSiciliaDiabete.Add(new XElement("Vasculopatia", tagStartUpSiciliaDiabete.Vasculopatia));
                    elementStartUpSiciliaDiabete.Add(new XElement("TIA", tagStartUpSiciliaDiabete.TIA));
                    elementStartUpSiciliaDiabete.Add(new XElement("RetinopatiaNonProliferativa", tagStartUpSiciliaDiabete.RetinopatiaNonProliferativa));
                    elementStartUpSiciliaDiabete.Add(new XElement("RetinopatiaProliferativa", tagStartUpSiciliaDiabete.RetinopatiaProliferativa));
                    elementStartUpSiciliaDiabete.Add(new XElement("Nefropatia", tagStartUpSiciliaDiabete.Nefropatia));
                    elementStartUpSiciliaDiabete.Add(new XElement("Dialisi", tagStartUpSiciliaDiabete.Dialisi));
                    elementStartUpSiciliaDiabete.Add(new XElement("Polineuropatia", tagStartUpSiciliaDiabete.Polineuropatia));
                    elementStartUpSiciliaDiabete.Add(new XElement("UlcerePiede", tagStartUpSiciliaDiabete.UlcerePiede));
                    elementStartUpSiciliaDiabete.Add(new XElement("AmputazioniMinori", tagStartUpSiciliaDiabete.AmputazioniMinori));
                    elementStartUpSiciliaDiabete.Add(new XElement("AmputazioniMaggiori", tagStartUpSiciliaDiabete.AmputazioniMaggiori));
                    elementStartUpSiciliaDiabete.Add(new XElement("RivascolarizzazioneCoronarica", tagStartUpSiciliaDiabete.RivascolarizzazioneCoronarica));
                    elementStartUpSiciliaDiabete.Add(new XElement("Laserterapia", tagStartUpSiciliaDiabete.Laserterapia));
                    elementStartUpSiciliaDiabete.Add(new XElement("RivascolarizzazioneCarotidea", tagStartUpSiciliaDiabete.RivascolarizzazioneCarotidea));
                    elementStartUpSiciliaDiabete.Add(new XElement("Statine", tagStartUpSiciliaDiabete.Statine));
                    elementStartUpSiciliaDiabete.Add(new XElement("AceInibitori", tagStartUpSiciliaDiabete.AceInibitori));
                    elementStartUpSiciliaDiabete.Add(new XElement("Asa", tagStartUpSiciliaDiabete.Asa));
                    elementStartUpSiciliaDiabete.Add(new XElement("Metformina", tagStartUpSiciliaDiabete.Metformina));
                    elementStartUpSiciliaDiabete.Add(new XElement("Acarbosio", tagStartUpSiciliaDiabete.Acarbosio));
                    elementStartUpSiciliaDiabete.Add(new XElement("Tiazolidinedioni", tagStartUpSiciliaDiabete.Tiazolidinedioni));
                    elementStartUpSiciliaDiabete.Add(new XElement("Sulfoniluree", tagStartUpSiciliaDiabete.Sulfoniluree));
                    elementStartUpSiciliaDiabete.Add(new XElement("Incretine", tagStartUpSiciliaDiabete.Incretine));
                    elementStartUpSiciliaDiabete.Add(new XElement("Insulina", tagStartUpSiciliaDiabete.Insulina));
                    elementStartUpSiciliaDiabete.Add(new XElement("Arb", tagStartUpSiciliaDiabete.Arb));
                    elementStartUpSiciliaDiabete.Add(new XElement("AltriAntiaggreganti", tagStartUpSiciliaDiabete.AltriAntiaggreganti));
                    elementStartUpSiciliaDiabete.Add(new XElement("OstacoliApprendimento1", tagStartUpSiciliaDiabete.OstacoliApprendimento1));
                    elementStartUpSiciliaDiabete.Add(new XElement("OstacoliApprendimento2", tagStartUpSiciliaDiabete.OstacoliApprendimento2));
                    elementStartUpSiciliaDiabete.Add(new XElement("CapacitaAutogestione", tagStartUpSiciliaDiabete.CapacitaAutogestione));
                    elementStartUpSiciliaDiabete.Add(new XElement("ClasseIntensitaCura", tagStartUpSiciliaDiabete.ClasseIntensitaCura));
                    elementStartUpSiciliaDiabete.Add(new XElement("InserimentoGI", tagStartUpSiciliaDiabete.InserimentoGI));
                }
                else
                {
                    // A missing tag, or an anonymous card, gives null here. The document is then
                    // built with no `StartUpSiciliaDiabete` element at all.
                    elementStartUpSiciliaDiabete = null;
                }
            }
            catch
            {
                // The catch has no filter, so any exception while reading the tag is absorbed and
                // the rest of the card is still saved.
                elementStartUpSiciliaDiabete = null;
            }
            // This mirrors the diabetes section for `tagStartUpSiciliaScompenso`. It has the same
            // presence rule (tag present and not anonymous), the same all-or-nothing handling of
            // exceptions, and several shared names such as `Fumo`, `Ricoveri` and `Statine`.
            XElement elementStartUpSiciliaScompenso;
            try
            {
                if (tagStartUpSiciliaScompenso != null && anonima == false)
                {
                    elementStartUpSiciliaScompenso = new XElement("StartUpSiciliaScompenso");
                    elementStartUpSiciliaScompenso.Add(new XElement("CodiceMedico", tagStartUpSiciliaScompenso.CodiceMedico));
                    elementStartUpSiciliaScompenso.Add(new XElement("Medico", tagStartUpSiciliaScompenso.Medico));
                    elementStartUpSiciliaScompenso.Add(new XElement("DataCompilazione", tagStartUpSiciliaScompenso.DataCompilazione));
                    elementStartUpSiciliaScompenso.Add(new XElement("Distretto", tagStartUpSiciliaScompenso.Distretto));
                    elementStartUpSiciliaScompenso.Add(new XElement("DataNascita", tagStartUpSiciliaScompenso.Nascita));
                    elementStartUpSiciliaScompenso.Add(new XElement("Riferimento", tagStartUpSiciliaScompenso.Riferimento));
                    elementStartUpSiciliaScompenso.Add(new XElement("ViveSolo", tagStartUpSiciliaScompenso.ViveSolo));
                    elementStartUpSiciliaScompenso.Add(new XElement("Autonomo", tagStartUpSiciliaScompenso.Autonomo));
                    elementStartUpSiciliaScompenso.Add(new XElement("Mobilita", tagStartUpSiciliaScompenso.Mobilita));
                    // `StadiazioneScompenso`, `RidottaTolleranzaSforzo`, `AnnoEcocardiografia` and
                    // `Pacemaker` are the element names for the properties `Stadio`,
                    // `TolleranzaSforzo`, `AnnoEcocardio` and `PaceMaker`. A loader must match the
                    // element names written here.
                    elementStartUpSiciliaScompenso.Add(new XElement("StadiazioneScompenso", tagStartUpSiciliaScompenso.Stadio));
                    elementStartUpSiciliaScompenso.Add(new XElement("ClasseNYHA", tagStartUpSiciliaScompenso.ClasseNYHA));
                    elementStartUpSiciliaScompenso.Add(new XElement("InsorgenzaScompenso", tagStartUpSiciliaScompenso.InsorgenzaScompenso));
                    elementStartUpSiciliaScompenso.Add(new XElement("CausaScompenso", tagStartUpSiciliaScompenso.CausaScompenso));
                    elementStartUpSiciliaScompenso.Add(new XElement("VisitaCardiologica", tagStartUpSiciliaScompenso.VisitaCardiologica));
                    elementStartUpSiciliaScompenso.Add(new XElement("Fumo", tagStartUpSiciliaScompenso.Fumo));
                    elementStartUpSiciliaScompenso.Add(new XElement("Ipertensione", tagStartUpSiciliaScompenso.Ipertensione));
                    elementStartUpSiciliaScompenso.Add(new XElement("ConsumoAlcool", tagStartUpSiciliaScompenso.ConsumoAlcool));
                    elementStartUpSiciliaScompenso.Add(new XElement("Diabete", tagStartUpSiciliaScompenso.Diabete));
                    elementStartUpSiciliaScompenso.Add(new XElement("Dislipidemia", tagStartUpSiciliaScompenso.Dislipidemia));
                    elementStartUpSiciliaScompenso.Add(new XElement("FamiliaritaMCV", tagStartUpSiciliaScompenso.FamiliaritaMCV));
                    elementStartUpSiciliaScompenso.Add(new XElement("PatologieTiroidee", tagStartUpSiciliaScompenso.PatologieTiroidee));
                    elementStartUpSiciliaScompenso.Add(new XElement("Ricoveri", tagStartUpSiciliaScompenso.Ricoveri));
                    elementStartUpSiciliaScompenso.Add(new XElement("Cardiopatia", tagStartUpSiciliaScompenso.Cardiopatia));
                    elementStartUpSiciliaScompenso.Add(new XElement("FibrillazioneAtriale", tagStartUpSiciliaScompenso.FibrillazioneAtriale));
                    elementStartUpSiciliaScompenso.Add(new XElement("Valvulopatia", tagStartUpSiciliaScompenso.Valvulopatia));
                    elementStartUpSiciliaScompenso.Add(new XElement("Infarto", tagStartUpSiciliaScompenso.Infarto));
                    elementStartUpSiciliaScompenso.Add(new XElement("CardiopatieCongenite", tagStartUpSiciliaScompenso.CardiopatieCongenite));
                    elementStartUpSiciliaScompenso.Add(new XElement("BPCO", tagStartUpSiciliaScompenso.BPCO));
                    elementStartUpSiciliaScompenso.Add(new XElement("RidottaTolleranzaSforzo", tagStartUpSiciliaScompenso.TolleranzaSforzo));
                    elementStartUpSiciliaScompenso.Add(new XElement("RitenzioneFluidi", tagStartUpSiciliaScompenso.RitenzioneFluidi));
                    elementStartUpSiciliaScompenso.Add(new XElement("AnnoEcocardiografia", tagStartUpSiciliaScompenso.AnnoEcocardio));
                    elementStartUpSiciliaScompenso.Add(new XElement("FrazioneEiezione", tagStartUpSiciliaScompenso.FrazioneEiezione));
                    elementStartUpSiciliaScompenso.Add(new XElement("AnnoECG", tagStartUpSiciliaScompenso.AnnoECG));
                    elementStartUpSiciliaScompenso.Add(new XElement("Angioplastica", tagStartUpSiciliaScompenso.Angioplastica));
                    elementStartUpSiciliaScompenso.Add(new XElement("Bypass", tagStartUpSiciliaScompenso.Bypass));
                    elementStartUpSiciliaScompenso.Add(new XElement("Pacemaker", tagStartUpSiciliaScompenso.PaceMaker));
                    elementStartUpSiciliaScompenso.Add(new XElement("ICD", tagStartUpSiciliaScompenso.ICD));
                    elementStartUpSiciliaScompenso.Add(new XElement("ResincronizzazioneCardiaca", tagStartUpSiciliaScompenso.ResincronizzazioneCardiaca));
                    elementStartUpSiciliaScompenso.Add(new XElement("ChirurgiaValvolare", tagStartUpSiciliaScompenso.ChirurgiaValvolare));
                    elementStartUpSiciliaScompenso.Add(new XElement("Trapianto", tagStartUpSiciliaScompenso.Trapianto));
                    elementStartUpSiciliaScompenso.Add(new XElement("AceInibitori", tagStartUpSiciliaScompenso.AceInibitori));
                    elementStartUpSiciliaScompenso.Add(new XElement("Betabloccanti", tagStartUpSiciliaScompenso.Betabloccanti));
                    elementStartUpSiciliaScompenso.Add(new XElement("Diuretici", tagStartUpSiciliaScompenso.Diuretici));
                    elementStartUpSiciliaScompenso.Add(new XElement("AntagonistiAldosterone", tagStartUpSiciliaScompenso.AntagonistiAldosterone));
                    elementStartUpSiciliaScompenso.Add(new XElement("ARB", tagStartUpSiciliaScompenso.ARB));
                    elementStartUpSiciliaScompenso.Add(new XElement("Digitale", tagStartUpSiciliaScompenso.Digitale));
                    elementStartUpSiciliaScompenso.Add(new XElement("Nitrati", tagStartUpSiciliaScompenso.Nitrati));
                    elementStartUpSiciliaScompenso.Add(new XElement("CalcioAntagonisti", tagStartUpSiciliaScompenso.CalcioAntagonisti));
                    elementStartUpSiciliaScompenso.Add(new XElement("Antiaritmici", tagStartUpSiciliaScompenso.Antiaritmici));
                    elementStartUpSiciliaScompenso.Add(new XElement("AnticoagulantiOrali", tagStartUpSiciliaScompenso.AnticoagulantiOrali));
                    elementStartUpSiciliaScompenso.Add(new XElement("Antiaggreganti", tagStartUpSiciliaScompenso.Antiaggreganti));
                    elementStartUpSiciliaScompenso.Add(new XElement("Eritropoietina", tagStartUpSiciliaScompenso.Eritropoietina));
                    elementStartUpSiciliaScompenso.Add(new XElement("Statine", tagStartUpSiciliaScompenso.Statine));
                    elementStartUpSiciliaScompenso.Add(new XElement("OstacoliApprendimento1", tagStartUpSiciliaScompenso.OstacoliApprendimento1));
                    elementStartUpSiciliaScompenso.Add(new XElement("OstacoliApprendimento2", tagStartUpSiciliaScompenso.OstacoliApprendimento2));
                    elementStartUpSiciliaScompenso.Add(new XElement("CapacitaAutogestione", tagStartUpSiciliaScompenso.CapacitaAutogestione));
                    elementStartUpSiciliaScompenso.Add(new XElement("InserimentoGI", tagStartUpSiciliaScompenso.InserimentoGI));
                }
                else
                {
                    // As with the diabetes section, this null leaves the scompenso element out of
                    // the document entirely.
                    elementStartUpSiciliaScompenso = null;
                }
            }
            catch
            {
                // Any failure while reading the tag drops only this section, and the rest of the
                // card is still built.
                elementStartUpSiciliaScompenso = null;
            }
            // The root carries `salvata` set to true and `versione` set to "1.0". Children are
            // added in the order listed, and null entries (unticked blocks, absent sections,
            // anonymous-only omissions) are skipped. Values from text blocks such as `BMI`,
            // `ColesteroloLDL` and `LivelloRCV` are saved exactly as displayed, not recomputed.
            // `Fumo` appears both at the root, from the check box, and inside each StartUp
            // section. A lookup with `Elements` on the root finds only the root one, while
            // `Descendants` would match all of them. `DataVisita` is written from the nullable
            // picker value: it is empty when no date is set and otherwise uses the XML date-time
            // format.
            XDocument file = new XDocument(
                             new XDeclaration("1.0", "utf-8", "yes"),
                             new XElement("SchedaDiabete",
                                 new XAttribute("salvata", true),
                                 new XAttribute("versione", "1.0"),
                                 elementArruolatoELL,
                                 elementArruolatoSpiga,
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
                                 elementFumatore,
                                 elementNumeroSigaretteDie,
                                 elementAnni,
                                 elementPackYears,
                                 elementDannoOrgano,
                                 elementIperlipidemiaIRC,
                                 elementRicoveroOspedaliero,
                                 elementTerapiaAntipertensiva,
                                 elementFarmaci,
                                 elementStartUpSiciliaDiabete,
                                 elementStartUpSiciliaScompenso,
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
                                    new XElement("InsorgenzaDiabete", comboBoxInsorgenza.Text)
                             )
                );
            // The document is returned without being written anywhere; saving, encrypting or
            // storing it is left to the caller.
            return file;
        }
    }
}
