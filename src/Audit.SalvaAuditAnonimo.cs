/*
 * Builds an XML export of the diabetes cards held in elencoPazienti and lets the user save it to a
 * file of their choice. Each SchedaDiabete element in the source is wrapped in an
 * AssistitoConFarmaci. The cards are optionally filtered by the author chosen in
 * comboBoxFiltroAutori and sorted by visit date. Each card is then rewritten into a new
 * SchedaDiabete element with a fixed set of child elements and a nested Farmaci list. The whole
 * document is built in memory before the save dialog opens, and any exception along the way
 * becomes a warning message box.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;


namespace Quick_Diabete_2
{
    /// <summary>
    /// Compilazione della scheda diabete di AQD
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Menu handler that collects the selected cards, converts them and saves them; nothing is
        /// written unless the user confirms the save dialog.
        /// </summary>
        private void menuItemSalvaAuditAnonimoXML_Click(object sender, RoutedEventArgs e)
        {
            // The new document is separate from elencoPazienti, so the source data is only read,
            // never changed.
            XDocument elencoPazientiAnonimo = new XDocument();
            elencoPazientiAnonimo.AddFirst(new XElement("SchedeDiabete"));
            XElement xeElencoPazienti = elencoPazientiAnonimo.Root;
            // The root carries a fixed versione attribute of "1.0", whatever is being exported.
            xeElencoPazienti.Add(new XAttribute("versione", "1.0"));
            try
            {
                // Builds the author-filtered query, which needs an exact match with the combo box
                // text. The query is lazy, so no card is read or converted until the foreach below
                // enumerates it.
                IOrderedEnumerable<AssistitoConFarmaci> schedeOrdinate =
                (from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                 select new AssistitoConFarmaci(scheda)).Where(scheda => scheda.Autore == comboBoxFiltroAutori.Text).OrderByDescending(scheda => scheda.DataVisita);

                // "Tutti" replaces the filtered query with one over every card, still newest visit
                // first. Without this branch, "Tutti" would only match cards whose Autore is
                // literally "Tutti".
                if (comboBoxFiltroAutori.Text == "Tutti")
                {
                    schedeOrdinate =
                    (from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                     select new AssistitoConFarmaci(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                }
                
                // Enumeration runs the query here, so a failure while converting a source card is
                // raised inside this loop. It is then caught below before the save dialog ever
                // opens.
                foreach (AssistitoConFarmaci scheda in schedeOrdinate)
                {
                    // A Farmaci element is created for every card, so a card with no drugs, or a
                    // null Farmaci, still gets an empty Farmaci element.
                    XElement xeFarmaci = new XElement("Farmaci");
                    if (scheda.Farmaci!=null)
                    {
                        foreach (object elemento in scheda.Farmaci)
                        {
                            // Only entries that are Farmaco instances are exported; any other
                            // object in the collection is skipped silently.
                            if (elemento is Farmaco)
                            {
                                // The prescription date is written as year-month-day with zero
                                // padding, so exported dates sort correctly as plain text. The
                                // other values are passed to XElement as they are.
                                XElement xeFarmaco = new XElement("Farmaco",
                                    new XElement("data_prescrizione", ((Farmaco)elemento).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                                    new XElement("nome_prescrizione", ((Farmaco)elemento).NomePrescrizione),
                                    new XElement("nome_principio_attivo", ((Farmaco)elemento).NomePrincipioAttivo),
                                    new XElement("codice_atc_significativo", ((Farmaco)elemento).CodiceATCSignificativo),
                                    new XElement("farmaco_continuativo", ((Farmaco)elemento).FarmacoContinuativo),
                                    new XElement("tipo_concessione", ((Farmaco)elemento).TipoConcessione),
                                    new XElement("quantita", ((Farmaco)elemento).Quantita),
                                    new XElement("prezzo", ((Farmaco)elemento).Prezzo));

                                // Drugs keep the order in which they appear in scheda.Farmaci.
                                xeFarmaci.Add(xeFarmaco);
                            }
                        }                    
                    }
                    // Child elements are written in this fixed order for every card. Several
                    // elements take a property with a different name, for example
                    // Glicemiapstcarico from GlicemiaPSTString and MCVIschemia from Ischemia.
                    // Because the cards were sorted newest first, the output lists them in
                    // descending DataVisita order.
                    xeElencoPazienti.Add(new XElement("SchedaDiabete",
                        new XElement("DiagnosiStadiazione", scheda.DiagnosiStadiazione),
                        new XElement("GlicemiaFPG", scheda.GlicemiaFPGString),
                        new XElement("Glicemiapstcarico", scheda.GlicemiaPSTString),
                        new XElement("Sintomi", scheda.Sintomi.ToString()),
                        new XElement("Glicosuria", scheda.Glicosuria.ToString()),
                        new XElement("GlicemiaRandom", scheda.GlicemiaRandomString),
                        new XElement("Diabete1aDiagnosi", scheda.Diabete1a.ToString()),
                        new XElement("TerapiaInCorso", scheda.TerapiaInCorso),
                        new XElement("CirconferenzaAddome", scheda.CirconferenzaAddomeString),
                        new XElement("BMI", scheda.BMIString),
                        new XElement("EmoglobinaGlicataHbA1c", scheda.EmoglobinaGlicataString),
                        new XElement("MCVIschemia", scheda.Ischemia.ToString()),
                        new XElement("AutomonitoraggioDiabete", scheda.PromozioneAutomonitoraggio),
                        new XElement("DisassuefazioneFumo", scheda.DisassuefazioneFumo),
                        new XElement("PromozioneAttivitaFisica", scheda.AttivitaFisica),
                        new XElement("CorrettaAssunzioneAlcool", scheda.AssunzioneAlcool),
                        new XElement("PAS", scheda.PASistolicaPrimaMisurazioneString),
                        new XElement("PAD", scheda.PADiastolicaPrimaMisurazioneString),
                        new XElement("ColesteroloHDL", scheda.ColesteroloHDLString),
                        new XElement("ColesteroloTotale", scheda.ColesteroloTotaleString),
                        new XElement("Trigliceridemia", scheda.TrigliceridemiaString),
                        new XElement("ColesteroloLDL", scheda.ColesteroloLDLString),
                        new XElement("Uricemia", scheda.UricemiaString),
                        new XElement("TerapiaIpocolesterolemizzante", scheda.TerapiaIpo.ToString()),
                        new XElement("LivelloRCV", scheda.LivelloRCV),
                        new XElement("LivelloCLDLpre", scheda.LivelloCLDLpreString),
                        new XElement("TargetCLDL", scheda.TargetCLDLString),
                        new XElement("RidCLDLRaggTarget", scheda.RidCLDLTarget),
                        new XElement("Creatininemia", scheda.CreatininemiaString),
                        new XElement("CreatininaClearanceCockroft", scheda.CockroftString),
                        new XElement("Microalbuminuria", scheda.MicroalbuminuriaString),
                        new XElement("RetinopatiaDiabetica", scheda.Retinopatia),
                        new XElement("PlaccheEcodoppler", scheda.Placche),
                        new XElement("Winsor", scheda.WinsorString),
                        new XElement("NeuropatiaDiabetica", scheda.Neuropatia),
                        new XElement("Ecocardiografia", scheda.Ecocardiografia),
                        new XElement("ECG", scheda.ECG),
                        new XElement("PiedeDiabetico", scheda.PiedeDiabetico),
                        new XElement("FarmacoConsigliato1", scheda.FarmacoConsigliato1),
                        new XElement("FarmacoConsigliato2", scheda.FarmacoConsigliato2),
                        new XElement("FarmacoConsigliato3", scheda.FarmacoConsigliato3),
                        new XElement("TipoPrescrizione", scheda.TipoPrescrizione),
                        new XElement("MotivazionePrescrittiva", scheda.MotivazionePrescrittiva),
                        new XElement("Note", scheda.Note),

                        new XElement("DataArruolamento", scheda.DataArruolamento),
                        new XElement("EsameUrine", scheda.EsameUrine),
                        new XElement("EOCardiovascolare", scheda.EOCardiovascolare),
                        new XElement("EONeurologico", scheda.EONeurologico),
                        new XElement("AST", scheda.ASTString),
                        new XElement("ALT", scheda.ALTString),
                        new XElement("GGT", scheda.GGTString),
                        new XElement("Emocromo", scheda.Emocromo),
                        new XElement("ConsigliAlimentari", scheda.ConsigliAlimentari),
                        new XElement("ComplianceTerapia", scheda.ComplianceTerapia),
                        xeFarmaci,

                        new XElement("Eta", scheda.EtaString),
                        new XElement("Sesso", scheda.Sesso),
                        new XElement("Peso", scheda.PesoString),
                        new XElement("Altezza", scheda.AltezzaString),
                        new XElement("Fumo", scheda.Fumo.ToString()),
                        new XElement("CodicePaziente", scheda.CodicePaziente),
                        new XElement("DataVisita", scheda.DataVisitaString),
                        new XElement("Autore", scheda.Autore),
                        new XElement("ConsensoGestioneIntegrata", scheda.ConsensoInformato),
                        new XElement("InsorgenzaDiabete", scheda.InsorgenzaDiabete)
                        ));
                }
                // The dialog is configured only after every card has been converted, so a
                // cancelled dialog throws away the built document.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Schede Audit Diabete Anonima (*.xml)|*.xml";
                // The dialog starts in the current user's Personal (Documents) folder.
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // This file name is only a suggestion; the user may change both the name and the
                // folder.
                sfd.FileName = "SchedeDiabeteAuditAnonima.xml";

                // ShowDialog returns a nullable bool, and only an explicit true leads to a save.
                // Cancelling or closing the dialog ends the handler with nothing written.
                if (sfd.ShowDialog() == true)
                {
                    // XDocument.Save creates the chosen file, or overwrites it if it already
                    // exists.
                    elencoPazientiAnonimo.Save(sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                // Errors from the query, the card conversion or the save all end up here. The
                // message is shown with the window title and the exception text, and the handler
                // then returns.
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CheckConnection()
        {
            bool returnValue = true;
            return returnValue;
        }
    }
}
