/*
 * Shows a dialog listing imported patient records and, when the user confirms a choice, finds that
 * record and loads it into the form. The choice is read from the static App fields ImportScheda,
 * ImportData and ImportAutore after the dialog closes. Loading builds an XDocument from the
 * record's fields and drug list and binds the form's DataContext to it. It then fills the drug
 * list, newest first, and sets the window title from the name, surname and visit date, all read
 * back from that document, so the document must be built first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm
    {
		/// <summary>
		/// Opens the selection dialog modally over the given records and acts only when it closes
		/// with a confirmed result.
		/// </summary>
		private void MostraSchedeDiabeteValtavia(List<AssistitoConFarmaci> schede)
        {
			ImportazioneSchedeValtavia schedeDirectory_Valtavia = new ImportazioneSchedeValtavia(schede);
            schedeDirectory_Valtavia.ShowDialog();

            // DialogResult is a nullable bool, so comparing it with true treats both false and
            // null as a cancellation.
            if (schedeDirectory_Valtavia.DialogResult == true)
            {
                // An empty ImportScheda means the dialog closed without a selection, so a warning
                // is shown instead of loading.
                if (App.ImportScheda != string.Empty)
                {
					// Matching on fiscal code, visit date and author together picks out one visit
					// when a patient has several records. If more than one record matches all
					// three, First takes the earliest in list order.
					var scheda = schede.Where (c => c.CodiceFiscale == App.ImportScheda
					                          && c.DataVisita == App.ImportData
					                          && c.Autore == App.ImportAutore
					                          );
		            // First throws InvalidOperationException when no record matches the three App
		            // values.
		            ImportaSchedaDiabeteValtavia (scheda.First ());
                }
                else
                {
                    MessageBox.Show("Non risulta selezionata nessuna scheda.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

		/// <summary>
		/// Converts one record into the XML shape the form works on. The root is marked with
		/// salvata set to false and is not written to disk here.
		/// </summary>
		public void ImportaSchedaDiabeteValtavia(AssistitoConFarmaci scheda)
		{
			XDocument quickDiabeteDocument;

			// The Farmaci element is always created and stays empty when scheda.Farmaci is null,
			// so the later query over Farmaci/Farmaco returns no items instead of failing.
			XElement listaFarmaci = new XElement("Farmaci",null);
			if (scheda.Farmaci != null)
            {
		        foreach (Farmaco farmaco in scheda.Farmaci) {
					// Each drug becomes one Farmaco element. The date comes from its string form,
					// and FarmacoContinuativo and Quantita are written through ToString.
					XElement elementoFarmaco = new XElement("Farmaco",
				                                            new XElement("data_prescrizione", farmaco.DataPrescrizioneString),
				                                            new XElement("nome_prescrizione", farmaco.NomePrescrizione),
				                                            new XElement("nome_principio_attivo",farmaco.NomePrincipioAttivo),
				                                            new XElement("codice_atc_significativo",farmaco.CodiceATCSignificativo),
				                                            new XElement("farmaco_continuativo",farmaco.FarmacoContinuativo.ToString()),
				                                            new XElement("tipo_concessione",farmaco.TipoConcessione),
				                                            new XElement("quantita",farmaco.Quantita.ToString()),
				                                            new XElement("prezzo",farmaco.Prezzo)
				                                            );
	                listaFarmaci.Add(elementoFarmaco);
		        }
            }
			XDeclaration declaration = new XDeclaration("1.0", "utf-8", "yes");
            // The root's children follow the listed order. The Farmaci list sits after Note, and
            // the identity fields used for matching close the element.
            quickDiabeteDocument = new XDocument (declaration,  new Object[] {
				    new XElement ("SchedaDiabete",
					new XAttribute ("salvata", false),
					new XAttribute ("versione", "1.0"),
					new XElement ("DiagnosiStadiazione", scheda.DiagnosiStadiazione),
					new XElement ("GlicemiaFPG", scheda.GlicemiaFPGString),
					new XElement ("Glicemiapstcarico", scheda.GlicemiaPSTString),
					new XElement ("Sintomi", scheda.Sintomi.ToString ()),
					new XElement ("Glicosuria", scheda.Glicosuria.ToString ()),
					new XElement ("GlicemiaRandom", scheda.GlicemiaRandomString),
					new XElement ("Diabete1aDiagnosi", scheda.Diabete1a.ToString ()),
					new XElement ("TerapiaInCorso", scheda.TerapiaInCorso),
					new XElement ("TipoPrescrizione", scheda.TipoPrescrizione),
					new XElement ("MotivazionePrescrittiva", scheda.MotivazionePrescrittiva),
					new XElement ("CirconferenzaAddome", scheda.CirconferenzaAddomeString),
					new XElement ("BMI", scheda.BMIString),
					new XElement ("EmoglobinaGlicataHbA1c", scheda.EmoglobinaGlicataString),
					new XElement ("MCVIschemia", scheda.Ischemia.ToString ()),
					new XElement ("AutomonitoraggioDiabete", scheda.PromozioneAutomonitoraggio),
					new XElement ("DisassuefazioneFumo", scheda.DisassuefazioneFumo),
					new XElement ("PromozioneAttivitaFisica", scheda.AttivitaFisica),
					new XElement ("CorrettaAssunzioneAlcool", scheda.AssunzioneAlcool),
					new XElement ("PAS", scheda.PASistolicaPrimaMisurazioneString),
					new XElement ("PAD", scheda.PADiastolicaPrimaMisurazioneString),
					new XElement ("ColesteroloHDL", scheda.ColesteroloHDLString),
					new XElement ("ColesteroloTotale", scheda.ColesteroloTotaleString),
					new XElement ("Trigliceridemia", scheda.TrigliceridemiaString),
					new XElement ("ColesteroloLDL", scheda.ColesteroloLDLString),
					new XElement ("Uricemia", scheda.UricemiaString),
					new XElement ("TerapiaIpocolesterolemizzante", scheda.TerapiaIpo.ToString ()),
					new XElement ("LivelloRCV", scheda.LivelloRCV),
					new XElement ("LivelloCLDLpre", scheda.LivelloCLDLpreString),
					new XElement ("TargetCLDL", scheda.TargetCLDLString),
					new XElement ("RidCLDLRaggTarget", scheda.RidCLDLTarget),
					new XElement ("Creatininemia", scheda.CreatininemiaString),
					new XElement ("CreatininaClearanceCockroft", scheda.CockroftString),
					new XElement ("Microalbuminuria", scheda.MicroalbuminuriaString),
					new XElement ("RetinopatiaDiabetica", scheda.Retinopatia),
					new XElement ("PlaccheEcodoppler", scheda.Placche),
					new XElement ("Winsor", scheda.WinsorString),
					new XElement ("NeuropatiaDiabetica", scheda.Neuropatia),
					new XElement ("Ecocardiografia", scheda.Ecocardiografia),
					new XElement ("ECG", scheda.ECG),
					new XElement ("PiedeDiabetico", scheda.PiedeDiabetico),
					
					new XElement ("FarmacoConsigliato1", scheda.FarmacoConsigliato1),
					new XElement ("FarmacoConsigliato2", scheda.FarmacoConsigliato2),
					new XElement ("FarmacoConsigliato3", scheda.FarmacoConsigliato3),
					
					new XElement ("Note", scheda.Note),

                    listaFarmaci,

					new XElement ("EsameUrine", scheda.EsameUrine),
					new XElement ("EOCardiovascolare", scheda.EOCardiovascolare),
					new XElement ("EONeurologico", scheda.EONeurologico),
					new XElement ("AST", scheda.ASTString),
					new XElement ("ALT", scheda.ALTString),
					new XElement ("GGT", scheda.GGTString),
					new XElement ("Emocromo", scheda.Emocromo),
					new XElement ("ConsigliAlimentari", scheda.ConsigliAlimentari),
					new XElement ("ComplianceTerapia", scheda.ComplianceTerapia),
					
					new XElement ("DataArruolamento", scheda.DataArruolamento),
					new XElement ("Cognome", scheda.Cognome),
					new XElement ("Nome", scheda.Nome),
					new XElement ("Eta", scheda.EtaString),
					new XElement ("Sesso", scheda.Sesso),
					new XElement ("Peso", scheda.PesoString),
					new XElement ("Altezza", scheda.AltezzaString),
					
					new XElement ("Fumo", scheda.Fumo.ToString ()),
					new XElement ("CodicePaziente", scheda.CodicePaziente),
					new XElement ("CodiceFiscale", scheda.CodiceFiscale),
					new XElement ("DataVisita", scheda.DataVisita.ToShortDateString ()),
					new XElement ("Autore", scheda.Autore),
					new XElement ("Report", scheda.Report),
					new XElement ("InsorgenzaDiabete", scheda.InsorgenzaDiabete),
					new XElement ("Telefono", scheda.Telefono),
                    new XElement("ConsensoGestioneIntegrata", scheda.ConsensoInformato)
					)
			});
			
			// Reads the drugs back from the finished document rather than from scheda.Farmaci,
			// building a Farmaco from each element. It sorts by parsed prescription date,
			// descending, so a later prescription is listed above an earlier one.
			IOrderedEnumerable<Farmaco> listaFarmaciOrdinati = from farmaco in quickDiabeteDocument.Elements ("SchedaDiabete").Elements ("Farmaci").Elements ("Farmaco")
				select new Farmaco (farmaco) into everyFarmaco
				orderby everyFarmaco.DataPrescrizioneDateTime descending
				select everyFarmaco;
			// ToList runs the query once, so the list control gets a fixed collection instead of
			// re-sorting on each enumeration.
			listFarmaci.ItemsSource = listaFarmaciOrdinati.ToList ();
			quickDiabeteForm.DataContext = quickDiabeteDocument;
			
			XElement root = quickDiabeteDocument.Root;
			string nome = root.Element ("Nome").Value;
			string cognome = root.Element ("Cognome").Value;
            // DataVisita was written with ToShortDateString and is parsed back with
            // Convert.ToDateTime, both under the current culture. The round trip therefore holds
            // only while that culture stays the same.
            DateTime dateVisita = Convert.ToDateTime(root.Element("DataVisita").Value);
			string dataVisita = dateVisita.ToShortDateString ();
			// For example, a record with Nome "Anna" and Cognome "Neri" gives the title "Quick
			// Diabete 2 - Anna Neri", followed by the short visit date.
			quickDiabeteForm.Title = "Quick Diabete 2 - " + nome + " " + cognome + " " + dataVisita;
		}
    }
}
