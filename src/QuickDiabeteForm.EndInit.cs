/*
 * Loads the diabetes card that the window edits once its initialization ends, and falls back to a
 * blank card with every field empty when the input cannot be loaded. Empty fields are then filled
 * in place from the same patient's earlier visits, matched by fiscal code, and the resulting
 * document becomes the window's DataContext. From that document the code keeps the author, name,
 * surname and fiscal code in fields, builds the window title and writes the document from
 * CreaSchedaDiabeteXMLVuota to disk. It also fills the drug list and the foot and StartUp objects.
 * Any failure in that second stage stops it there and appears in a warning box instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Xml.Linq;
using System.Windows.Threading;
using System.IO;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Collections;
using System.Data.SQLite;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm : Window
    {
        /// <summary>
        /// base.EndInit runs first, so the window finishes its own initialization, including
        /// raising Initialized, before the card is loaded and bound.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // The controls get their handlers before the card below fills them, so the checks of
            // their TextChanged handlers also run on the loaded values.
            ConnectLayoutEvents();
            CheckForConfigurationFile();
            XDocument schedaDiabeteInput;

            try
            {
                // Any exception from LoadXML, of whatever kind, sends control to the blank card
                // below, and the error itself is not reported.
                schedaDiabeteInput = LoadXML("SchedaDiabeteInput");
            }
            catch
            {
                // The blank card has salvata set to false, no Farmaci, foot or StartUp sections,
                // no User element and an empty CodiceFiscale. RecuperaValoriPrecedenti therefore
                // returns it unchanged. Its empty DataVisita cannot be converted to a date below,
                // so this path ends in the warning box with the title left as it was.
                schedaDiabeteInput = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("SchedaDiabete", new XAttribute("salvata", false), new XAttribute("versione", "1.0"),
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
                        new XElement("Fumatore", string.Empty),
                        new XElement("NumeroSigaretteDie", string.Empty),
                        new XElement("Anni", string.Empty),
                        new XElement("PackYears", string.Empty),
                        new XElement("DannoOrgano", string.Empty),
                        new XElement("IperlipidemiaIRC", string.Empty),
                        new XElement("TerapiaAntipertensiva", string.Empty),
                        new XElement("RicoveroOspedaliero", string.Empty),
                        new XElement("ArruolatoELL", string.Empty),
                        new XElement("ArruolatoSpiga", string.Empty),
                        new XElement("Cognome", string.Empty),
                        new XElement("Nome", string.Empty),
                        new XElement("Eta", string.Empty),
                        new XElement("Sesso", string.Empty),
                        new XElement("Peso", string.Empty),
                        new XElement("Altezza", string.Empty),
                        new XElement("Fumo", string.Empty),
                        new XElement("CodicePaziente", string.Empty),
                        new XElement("CodiceFiscale", string.Empty),
                        new XElement("DataVisita", string.Empty),
                        new XElement("Autore", string.Empty),
                        new XElement("Telefono", string.Empty),
                        new XElement("Report", string.Empty),
                        new XElement("ConsensoGestioneIntegrata", string.Empty),
                        new XElement("InsorgenzaDiabete", string.Empty)
                        )
                        );
            }

            // The same document object comes back, changed in place, so schedaDiabeteInput and
            // schedaDiabeteParser are one instance. The queries on schedaDiabeteInput further down
            // therefore see the recovered values.
            XDocument schedaDiabeteParser = RecuperaValoriPrecedenti(schedaDiabeteInput);
            // This is set after the fill, so bindings read the recovered values from the start.
            quickDiabeteForm.DataContext = schedaDiabeteParser;

            try
            {
                XElement scheda = schedaDiabeteParser.Root;

                // Each of these four reads falls back to an empty string when its element is
                // absent, so the fields are set even when a later step fails. The author comes
                // from User, not from Autore.
                if (scheda.Element("User") == null)
                {
                    autoreQuick = "";
                }
                else
                {
                    autoreQuick = scheda.Element("User").Value;
                }

                if (scheda.Element("Nome") == null)
                {
                    firstNome = "";
                }
                else
                {
                    firstNome = scheda.Element("Nome").Value;
                }

                if (scheda.Element("Cognome") == null)
                {
                    firstCognome = "";
                }
                else
                {
                    firstCognome = scheda.Element("Cognome").Value;
                }

                if (scheda.Element("CodiceFiscale") == null)
                {
                    firstCodiceFiscale = "";
                }
                else
                {
                    firstCodiceFiscale = scheda.Element("CodiceFiscale").Value;
                }

                // These reads are not guarded like the ones above. A missing Nome or Cognome
                // throws here and lands in the catch at the end. That skips the title, the
                // output file, the drug list and the foot and StartUp sections together.
                string nome = scheda.Element("Nome").Value;
                string cognome = scheda.Element("Cognome").Value;
                string dataVisita;
                // Convert.ToDateTime parses with the current culture, and an empty or unparseable
                // DataVisita throws, skipping everything below. The title then shows only the
                // short date form, without the time.
                DateTime data = Convert.ToDateTime(scheda.Element("DataVisita").Value);
                dataVisita = data.ToShortDateString();
                quickDiabeteForm.Title = "Quick Diabete 2 - " + nome + " " + cognome + " " + dataVisita;

                XDocument schedaDiabeteOutput = CreaSchedaDiabeteXMLVuota();

                // The file is always SchedaDiabeteOutput.xml in a fixed subfolder of the user's
                // Personal folder, and Save overwrites any earlier copy. XDocument.Save does not
                // create missing folders, so an absent folder throws into the catch below.
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    "belraRio",
                    "QuickDiabete 2",
                    "SchedaDiabeteOutput.xml");

                // QUI SALVA IL DOCUMENTO
                schedaDiabeteOutput.Save(path);

                // Each Farmaco element under Farmaci becomes one Farmaco object. Nothing is built
                // until ToList runs below.
                var tuttiFarmaci =
                    from farmaco in schedaDiabeteInput.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
                    select new Farmaco(farmaco);

                // The newest prescription comes first. LINQ ordering is stable, so drugs with
                // equal DataPrescrizioneDateTime keep their document order.
                var tuttiFarmaciFiltrati = from farmaco in tuttiFarmaci orderby farmaco.DataPrescrizioneDateTime descending select farmaco;

                // ToList fixes the list, so the ListView does not rerun the query or rebuild
                // Farmaco objects each time it enumerates.
                listFarmaci.ItemsSource = tuttiFarmaciFiltrati.ToList();

                IEnumerable<PiedeDiabetico> eoPie =
                    from piede in schedaDiabeteInput.Elements("SchedaDiabete").Elements("EsameObiettivoPiede")
                    select new PiedeDiabetico(piede);
                // The query is lazy: Count() builds a PiedeDiabetico for every
                // EsameObiettivoPiede, and First() builds the first one again. Only the first
                // section is kept, and with no section eoPiede keeps the value it had.
                if (eoPie.Count() > 0)
                {
                    eoPiede = new PiedeDiabetico();
                    eoPiede = eoPie.First();
                }

                IEnumerable<StartUpSiciliaDiabete> startUpDiab =
                    from startUpDiabete in schedaDiabeteInput.Elements("SchedaDiabete").Elements("StartUpSiciliaDiabete")
                    select new StartUpSiciliaDiabete(startUpDiabete);
                // As with the foot, only the first section counts, and a missing one leaves the
                // field unchanged.
                if (startUpDiab.Count() > 0)
                {
                    tagStartUpSiciliaDiabete = startUpDiab.First();
                }

                IEnumerable<StartUpSiciliaScompenso> startUpScomp =
                    from startUpScompenso in schedaDiabeteInput.Elements("SchedaDiabete").Elements("StartUpSiciliaScompenso")
                    select new StartUpSiciliaScompenso(startUpScompenso);
                // Like the Sicilia Diabete section, only the first StartUpSiciliaScompenso is
                // used.
                if (startUpScomp.Count() > 0)
                {
                    tagStartUpSiciliaScompenso = startUpScomp.First();
                }

            }
            catch (Exception ex)
            {
                // Only the message is shown. The document stays as DataContext, and fields set
                // before the failure keep their values.
                MessageBox.Show(ex.Message, "Quick Diabete 2", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Fills the card's empty fields with the values of the patient's earlier visits in
        /// ListaSchedeDiabete.xml (same CodiceFiscale), taking each from the newest visit that has
        /// it. The visit date is never taken. A card without a root or a fiscal code is returned
        /// as it is.
        /// </summary>
        private XDocument RecuperaValoriPrecedenti(XDocument schedaDiabete)
        {
            // Any exception, such as an unreadable ListaSchedeDiabete, is swallowed, and the card
            // comes back with whatever fields were already filled.
            try
            {
                XElement scheda = schedaDiabete.Root;
                string cf = scheda.Element("CodiceFiscale") != null ? scheda.Element("CodiceFiscale").Value : string.Empty;
                // Fiscal codes are later compared by exact, case-sensitive string equality, so a
                // code written in another case or with spaces matches no earlier visit.
                if (cf == string.Empty)
                {
                    return schedaDiabete;
                }

                // Assistito supplies each visit's DataVisita for the order, newest first. ToList
                // does the filtering and sorting once instead of once for each field in the loop
                // below.
                var schedePrecedenti = (from profilo in LoadXML("ListaSchedeDiabete").Elements("SchedeDiabete").Elements("SchedaDiabete")
                                        where profilo.Element("CodiceFiscale") != null && profilo.Element("CodiceFiscale").Value == cf
                                        orderby new Assistito(profilo).DataVisita descending
                                        select profilo).ToList();

                // Only leaf elements with empty text are candidates. Elements with children, such
                // as a Farmaci list, are left alone, and DataVisita is skipped so the new visit
                // keeps its own date.
                foreach (XElement campo in scheda.Elements().Where(campo => !campo.HasElements && campo.Value == string.Empty && campo.Name != "DataVisita"))
                {
                    // The visits are walked newest first, and the first one whose same-named field
                    // exists, has no children and is not empty supplies the value. Example: if the
                    // newest visit has an empty Peso and the one before it has 80, the card's
                    // empty Peso becomes 80.
                    XElement precedente = schedePrecedenti.Select(profilo => profilo.Element(campo.Name)).FirstOrDefault(valore => valore != null && !valore.HasElements && valore.Value != string.Empty);
                    if (precedente != null)
                    {
                        campo.Value = precedente.Value;
                    }
                }
            }
            catch
            {
            }
            return schedaDiabete;
        }

        /// <summary>
        /// Selecting all the text on focus lets typing replace a field's whole value instead of
        /// inserting into it. The cast requires the sender to be a TextBox, and any other sender
        /// throws InvalidCastException.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }
    }
}
