/*
 * Handles the main diabetes card window's first render and its menu and button clicks. On first
 * render it reads the current card's input XML and the list of earlier cards through LoadXML. It
 * ticks the lipid-lowering therapy box and fills the consent, onset and phone fields that were
 * left empty, using the most recent earlier visit that has them. It then opens an audit window or
 * the light form depending on App flags, and closes itself when App.FirstRun or App.Patch is set.
 * Most menu handlers first look through OwnedWindows for an open window of the target type and
 * bring it forward, and only create a new one owned by this form when none is found. The eoPiede
 * field carries the foot examination between the card and its window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using Microsoft.Win32;
using Forms = System.Windows.Forms;
using System.Data.SQLite;

namespace Quick_Diabete_2
{
	/// <summary>
	/// Interaction logic for QuickDiabeteForm.xaml
	/// </summary>
	public partial class QuickDiabeteForm : Window
	{

		#region Azioni


		#region Quick Diabete Form
		/// <summary>
		/// Every lookup below sits inside an empty catch, so a failed load, an empty document (null
		/// Root) or malformed data just leaves the fields unchanged, and the window-opening steps
		/// after the catch still run.
		/// </summary>
		private void quickDiabeteForm_ContentRendered(object sender, EventArgs e)
		{
			try
			{
				#region Gestione checkBox terapia ipocolesterolemizzante
				XDocument schedaDiabeteInputXML = new XDocument();
				schedaDiabeteInputXML = LoadXML("SchedaDiabeteInput");
				// The drug is matched on the serialized element, tags included, so any code
				// containing "C10" counts; a drug without the element is skipped. A lipid-lowering
				// drug ticks the box, but the box is never unticked here.
				var queryFarmaco = from profilo in schedaDiabeteInputXML.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
								   where profilo.Element("codice_atc_significativo") != null && profilo.Element("codice_atc_significativo").ToString().Contains("C10")
								   select new Farmaco(profilo);
				var stringaFarmaco = from parola in queryFarmaco orderby parola.DataPrescrizioneDateTime descending select parola;
				if (stringaFarmaco.Count() > 0)
				{
					checkBoxTerapiaIpocolesterolemizzante.IsChecked = true;
				}
				#endregion
				#region Gestione precedenti scelte per dati non modificati in questa sessione
				// Each of the three blocks below acts only when the current card has the element
				// present but empty; a missing element leaves the field alone. The value is copied
				// from the earlier card with the latest DataVisita among those where that element
				// is non-empty.
				XDocument listaSchedeDiabeteXML = new XDocument();
				listaSchedeDiabeteXML = LoadXML("ListaSchedeDiabete");
				XElement schedaDiabeteXMLRoot = schedaDiabeteInputXML.Root;


				if (schedaDiabeteXMLRoot.Element("ConsensoGestioneIntegrata") != null && schedaDiabeteXMLRoot.Element("ConsensoGestioneIntegrata").Value == string.Empty)
				{
					var query = from profilo in listaSchedeDiabeteXML.Elements("SchedeDiabete").Elements("SchedaDiabete")
								where profilo.Element("ConsensoGestioneIntegrata") != null && profilo.Element("ConsensoGestioneIntegrata").Value != string.Empty
								select new Assistito(profilo);
					var stringa = from parola in query orderby parola.DataVisita descending select parola;
					if (stringa.Count() > 0)
					{
						// Worked case: earlier cards with consent "A" at an older visit and "B" at
						// a newer one give "B"; cards whose consent element is empty are ignored
						// even if newer.
						comboBoxGestioneIntegrata.Text = stringa.First().ConsensoInformato;
					}

				}
				// Same pattern as above, filling the onset combo box from the newest earlier card
				// that has a non-empty InsorgenzaDiabete.
				if (schedaDiabeteXMLRoot.Element("InsorgenzaDiabete") != null && schedaDiabeteXMLRoot.Element("InsorgenzaDiabete").Value == string.Empty)
				{
					var query = from profilo in listaSchedeDiabeteXML.Elements("SchedeDiabete").Elements("SchedaDiabete")
								where profilo.Element("InsorgenzaDiabete") != null && profilo.Element("InsorgenzaDiabete").Value != string.Empty
								select new Assistito(profilo);
					var stringa = from parola in query orderby parola.DataVisita descending select parola;

					if (stringa.Count() > 0)
					{
						comboBoxInsorgenza.Text = stringa.First().InsorgenzaDiabete;
					}

				}

				// Same pattern again for the phone number text box.
				if (schedaDiabeteXMLRoot.Element("Telefono") != null && schedaDiabeteXMLRoot.Element("Telefono").Value == string.Empty)
				{
					var query = from profilo in listaSchedeDiabeteXML.Elements("SchedeDiabete").Elements("SchedaDiabete")
								where profilo.Element("Telefono") != null && profilo.Element("Telefono").Value != string.Empty
								select new Assistito(profilo);
					var stringa = from parola in query orderby parola.DataVisita descending select parola;

					if (stringa.Count() > 0)
					{
						textBoxTelefono.Text = stringa.First().Telefono;
					}

				}
				#endregion
			}
			catch { }

			// ShowAudit wins over ShowLight, so at most one of the two windows opens. The audit
			// window is modeless, while QuickLight is modal, so the FirstRun/Patch check below
			// runs only after the light window closes.
			if (App.ShowAudit)
			{
				Audit batch = new Audit() { Owner = quickDiabeteForm };
				batch.Show();
			}
			else if (App.ShowLight)
			{
				QuickLight quickLight = new QuickLight(
				textBoxDataArruolamento.Text,
				textBoxEta.Text,
				comboBoxSesso.Text,
				textBoxPeso.Text,
				textBoxAltezza.Text,
				textBoxCirconferenzaAddome.Text,
				textBoxEmoglobinaGlicataHbA1c.Text,
				textBoxPAS.Text,
				textBoxPAD.Text,
				textBoxCreatininemia.Text,
				textBoxMicroalbuminuria.Text,
				textBoxColesteroloHDL.Text,
				textBoxColesteroloTotale.Text,
				textBoxTrigliceridemia.Text,
				(datePickerDataVisita.Text!=string.Empty)?datePickerDataVisita.Value.Value:DateTime.Today,
				textBoxCognome.Text,
				textBoxNome.Text,
				textBoxCodicePaziente.Text,
				textBoxCodiceFiscale.Text,
				textBoxAutore.Text,
				comboBoxGestioneIntegrata.Text
				) { Owner = quickDiabeteForm };
				quickLight.ShowDialog();
			}
			if (App.FirstRun || App.Patch)
			{
				// The flag is set before Close so its value is already in place while the closing
				// events raised by Close run.
				exitFromMenu = true;
				Close();
			}
		}
		private void menuItemQuickLight_Click(object sender, RoutedEventArgs e)
		{
			bool windowAperta = false;
			// Any owned window of the requested type is restored from minimized and focused
			// instead of opening a second one; if several exist, each is restored and the last one
			// focused keeps focus.
			foreach (Window child in OwnedWindows)
			{
				if (child is QuickLight)
				{
					child.WindowState = WindowState.Normal;
					child.Focus();
					windowAperta = true;
				}
			}
			if (!windowAperta)
			{
				// The window receives the current field texts as they are at click time and is
				// shown modally.
				QuickLight quickLight = new QuickLight(
				textBoxDataArruolamento.Text,
				textBoxEta.Text,
				comboBoxSesso.Text,
				textBoxPeso.Text,
				textBoxAltezza.Text,
				textBoxCirconferenzaAddome.Text,
				textBoxEmoglobinaGlicataHbA1c.Text,
				textBoxPAS.Text,
				textBoxPAD.Text,
				textBoxCreatininemia.Text,
				textBoxMicroalbuminuria.Text,
				textBoxColesteroloHDL.Text,
				textBoxColesteroloTotale.Text,
				textBoxTrigliceridemia.Text,
				(datePickerDataVisita.Text != string.Empty) ? datePickerDataVisita.Value.Value : DateTime.Today,
				textBoxCognome.Text,
				textBoxNome.Text,
				textBoxCodicePaziente.Text,
				textBoxCodiceFiscale.Text,
				textBoxAutore.Text,
				comboBoxGestioneIntegrata.Text
				) { Owner = quickDiabeteForm };
				quickLight.ShowDialog();
			}
		}
		private void menuItemQuickLightPiemonte_Click(object sender, RoutedEventArgs e)
		{
			MessageBoxResult scelta = MessageBoxResult.No;
			bool windowAperta = false;
			// Same single-instance check as in menuItemQuickLight_Click.
			foreach (Window child in OwnedWindows)
			{
				if (child is QuickLightPiemonte)
				{
					child.WindowState = WindowState.Normal;
					child.Focus();
					windowAperta = true;
				}
			}
			if (!windowAperta)
			{
				// This card is only for participants in the named project, so it opens only on a
				// Yes answer; No or closing the prompt opens nothing.
				scelta = MessageBox.Show("LA SCHEDA RICHIESTA E' VALIDA SOLO PER I PARTECIPANTI AL PROGETTO S.Pi.G.A. Si prega ai non partecipanti di non inserire valori in tale scheda per non incorrere in errori.\nSi vuole procedere?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
				if (scelta == MessageBoxResult.Yes)
				{
					// Besides the shared clinical fields, this form also gets the smoking fields
					// and the SPIGA enrolment tick box, but not the enrolment date.
					QuickLightPiemonte quickLightScompenso = new QuickLightPiemonte(
					textBoxEta.Text,
					comboBoxSesso.Text,
					textBoxPeso.Text,
					textBoxAltezza.Text,
					textBoxCirconferenzaAddome.Text,
					textBoxEmoglobinaGlicataHbA1c.Text,
					textBoxPAS.Text,
					textBoxPAD.Text,
					textBoxCreatininemia.Text,
					textBoxMicroalbuminuria.Text,
					textBoxColesteroloHDL.Text,
					textBoxColesteroloTotale.Text,
					textBoxTrigliceridemia.Text,
					(datePickerDataVisita.Text != string.Empty) ? datePickerDataVisita.Value.Value : DateTime.Today,
					textBoxCognome.Text,
					textBoxNome.Text,
					textBoxCodicePaziente.Text,
					textBoxCodiceFiscale.Text,
					textBoxAutore.Text,
					comboBoxGestioneIntegrata.Text,
					comboBoxFumo.Text,
					textBoxNumeroSigaretteDie.Text,
					textBoxAnni.Text,
					textBoxPackYears.Text,
					checkBoxArruolatoSpiga.IsChecked.Value
					) { Owner = quickDiabeteForm };
					quickLightScompenso.ShowDialog();
				}
			}
		}
		private void menuItemFollowUp_Click(object sender, RoutedEventArgs e)
		{
			bool windowAperta = false;
			foreach (Window child in OwnedWindows)
			{
				if (child is PrintPreview)
				{
					child.WindowState = WindowState.Normal;
					child.Focus();
					windowAperta = true;
				}
			}
			if (!windowAperta)
			{
				// Only the fiscal code is passed, and the window is modeless, so the main card
				// stays usable while it is open.
				PrintPreview followUp = new PrintPreview(textBoxCodiceFiscale.Text) { Owner = quickDiabeteForm };

				followUp.Show();
			}
		}
		private void menuItemPiedeDiabetico_Click(object sender, RoutedEventArgs e)
		{
			bool windowAperta = false;
			foreach (Window child in OwnedWindows)
			{
				if (child is QuickLightPiedeDiabetico)
				{
					child.WindowState = WindowState.Normal;
					child.Focus();
					windowAperta = true;
				}
			}
			if (!windowAperta)
			{
				QuickLightPiedeDiabetico quickLightPiedeDiabetico;
				// A previously captured foot examination is handed back so the window reopens with
				// those values. With none in the card, a new one is kept in eoPiede so what the user
				// ticks reaches the saved card.
				if (eoPiede != null)
				{
					quickLightPiedeDiabetico = new QuickLightPiedeDiabetico(eoPiede);
				}
				else
				{
					eoPiede = new PiedeDiabetico();
					quickLightPiedeDiabetico = new QuickLightPiedeDiabetico(eoPiede);
				}
				quickLightPiedeDiabetico.Owner = quickDiabeteForm;
				// ShowDialog blocks until the foot examination window is closed.
				quickLightPiedeDiabetico.ShowDialog();
			}
		}
		private void buttonAltriEsami_Click(object sender, RoutedEventArgs e)
		{
			// No single-instance check or Owner is used here; the window is modal, so only one can
			// be open from this form at a time, and it gets the field texts as they are now.
			Esami esami = new Esami(
			comboBoxEsameUrine.Text,
			comboBoxEOCardiovascolare.Text,
			comboBoxEONeurologico.Text,
			textBoxAST.Text,
			textBoxALT.Text,
			textBoxGGT.Text,
			comboBoxEmocromo.Text,
			textBoxDataArruolamento.Text,
			comboBoxConsigliAlimentari.Text,
			comboBoxComplianceTerapia.Text
			);
			esami.ShowDialog();
		}
		private void StampaScheda_Click(object sender, RoutedEventArgs e)
		{
			bool windowAperta = false;
			foreach (Window child in OwnedWindows)
			{
				if (child is StampaMaschera)
				{
					child.WindowState = WindowState.Normal;
					child.Focus();
					windowAperta = true;
				}
			}
			if (!windowAperta)
			{
				XDocument schedaDiabeteXML = new XDocument();
				// The card XML is built from the form at click time, so edits made after the print
				// window opens do not appear in it until it is reopened.
				schedaDiabeteXML = CreaSchedaDiabeteXML(false);
				StampaMaschera stampaMaschera = new StampaMaschera(schedaDiabeteXML) { Owner = this };
				stampaMaschera.Show();
			}
		}
		/// <summary>
		/// Before the list drops down, entries are bolded when their statin efficacy reaches the
		/// LDL-cholesterol reduction shown in textBlockRidCLDLRaggTarget, which guides the choice
		/// of the third drug.
		/// </summary>
		private void comboBoxTerzoFarmacoConsigliato_DropDownOpened(object sender, EventArgs e)
		{
			double ridRaggTarget = 0;
			if (textBlockRidCLDLRaggTarget.Text != "")
			{
				ridRaggTarget = Convert.ToDouble(textBlockRidCLDLRaggTarget.Text.Replace("%", ""));
			}
			else
			{
				// NaN stands for "no target", and with it no item's font weight is changed.
				ridRaggTarget = Double.NaN;
			}
			Statins statins = new Statins();
			for (int i = 0; i < comboBoxTerzoFarmacoConsigliato.Items.Count; i++)
			{
				// Items are matched to statins by comparing their displayed content with
				// Statin.Name; items with no matching statin keep their current weight.
				var c = comboBoxTerzoFarmacoConsigliato.Items[i] as ComboBoxItem;
				foreach (Statin s in statins.Elenco)
				{
					if (s.Name == c.Content.ToString() && !Double.IsNaN(ridRaggTarget))
					{
						// Worked case: with a target of 60, which is above 55, a statin with
						// efficacy 56 is bold even though it is below 60. With a target of 40,
						// efficacy 45 is bold and 38 is normal.
						if (ridRaggTarget > 55 && s.Efficacy >= 56)//estende consiglio del documento della SIE per alcuni farmaci
						{
							c.FontWeight = FontWeights.Bold;
						}
						else if (s.Efficacy >= ridRaggTarget)
						{
							c.FontWeight = FontWeights.Bold;
						}
						else
						{
							c.FontWeight = FontWeights.Normal;
						}
					}
				}
			}
		}
		#endregion
		private void MenuItemELI10_Click(object sender, RoutedEventArgs e)
		{
            // No owner is set and there is no single-instance check, so each click opens another
            // modeless window.
            Eli10 eli10window = new Eli10();
			eli10window.Show();
		}
        private void menuItemStartUpSiciliaDiabete_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult scelta = MessageBoxResult.No;
            bool windowAperta = false;
            foreach (Window child in OwnedWindows)
            {
                if (child is StartUpSiciliaDiabeteWindow)
                {
                    child.WindowState = WindowState.Normal;
                    child.Focus();
                    windowAperta = true;
                }
            }
            if (!windowAperta)
            {
                // Same confirmation gate as the S.Pi.G.A. card; only Yes goes on.
                scelta = MessageBox.Show("LA SCHEDA RICHIESTA E' VALIDA SOLO PER I PARTECIPANTI AL PROGETTO START-UP DIABETE REGIONE SICILIA. Si prega ai non partecipanti di non inserire valori in tale scheda per non incorrere in errori.\nSi vuole procedere?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (scelta == MessageBoxResult.Yes)
                {
                    // The window receives the complete card XML built from the form at click time.
                    StartUpSiciliaDiabeteWindow windowStartUpSiciliaDiabete = new StartUpSiciliaDiabeteWindow(CreaSchedaDiabeteCompletaXML(false)) { Owner = this };
                    windowStartUpSiciliaDiabete.Show();
                }
            }
        }
        private void menuItemStartUpSiciliaScompenso_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult scelta = MessageBoxResult.No;
            bool windowAperta = false;
            foreach (Window child in OwnedWindows)
            {
                if (child is StartUpSiciliaScompensoWindow)
                {
                    child.WindowState = WindowState.Normal;
                    child.Focus();
                    windowAperta = true;
                }
            }
            if (!windowAperta)
            {
                // Same confirmation gate and single-instance pattern as the diabetes Start-Up
                // card.
                scelta = MessageBox.Show("LA SCHEDA RICHIESTA E' VALIDA SOLO PER I PARTECIPANTI AL PROGETTO START-UP SCOMPENSO REGIONE SICILIA. Si prega ai non partecipanti di non inserire valori in tale scheda per non incorrere in errori.\nSi vuole procedere?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (scelta == MessageBoxResult.Yes)
                {
                    StartUpSiciliaScompensoWindow windowStartUpSiciliaScompenso = new StartUpSiciliaScompensoWindow(CreaSchedaDiabeteCompletaXML(false)) { Owner = this };
                    windowStartUpSiciliaScompenso.Show();
                }
            }
        }
        private void menuItemRegistroStartUpSiciliaDiabete_Click(object sender, RoutedEventArgs e)
        {
            bool windowAperta = false;
            foreach (Window child in OwnedWindows)
            {
                if (child is RegistroStartUpSiciliaDiabete)
                {
                    child.WindowState = WindowState.Normal;
                    child.Focus();
                    windowAperta = true;
                }
            }
            if (!windowAperta)
            {
                // The register windows take no card data; they are modeless and owned by the main
                // form.
                RegistroStartUpSiciliaDiabete startUpSiciliaDiabeteRegister = new RegistroStartUpSiciliaDiabete() { Owner = quickDiabeteForm };
                startUpSiciliaDiabeteRegister.Show();
            }
        }
        private void menuItemRegistroStartUpSiciliaScompenso_Click(object sender, RoutedEventArgs e)
        {
            bool windowAperta = false;
            foreach (Window child in OwnedWindows)
            {
                if (child is RegistroStartUpSiciliaScompenso)
                {
                    child.WindowState = WindowState.Normal;
                    child.Focus();
                    windowAperta = true;
                }
            }
            if (!windowAperta)
            {
                RegistroStartUpSiciliaScompenso startUpSiciliaDiabeteRegister = new RegistroStartUpSiciliaScompenso() { Owner = quickDiabeteForm };
                startUpSiciliaDiabeteRegister.Show();
            }
        }
		#endregion
	}
}
