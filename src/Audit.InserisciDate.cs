/*
 * Fills the start and end date pickers from the dataInizio and dataFine attributes on the root of
 * elencoPazienti. When an attribute is present but empty, it uses the earliest or latest visit
 * date among the SchedaDiabete cards of elencoPazientiMedico instead.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
	/// <summary>
	/// Logica di interazione per Audit.xaml
	/// </summary>
	public partial class Audit : Window
	{
		private void InserisciDate()
		{
			// Any error, such as an unparsable date or no cards, ends the method silently. A
			// failure on the start date also skips the end date.
			try
			{
				// When the attribute is absent, the picker keeps its current value.
				if(elencoPazienti.Root.Attribute("dataInizio") != null)
				{
					if(elencoPazienti.Root.Attribute("dataInizio").Value != "")
						datePickerDataInizio.Value =
							Convert.ToDateTime(elencoPazienti.Root.Attribute("dataInizio").Value);
					else
					{
						var mieVisite =
							from schede in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
							let scheda = new Assistito(schede) orderby scheda.DataVisita select scheda;

						// Distinct keeps the first item of the sorted sequence, so this is the
						// earliest visit date.
						datePickerDataInizio.Value = mieVisite.Distinct(new AssistitiComparer()).First().DataVisita;
					}
				}

				if(elencoPazienti.Root.Attribute("dataFine") != null)
				{
					if(elencoPazienti.Root.Attribute("dataFine").Value != "")
						datePickerDataFine.Value = Convert.ToDateTime(elencoPazienti.Root.Attribute("dataFine").Value);
					else
					{
						// Sorting descending makes First() return the latest visit date.
						var mieVisite =
							from schede in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
							let scheda = new Assistito(schede) orderby scheda.DataVisita descending select scheda;

						datePickerDataFine.Value = mieVisite.Distinct(new AssistitiComparer()).First().DataVisita;
					}
				}
			}
			catch { }
		}
	}
}
