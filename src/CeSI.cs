/*
 * Shows and edits one diabetes patient record held as an XDocument, then hands a rebuilt record
 * back when the window closes. The constructor keeps the incoming document, makes it the window's
 * data context and presets two check boxes from its DiagnosiStadiazione and Winsor elements. While
 * the user types, text-change handlers turn dots into commas, recompute BMI and LDL cholesterol,
 * and color fields by fixed thresholds; opening the third-drug list sets bold on options from the
 * required LDL reduction. On closing, CreaSchedaXML merges the current control values with
 * elements copied from the stored document, and the result goes to App.MainWindow.UpdateFromCeSI
 * unless the user cancels at the enrollment warning.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public partial class CeSI : Window

    {
        // Schema della Scheda Diabete
        private XDocument schedaDiabete;

        /// <summary>
        /// Takes the patient record to show; the same document is read again by CreaSchedaXML when
        /// the window closes, so its Root must exist for the whole life of the window.
        /// </summary>
        public CeSI(XDocument schedaInput)
        {
            // Starts at 1, which is above the 0.9 threshold, but Double.TryParse below overwrites
            // it (with 0 on failure) before it is compared.
            double Winsor = 1;
            // Controls must be created before Attach and before the check boxes below are touched,
            // otherwise those field references would still be null.
            InitializeComponent();
            // Hooks the Closing event, which is where the edited record is built and sent back.
            Attach();

            // The field ends up referring to the caller's document itself, so later reads of
            // schedaDiabete.Root see whatever the caller's object holds.
            schedaDiabete = new XDocument();
            schedaDiabete = schedaInput;

            // Bindings declared on the controls without a source of their own resolve against this
            // document.
            this.DataContext = schedaDiabete;

            // The comparison is case-insensitive through ToLower, so the upper-case "DIABETE
            // MELLITO" that CreaSchedaXML writes is recognised when the record is reopened.
            if (schedaInput.Root.Element("DiagnosiStadiazione") != null && schedaInput.Root.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito")
            {
                checkBoxDiabeteMellito.IsChecked = true;
            }
            // Same rule as textBoxWinsor_TextChanged: a parsable value below 0.9, for example
            // 0.85, checks DannoOrgano; a missing, unparsable or higher value leaves the box at
            // its initial state instead of clearing it.
            if (schedaInput.Root.Element("Winsor") != null && Double.TryParse(schedaInput.Root.Element("Winsor").Value, out Winsor) && Winsor < 0.9)
            {
                checkBoxDannoOrgano.IsChecked = true;
            }
            // Forces a layout pass so the controls reflect the check states set above before the
            // window is shown.
            this.UpdateLayout();
        }

        /// <summary>
        /// Associa i gestori di eventi
        /// </summary>
        private void Attach()
        {
            this.Closing += new System.ComponentModel.CancelEventHandler(CeSI_Closing);
        }

        /// <summary>
        /// Runs when the window is about to close; either passes the rebuilt record to the main
        /// window or cancels the close, never both.
        /// </summary>
        private void CeSI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Defaults to Yes so that, when the enrollment box is checked, the record is sent
            // without prompting.
            MessageBoxResult result = MessageBoxResult.Yes;
            // The negation applies to the nullable value first, so an unchecked box gives true and
            // prompts, while an indeterminate (null) box gives null, falls back to false and is
            // treated like a checked one with no prompt.
            if (!checkBoxArruolatoELL.IsChecked ?? false)
            {
                result = MessageBox.Show("Il paziente deve essere arruolato per partecipare allo studio E.L.L. Si prega di spuntare la voce 'Arruolato E.L.L.'.\nUscire comunque?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            }
            // Yes here means either no prompt was needed or the user chose to close anyway.
            if (result == MessageBoxResult.Yes)
            {
                // The record is rebuilt from the controls at this moment, so any edit made before
                // closing is included.
                App.MainWindow.UpdateFromCeSI(CreaSchedaXML());
            }
            else
            {
                // Answering No keeps the window open, so the user can tick the enrollment box and
                // close again.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds a brand-new document rather than editing schedaDiabete: values shown in controls
        /// come from those controls, and every other element is copied from the stored record as
        /// text, becoming empty when the stored record lacks it. Nullable check box states become
        /// "true", "false" or empty content. DiagnosiStadiazione is written as the upper-case label
        /// when checked and as an empty string otherwise, and DataVisita falls back to the current
        /// time when the date control has no value; a DateTime content is written in the XML
        /// date-time format. The fixed salvata and versione attributes mark the root.
        /// </summary>
        private XDocument CreaSchedaXML()
        {
            // Schema della Scheda Diabete

            XDocument schedaPaziente = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XElement("SchedaDiabete",
                                                                              new XAttribute("salvata", true),
                                                                              new XAttribute("versione", "1.0"),
                                                                              new XElement("ArruolatoELL", checkBoxArruolatoELL.IsChecked),
                                                                              new XElement("DiagnosiStadiazione", checkBoxDiabeteMellito.IsChecked.Value ? "DIABETE MELLITO" : string.Empty),
                                                                              new XElement("GlicemiaFPG", schedaDiabete.Root.Element("GlicemiaFPG") != null ? schedaDiabete.Root.Element("GlicemiaFPG").Value : string.Empty),
                                                                              new XElement("Glicemiapstcarico", schedaDiabete.Root.Element("Glicemiapstcarico") != null ? schedaDiabete.Root.Element("Glicemiapstcarico").Value : string.Empty),
                                                                              new XElement("Sintomi", schedaDiabete.Root.Element("Sintomi") != null ? schedaDiabete.Root.Element("Sintomi").Value : string.Empty),
                                                                              new XElement("Glicosuria", schedaDiabete.Root.Element("Glicosuria") != null ? schedaDiabete.Root.Element("Glicosuria").Value : string.Empty),
                                                                              new XElement("GlicemiaRandom", schedaDiabete.Root.Element("GlicemiaRandom") != null ? schedaDiabete.Root.Element("GlicemiaRandom").Value : string.Empty),
                                                                              new XElement("Diabete1aDiagnosi", schedaDiabete.Root.Element("Diabete1aDiagnosi") != null ? schedaDiabete.Root.Element("Diabete1aDiagnosi").Value : string.Empty),
                                                                              new XElement("TerapiaInCorso", schedaDiabete.Root.Element("TerapiaInCorso") != null ? schedaDiabete.Root.Element("TerapiaInCorso").Value : string.Empty),
                                                                              new XElement("TerapiaAntipertensiva", checkBoxTerapiaAntipertensiva.IsChecked),
                                                                              new XElement("CirconferenzaAddome", textBoxCirconferenzaAddome.Text),
                                                                              new XElement("BMI", labelBMI.Content != null ? labelBMI.Content.ToString() : ""),
                                                                              new XElement("EmoglobinaGlicataHbA1c", schedaDiabete.Root.Element("EmoglobinaGlicataHbA1c") != null ? schedaDiabete.Root.Element("EmoglobinaGlicataHbA1c").Value : string.Empty),

                                                                              new XElement("MCVIschemia", checkBoxMCVIschemia.IsChecked),
                                                                              new XElement("DannoOrgano", checkBoxDannoOrgano.IsChecked),
                                                                              new XElement("IperlipidemiaIRC", checkBoxIperlipidemiaIRC.IsChecked),
                                                                              new XElement("RicoveroOspedaliero", checkBoxRicoveroOspedaliero.IsChecked),

                                                                              new XElement("AutomonitoraggioDiabete", schedaDiabete.Root.Element("AutomonitoraggioDiabete") != null ? schedaDiabete.Root.Element("AutomonitoraggioDiabete").Value : string.Empty),
                                                                              new XElement("DisassuefazioneFumo", schedaDiabete.Root.Element("DisassuefazioneFumo") != null ? schedaDiabete.Root.Element("DisassuefazioneFumo").Value : string.Empty),
                                                                              new XElement("PromozioneAttivitaFisica", schedaDiabete.Root.Element("PromozioneAttivitaFisica") != null ? schedaDiabete.Root.Element("PromozioneAttivitaFisica").Value : string.Empty),
                                                                              new XElement("CorrettaAssunzioneAlcool", schedaDiabete.Root.Element("CorrettaAssunzioneAlcool") != null ? schedaDiabete.Root.Element("CorrettaAssunzioneAlcool").Value : string.Empty),

                                                                              new XElement("PAS", textBoxPASistolica.Text),
                                                                              new XElement("PAD", textBoxPADiastolica.Text),
                                                                              new XElement("ColesteroloHDL", textBoxColesteroloHDL.Text),
                                                                              new XElement("ColesteroloTotale", textBoxColesteroloTotale.Text),
                                                                              new XElement("Trigliceridemia", textBoxTrigliceridemia.Text),
                                                                              new XElement("ColesteroloLDL", labelColesteroloLDL.Content != null ? labelColesteroloLDL.Content.ToString() : ""),
                                                                              new XElement("Uricemia", schedaDiabete.Root.Element("Uricemia") != null ? schedaDiabete.Root.Element("Uricemia").Value : string.Empty),
                                                                              new XElement("TerapiaIpocolesterolemizzante", checkBoxTerapiaIpocolesterolemizzante.IsChecked),
                                                                              new XElement("LivelloRCV", textBlockLivelloRCV.Text),
                                                                              new XElement("LivelloCLDLpre", textBoxLivelloCLDLpre.Text),
                                                                              new XElement("TargetCLDL", textBlockTargetCLDL.Text),
                                                                              new XElement("RidCLDLRaggTarget", textBlockRidCLDLRaggTarget.Text),

                                                                              new XElement("Creatininemia", schedaDiabete.Root.Element("Creatininemia") != null ? schedaDiabete.Root.Element("Creatininemia").Value : string.Empty),
                                                                              new XElement("CreatininaClearanceCockroft", schedaDiabete.Root.Element("CreatininaClearanceCockroft") != null ? schedaDiabete.Root.Element("CreatininaClearanceCockroft").Value : string.Empty),
                                                                              new XElement("Microalbuminuria", schedaDiabete.Root.Element("Microalbuminuria") != null ? schedaDiabete.Root.Element("Microalbuminuria").Value : string.Empty),
                                                                              new XElement("RetinopatiaDiabetica", schedaDiabete.Root.Element("RetinopatiaDiabetica") != null ? schedaDiabete.Root.Element("RetinopatiaDiabetica").Value : string.Empty),
                                                                              new XElement("PlaccheEcodoppler", schedaDiabete.Root.Element("PlaccheEcodoppler") != null ? schedaDiabete.Root.Element("PlaccheEcodoppler").Value : string.Empty),
                                                                              new XElement("Winsor", textBoxWinsor.Text),
                                                                              new XElement("NeuropatiaDiabetica", schedaDiabete.Root.Element("NeuropatiaDiabetica") != null ? schedaDiabete.Root.Element("NeuropatiaDiabetica").Value : string.Empty),
                                                                              new XElement("Ecocardiografia", schedaDiabete.Root.Element("Ecocardiografia") != null ? schedaDiabete.Root.Element("Ecocardiografia").Value : string.Empty),
                                                                              new XElement("ECG", schedaDiabete.Root.Element("ECG") != null ? schedaDiabete.Root.Element("ECG").Value : string.Empty),
                                                                              new XElement("PiedeDiabetico", schedaDiabete.Root.Element("PiedeDiabetico") != null ? schedaDiabete.Root.Element("PiedeDiabetico").Value : string.Empty),
                                                                              new XElement("FarmacoConsigliato1", schedaDiabete.Root.Element("FarmacoConsigliato1") != null ? schedaDiabete.Root.Element("FarmacoConsigliato1").Value : string.Empty),
                                                                              new XElement("FarmacoConsigliato2", schedaDiabete.Root.Element("FarmacoConsigliato2") != null ? schedaDiabete.Root.Element("FarmacoConsigliato2").Value : string.Empty),
                                                                              new XElement("FarmacoConsigliato3", comboBoxTerzoFarmacoConsigliato.Text),
                                                                              new XElement("TipoPrescrizione", schedaDiabete.Root.Element("TipoPrescrizione") != null ? schedaDiabete.Root.Element("TipoPrescrizione").Value : string.Empty),
                                                                              new XElement("MotivazionePrescrittiva", schedaDiabete.Root.Element("MotivazionePrescrittiva") != null ? schedaDiabete.Root.Element("MotivazionePrescrittiva").Value : string.Empty),
                                                                              new XElement("Note", schedaDiabete.Root.Element("Note") != null ? schedaDiabete.Root.Element("Note").Value : string.Empty),
                                                                              new XElement("DataArruolamento", schedaDiabete.Root.Element("DataArruolamento") != null ? schedaDiabete.Root.Element("DataArruolamento").Value : string.Empty),
                                                                              new XElement("EsameUrine", schedaDiabete.Root.Element("EsameUrine") != null ? schedaDiabete.Root.Element("EsameUrine").Value : string.Empty),
                                                                              new XElement("EOCardiovascolare", schedaDiabete.Root.Element("EOCardiovascolare") != null ? schedaDiabete.Root.Element("EOCardiovascolare").Value : string.Empty),
                                                                              new XElement("EONeurologico", schedaDiabete.Root.Element("EONeurologico") != null ? schedaDiabete.Root.Element("EONeurologico").Value : string.Empty),
                                                                              new XElement("AST", schedaDiabete.Root.Element("AST") != null ? schedaDiabete.Root.Element("AST").Value : string.Empty),
                                                                              new XElement("ALT", schedaDiabete.Root.Element("ALT") != null ? schedaDiabete.Root.Element("ALT").Value : string.Empty),
                                                                              new XElement("GGT", schedaDiabete.Root.Element("GGT") != null ? schedaDiabete.Root.Element("GGT").Value : string.Empty),
                                                                              new XElement("Emocromo", schedaDiabete.Root.Element("Emocromo") != null ? schedaDiabete.Root.Element("Emocromo").Value : string.Empty),
                                                                              new XElement("ConsigliAlimentari", schedaDiabete.Root.Element("ConsigliAlimentari") != null ? schedaDiabete.Root.Element("ConsigliAlimentari").Value : string.Empty),
                                                                              new XElement("ComplianceTerapia", schedaDiabete.Root.Element("ComplianceTerapia") != null ? schedaDiabete.Root.Element("ComplianceTerapia").Value : string.Empty),
                                                                              new XElement("Farmaci", schedaDiabete.Root.Element("Farmaci") != null ? schedaDiabete.Root.Element("Farmaci").Value : string.Empty),
                                                                              new XElement("Cognome", textBoxCognome.Text), // Scheda basic
                                                                              new XElement("Nome", textBoxNome.Text),
                                                                              new XElement("Eta", textBoxEta.Text),

                                                                              new XElement("Sesso", comboBoxSesso.Text),
                                                                              new XElement("Peso", textBoxPeso.Text),
                                                                              new XElement("Altezza", textBoxAltezza.Text),
                                                                              new XElement("Fumo", checkBoxFumo.IsChecked),
                                                                              new XElement("CodicePaziente", schedaDiabete.Root.Element("CodicePaziente") != null ? schedaDiabete.Root.Element("CodicePaziente").Value : string.Empty),
                                                                              new XElement("CodiceFiscale", textBoxCodiceFiscale.Text), // fine Scheda base
                                                                              new XElement("DataVisita", datePickerDataVisita.Value.HasValue ? datePickerDataVisita.Value : DateTime.Now),
                                                                              new XElement("Autore", textBoxAutore.Text),
                                                                              new XElement("Telefono", schedaDiabete.Root.Element("Telefono") != null ? schedaDiabete.Root.Element("Telefono").Value : string.Empty),
                                                                              new XElement("Report", schedaDiabete.Root.Element("Report") != null ? schedaDiabete.Root.Element("Report").Value : string.Empty),

                                                                              new XElement("ConsensoGestioneIntegrata", comboBoxGestioneIntegrata.Text),
                                                                              new XElement("InsorgenzaDiabete", schedaDiabete.Root.Element("InsorgenzaDiabete") != null ? schedaDiabete.Root.Element("InsorgenzaDiabete").Value : string.Empty))); // Scheda CeSI
            // The caller receives this new document; the one passed to the constructor is not
            // modified here.
            return schedaPaziente;
        }

        /// <summary>
        /// Runs each time the third-drug list opens, so the bold and italic marks always follow the
        /// current ischemia box and target reduction text rather than the values at load time.
        /// </summary>
        private void comboBoxTerzoFarmacoConsigliato_DropDownOpened(object sender, EventArgs e)
        {
            // Required LDL reduction in percent, read from the text block that shows it with a
            // percent sign.
            double RidCLDLRAggTarget = 0;
            // An empty text block means no target is known yet.
            if (textBlockRidCLDLRaggTarget.Text != "")
            {
                // Only the percent sign is stripped, so "45%" becomes 45; parsing follows the
                // current culture.
                RidCLDLRAggTarget = Convert.ToDouble(textBlockRidCLDLRaggTarget.Text.Replace("%", ""));
            }
            else
            {
                // NaN makes every later comparison with the target false, so in the non-ischemia
                // branch no statin passes the efficacy test and matching items are set to normal
                // weight.
                RidCLDLRAggTarget = Double.NaN;
            }
            // A fresh Statins instance supplies the list of Statin entries whose Name and Efficacy
            // are compared with the list items.
            Statins Statine = new Statins();
            // Each list item is checked against every statin; when Elenco is empty the inner loop
            // body never runs, so no item is restyled at all, not even the italic mark.
            for (int i = 0; i < comboBoxTerzoFarmacoConsigliato.Items.Count; i++)
            {
                ComboBoxItem cbItem = comboBoxTerzoFarmacoConsigliato.Items[i] as ComboBoxItem;
                foreach (Statin statin in Statine.Elenco)
                {
                    // With the ischemia box checked, the target is ignored and exactly four named
                    // options are bolded while every other item is set to normal; the result is
                    // the same for each statin of the inner loop.
                    if (checkBoxMCVIschemia.IsChecked.Value)
                    {
                        // Item text must match these labels exactly, including spacing and case,
                        // to be bolded.
                        if (cbItem.Content.ToString() == "Atorvastatina 40mg")
                        {
                            cbItem.FontWeight = FontWeights.Bold;
                        }
                        else if (cbItem.Content.ToString() == "Atorvastatina 80mg")
                        { cbItem.FontWeight = FontWeights.Bold; }
                        else if (cbItem.Content.ToString() == "Rosuvastatina 20mg")
                        {
                            cbItem.FontWeight = FontWeights.Bold;
                        }
                        else if (cbItem.Content.ToString() == "Rosuvastatina 40mg")
                        {
                            cbItem.FontWeight = FontWeights.Bold;
                        }
                        else
                        {
                            // Any item that is not one of the four labels loses a bold set by an
                            // earlier opening of the list.
                            cbItem.FontWeight = FontWeights.Normal;
                        }
                    }
                    else
                    {
                        // Only the statin whose Name equals the item text restyles that item;
                        // items matching no statin keep the weight they had before.
                        if ((statin.Name == cbItem.Content.ToString()) && (RidCLDLRAggTarget != Double.NaN))
                        {
                            // Bold when the statin reaches the target, or when both the target and
                            // the efficacy are at least 55. Example: target 40 and efficacy 45
                            // gives bold; target 60 and efficacy 55 gives bold through the second
                            // clause; target 60 and efficacy 50 gives normal.
                            if (statin.Efficacy >= RidCLDLRAggTarget || ((RidCLDLRAggTarget >= 55) && (statin.Efficacy >= 55)))
                            {
                                cbItem.FontWeight = FontWeights.Bold;
                            }
                            else
                            {
                                cbItem.FontWeight = FontWeights.Normal;
                            }
                        }
                    }
                    // Items containing Ezetimibe get italic in both branches; nothing here resets
                    // the style to normal once set.
                    if (cbItem.Content.ToString().Contains("Ezetimibe"))
                    {
                        cbItem.FontStyle = FontStyles.Italic;
                    }
                }
            }
        }

        #region Eventi controlli

        /// <summary>
        /// Keeps DannoOrgano in step with the typed value: checked for a parsable value below 0.9,
        /// unchecked for 0.9 or more, for empty text or for anything that does not parse.
        /// </summary>
        private void textBoxWinsor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Turns every dot into a comma and moves the caret to the end, because replacing Text
            // moves the caret back to the start. Assigning a changed Text raises this text-change
            // handler again; the nested call finds no dot, so the text stays the same and the
            // nesting stops there. Numbers are then parsed with the current culture, so the comma
            // acts as the decimal separator only where the culture uses it.
            ReplacePuntoVirgola(sender);
            double Winsor = 1;
            // Example: "0.85" has become "0,85", which parses as 0.85 where comma is the decimal
            // separator and checks the box.
            if (Double.TryParse(textBoxWinsor.Text, out Winsor))
            {
                if (Winsor < 0.9)
                {
                    checkBoxDannoOrgano.IsChecked = true;
                    return;
                }
                else
                {
                    checkBoxDannoOrgano.IsChecked = false;
                    return;
                }
            }
            // Reached only when the text does not parse, for example when it is empty.
            checkBoxDannoOrgano.IsChecked = false;
        }

        /// <summary>
        /// Selecting all the text on focus lets a new value replace the old one in a single typing
        /// pass.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Seleziona tutto il testo nella TextBox del Focus
            TextBox tb = sender as TextBox;
            tb.SelectAll();
        }

        /// <summary>
        /// Converte i caratteri '.' in ','
        /// </summary>
        private void ReplacePuntoVirgola(object sender)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Replace('.', ',');
            (sender as TextBox).SelectionStart = (sender as TextBox).Text.Length;
        }

        /// <summary>
        /// Colors systolic pressure by bands tested from the top: 180 and above purple, 140 to 179
        /// red, 130 to 139 dark orange, 120 to 129 dark cyan, 1 to 119 default text with a green
        /// border.
        /// </summary>
        private void textBoxPASistolica_TextChanged(object sender, TextChangedEventArgs e)
        {
            // After the dot becomes a comma, an entry like "120.5" reads "120,5", which
            // Int32.TryParse rejects, so the box gets the default look.
            ReplacePuntoVirgola(sender);
            int PASistolica;
            if (Int32.TryParse(textBoxPASistolica.Text, out PASistolica))
            {
                if (PASistolica >= 180)
                {
                    textBoxPASistolica.Foreground = Brushes.Purple;
                    textBoxPASistolica.BorderBrush = Brushes.Purple;
                    return;
                }

                // The upper bound repeats what the earlier return already guarantees; each band
                // returns, so only one color is applied.
                if ((PASistolica < 180) && (PASistolica >= 140))
                {
                    textBoxPASistolica.Foreground = Brushes.Red;
                    textBoxPASistolica.BorderBrush = Brushes.Red;
                    return;
                }
                if ((PASistolica < 140) && (PASistolica >= 130))
                {
                    textBoxPASistolica.Foreground = Brushes.DarkOrange;
                    textBoxPASistolica.BorderBrush = Brushes.DarkOrange;
                    return;
                }
                if ((PASistolica < 130) && (PASistolica >= 120))
                {
                    textBoxPASistolica.Foreground = Brushes.DarkCyan;
                    textBoxPASistolica.BorderBrush = Brushes.DarkCyan;
                    return;
                }
                if ((PASistolica < 120) && (PASistolica > 0))
                {
                    textBoxPASistolica.Foreground = SystemColors.ControlTextBrush;
                    textBoxPASistolica.BorderBrush = Brushes.Green;
                    return;
                }
                // Reached for zero or negative values, which get the default text and border
                // brushes like unparsable input.
                textBoxPASistolica.Foreground = SystemColors.ControlTextBrush;
                textBoxPASistolica.BorderBrush = SystemColors.ControlDarkDarkBrush; return;
            }
            else
            {
                textBoxPASistolica.Foreground = SystemColors.ControlTextBrush;
                textBoxPASistolica.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
        }

        /// <summary>
        /// Same scheme as systolic pressure with diastolic bands: 110 and above purple, 90 to 109
        /// red, 85 to 89 dark orange, 80 to 84 dark cyan, 1 to 79 default text with a green border.
        /// </summary>
        private void textBoxPADiastolica_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            int PADiastolica;
            // Only whole numbers pass Int32.TryParse; decimal or empty input falls to the default
            // look in the else branch.
            if (Int32.TryParse(textBoxPADiastolica.Text, out PADiastolica))
            {
                if (PADiastolica >= 110)
                {
                    textBoxPADiastolica.Foreground = Brushes.Purple;
                    textBoxPADiastolica.BorderBrush = Brushes.Purple;
                    return;
                }

                if ((PADiastolica < 110) && (PADiastolica >= 90))
                {
                    textBoxPADiastolica.Foreground = Brushes.Red;
                    textBoxPADiastolica.BorderBrush = Brushes.Red;
                    return;
                }
                if ((PADiastolica < 90) && (PADiastolica >= 85))
                {
                    textBoxPADiastolica.Foreground = Brushes.DarkOrange;
                    textBoxPADiastolica.BorderBrush = Brushes.DarkOrange;
                    return;
                }
                if ((PADiastolica < 85) && (PADiastolica >= 80))
                {
                    textBoxPADiastolica.Foreground = Brushes.DarkCyan;
                    textBoxPADiastolica.BorderBrush = Brushes.DarkCyan;
                    return;
                }
                if ((PADiastolica < 80) && (PADiastolica > 0))
                {
                    textBoxPADiastolica.Foreground = SystemColors.ControlTextBrush;
                    textBoxPADiastolica.BorderBrush = Brushes.Green;
                    return;
                }
                // Zero or negative values end here with the default brushes.
                textBoxPADiastolica.Foreground = SystemColors.ControlTextBrush;
                textBoxPADiastolica.BorderBrush = SystemColors.ControlDarkDarkBrush; return;
            }
            else
            {
                textBoxPADiastolica.Foreground = SystemColors.ControlTextBrush;
                textBoxPADiastolica.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
        }

        /// <summary>
        /// Computes BMI from weight and height, dividing height by 100 before squaring it, and
        /// writes it to labelBMI rounded to two decimals. Example: 70 and 175 give 70 / (1.75 ×
        /// 1.75) = 22.857..., shown as 22.86.
        /// </summary>
        private void calcolaBMI()
        {
            double Peso, Altezza;
            // Both fields must parse; otherwise the label is cleared so no stale BMI stays
            // visible.
            if (Double.TryParse(textBoxAltezza.Text, out Altezza) && Double.TryParse(textBoxPeso.Text, out Peso))
            {
                // A zero height would divide by zero and yield Infinity, so the label is cleared
                // instead.
                if (Altezza != 0)
                {
                    double BMI = Math.Round(Peso / ((Altezza / 100) * (Altezza / 100)), 2);
                    // ToString uses the current culture, so the decimal separator may be a dot;
                    // coloraBMI converts it to a comma before parsing it back.
                    labelBMI.Content = BMI.ToString();
                }
                else
                {
                    labelBMI.Content = "";
                }
            }
            else
            {
                labelBMI.Content = "";
            }
        }

        /// <summary>
        /// Must run after calcolaBMI, since it reads the number back from the label's content; both
        /// text-change handlers for weight and height call them in that order.
        /// </summary>
        private void coloraBMI()
        {
            // Content is always set by calcolaBMI before this call, so ToString does not meet a
            // null content on those paths.
            labelBMI.Content = labelBMI.Content.ToString().Replace('.', ',');
            double BMI;
            if (Double.TryParse(labelBMI.Content.ToString(), out BMI))
            {
                // 30 and above is red; above 25 and below 30 is dark orange; exactly 25 or less
                // gets the default color.
                if (BMI >= 30)
                {
                    labelBMI.Foreground = Brushes.Red;
                    return;
                }
                if ((BMI > 25) && (BMI < 30))
                {
                    labelBMI.Foreground = Brushes.DarkOrange;
                    return;
                }
                // Covers parsable values of 25 or less, including zero.
                labelBMI.Foreground = SystemColors.ControlTextBrush;
                return;
            }
            // An empty or unparsable label gets the default color.
            labelBMI.Foreground = SystemColors.ControlTextBrush;
        }

        /// <summary>
        /// Estimates LDL as total cholesterol minus HDL minus one fifth of the triglycerides (the
        /// Friedewald formula), rounded to two decimals. Example: total 200, HDL 50 and
        /// triglycerides 150 give 200 − 50 − 30 = 120.
        /// </summary>
        private void calcolaColesteroloLDL()
        {
            double HDL, Totale, Trigliceridi;
            // All three fields must parse; if any is empty or not a number the label is cleared.
            if (Double.TryParse(textBoxColesteroloHDL.Text, out HDL) && Double.TryParse(textBoxColesteroloTotale.Text, out Totale) && Double.TryParse(textBoxTrigliceridemia.Text, out Trigliceridi))
            {
                double CoLDL = Math.Round(Totale - HDL - (Trigliceridi / 5), 2);
                // Triglycerides above 400 or a result of zero or less show "0" instead of the
                // computed value; for example total 150, HDL 60 and triglycerides 500 show "0".
                if (CoLDL > 0 && Trigliceridi <= 400)
                {
                    // The rounded double is stored as the content itself, not as text;
                    // coloraLabelColesteroloLDL turns it into a string before testing it.
                    labelColesteroloLDL.Content = CoLDL;
                }
                else
                {
                    labelColesteroloLDL.Content = "0";
                }
            }
            else
            {
                labelColesteroloLDL.Content = "";
            }
        }

        /// <summary>
        /// HDL feeds the LDL estimate, so the LDL label is recomputed and recolored before the HDL
        /// box itself is colored by sex-specific limits.
        /// </summary>
        private void textBoxColesteroloHDL_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            // Calculation must come before coloring, because the coloring reads the label content
            // this call writes.
            calcolaColesteroloLDL();
            coloraLabelColesteroloLDL();
            coloraTextBoxHDL();
        }

        /// <summary>
        /// Recomputes and recolors LDL, then colors the total cholesterol box: 240 and above red,
        /// 200 to 239 dark orange, anything else default.
        /// </summary>
        private void textBoxColesteroloTotale_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            calcolaColesteroloLDL();
            coloraLabelColesteroloLDL();
            double Totale;
            // Unparsable or empty input ends in the else branch with the default brushes.
            if (Double.TryParse(textBoxColesteroloTotale.Text, out Totale))
            {
                if (Totale >= 240)
                {
                    textBoxColesteroloTotale.Foreground = Brushes.Red;
                    textBoxColesteroloTotale.BorderBrush = Brushes.Red;
                    return;
                }

                if ((Totale >= 200) && (Totale <= 239))
                {
                    textBoxColesteroloTotale.Foreground = Brushes.DarkOrange;
                    textBoxColesteroloTotale.BorderBrush = Brushes.DarkOrange;
                    return;
                }
                // Values below 200 fall through to the default look.
                textBoxColesteroloTotale.Foreground = SystemColors.ControlTextBrush;
                textBoxColesteroloTotale.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
            else
            {
                textBoxColesteroloTotale.Foreground = SystemColors.ControlTextBrush;
                textBoxColesteroloTotale.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
        }

        /// <summary>
        /// Recomputes and recolors LDL, then colors the triglyceride box: 200 and above red, 150 to
        /// 199 dark orange, anything else default.
        /// </summary>
        private void textBoxTrigliceridemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            calcolaColesteroloLDL();
            coloraLabelColesteroloLDL();
            double Trigliceridi;
            // Unparsable or empty input ends in the else branch with the default brushes.
            if (Double.TryParse(textBoxTrigliceridemia.Text, out Trigliceridi))
            {
                if (Trigliceridi >= 200)
                {
                    textBoxTrigliceridemia.Foreground = Brushes.Red;
                    textBoxTrigliceridemia.BorderBrush = Brushes.Red;
                    return;
                }

                if ((Trigliceridi >= 150) && (Trigliceridi <= 199))
                {
                    textBoxTrigliceridemia.Foreground = Brushes.DarkOrange;
                    textBoxTrigliceridemia.BorderBrush = Brushes.DarkOrange;
                    return;
                }
                // Values below 150 fall through to the default look.
                textBoxTrigliceridemia.Foreground = SystemColors.ControlTextBrush;
                textBoxTrigliceridemia.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
            else
            {
                textBoxTrigliceridemia.Foreground = SystemColors.ControlTextBrush;
                textBoxTrigliceridemia.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
        }

        /// <summary>
        /// Age has no derived value here; only the dot-to-comma conversion is applied.
        /// </summary>
        private void textBoxEta_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
        }

        /// <summary>
        /// Weight feeds the BMI, so it is recomputed and recolored on every change.
        /// </summary>
        private void textBoxPeso_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            calcolaBMI();
            coloraBMI();
        }

        /// <summary>
        /// The HDL limit depends on sex, so the HDL box is recolored when the selection changes.
        /// During SelectionChanged the combo box Text can still hold the previous choice; the
        /// DropDownClosed handler below repeats the coloring after the text has settled.
        /// </summary>
        private void comboBoxSesso_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            coloraTextBoxHDL();
        }

        private void comboBoxSesso_DropDownClosed(object sender, EventArgs e)
        {
            coloraTextBoxHDL();
        }

        /// <summary>
        /// Colors the HDL box red when the value is positive and below the limit for the chosen sex
        /// (below 50 for "F", below 40 for "M"), and uses default brushes otherwise. Example: HDL
        /// 45 is red for "F" and default for "M".
        /// </summary>
        private void coloraTextBoxHDL()
        {
            // Assigning a changed Text here raises the HDL text-change handler, which runs this
            // method again before the outer call continues; the nested call finds no dot.
            textBoxColesteroloHDL.Text = textBoxColesteroloHDL.Text.Replace('.', ',');
            double HDL;
            // Without a sex of exactly "M" or "F" no limit applies, so the box gets the default
            // look.
            if (Double.TryParse(textBoxColesteroloHDL.Text, out HDL) && (comboBoxSesso.Text == "M" || comboBoxSesso.Text == "F"))
            {
                if ((((HDL < 50) && (HDL > 0)) && (comboBoxSesso.Text == "F")) || (((HDL < 40) && (HDL > 0)) && (comboBoxSesso.Text == "M")))
                {
                    textBoxColesteroloHDL.Foreground = Brushes.Red;
                    textBoxColesteroloHDL.BorderBrush = Brushes.Red;
                    return;
                }
                // Reached when the HDL is at or above the limit, or zero or negative.
                textBoxColesteroloHDL.Foreground = SystemColors.ControlTextBrush;
                textBoxColesteroloHDL.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }

            else
            {
                textBoxColesteroloHDL.Foreground = SystemColors.ControlTextBrush;
                textBoxColesteroloHDL.BorderBrush = SystemColors.ControlDarkDarkBrush;
                return;
            }
        }

        /// <summary>
        /// Height feeds the BMI, so it is recomputed and recolored on every change.
        /// </summary>
        private void textBoxAltezza_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            calcolaBMI();
            coloraBMI();
        }

        /// <summary>
        /// Must follow calcolaColesteroloLDL, which sets the content this reads; on those paths the
        /// content is a number, "0" or an empty string.
        /// </summary>
        private void coloraLabelColesteroloLDL()
        {
            // Converting the number to text and replacing dots lets the comma-decimal parse below
            // read it; the content is left as a string afterwards.
            labelColesteroloLDL.Content = labelColesteroloLDL.Content.ToString().Replace('.', ',');
            double LDL;
            if (double.TryParse(labelColesteroloLDL.Content.ToString(), out LDL))
            {
                if (LDL >= 160)                                                           // Molto alti: > 160 mg/dl
                {
                    labelColesteroloLDL.Foreground = Brushes.Purple;
                    return;
                }

                if (((LDL <= 159) && (LDL >= 130)))                                       // Alti: tra 130 e 159 mg/dl
                {
                    labelColesteroloLDL.Foreground = Brushes.Red;
                    return;
                }
                if (((LDL <= 129) && (LDL >= 100)))                                       // Al limite alto: tra 100 e 129 mg/dl
                {
                    labelColesteroloLDL.Foreground = Brushes.DarkOrange;
                    return;
                }
                // Only positive values are green, so the "0" shown for an estimate that could not
                // be used gets the default color.
                if ((((LDL) < 100) && ((LDL) > 0)))                                       // Ottimali: minore di 100 mg/dl
                {
                    labelColesteroloLDL.Foreground = Brushes.Green;
                    return;
                }
                // Zero or negative values end here.
                labelColesteroloLDL.Foreground = SystemColors.ControlTextBrush;
                return;
            }
            // Empty or unparsable content gets the default color.
            labelColesteroloLDL.Foreground = SystemColors.ControlTextBrush;
        }

        /// <summary>
        /// Opens one Window2 owned by this window, or restores and focuses one that is already open
        /// instead of creating a second.
        /// </summary>
        private void HyperlinkRiduzioneCLDL_Click(object sender, RoutedEventArgs e)
        {
            bool exists = false;
            // Only windows whose Owner is this window are listed; if several Window2 instances
            // were owned, each would be restored.
            foreach (Window w in this.OwnedWindows)
            {
                if (w is Window2)
                {
                    // Setting Normal restores a minimized window before it receives focus.
                    w.WindowState = WindowState.Normal;
                    w.Focus();
                    exists = true;
                }
            }
            if (!exists)
            {
                // Making this window the owner ties the new window to this one, so WPF closes it
                // when this window closes and lists it in OwnedWindows for the check above.
                Window2 SchedeW = new Window2();
                SchedeW.Owner = this;
                SchedeW.Show();
            }
        }

        #endregion Eventi controlli
    }
}
