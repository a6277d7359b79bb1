/*
 * Holds one foot exam as a flat set of bool and string fields, split into a Dx group and an Sx
 * group that mirror each other, plus footwear text and two instruction flags. The parameterless
 * constructor starts every field at false or the empty string. The XElement constructor fills the
 * fields from child elements and falls back to those same defaults field by field.
 * CreaEsameObiettivoPiedeXML writes the fields back under the names that constructor reads, so an
 * exam written and read again keeps its values. The public properties give plain read and write
 * access with no checks.
 */
using System;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
	public class PiedeDiabetico
	{
		/// <summary>
		/// Dx group: the fields down to abiDx. Each has an Sx twin with the same stem, and both
		/// constructors and the writer walk the two groups in the same order, so a new finding
		/// needs a field in each group plus a line in each of those three places.
		/// </summary>
		private bool cuteSeccaDx;

		private bool distrofiaUnghieDx;

		private bool infezioniDx;

		private bool ulcereDx;

		private bool ulcereCicatrizzateDx;

		/// <summary>
		/// Read from and written to the element AmputazionePiedeDx, singular unlike the field; the
		/// Sx twin follows the same pattern.
		/// </summary>
		private bool amputazioniDx;

		/// <summary>
		/// Free text kept verbatim from its element; through either constructor it starts as the
		/// empty string, not null, as long as the XML read completes.
		/// </summary>
		private string altroCuteDx;

		private bool callositaDx;

		/// <summary>
		/// Its element name is just the capitalised field name, PiedePiattoDx, as for PiedeCavoDx,
		/// not the ...PiedeDx form most fields use.
		/// </summary>
		private bool piedePiattoDx;

		private bool piedeCavoDx;

		private bool deformitaDitaDx;

		private bool alluceValgoDx;

		/// <summary>
		/// One of the two capitalised fields, with its Sx twin; its element is
		/// ProminenzeMetatarsaliPiedeDx.
		/// </summary>
		private bool ProminenzeMetatarsaliDx;

		private string altroDeformitaDx;

		/// <summary>
		/// Stored under the element NeuropatiaMonofilamentoPiedeDx.
		/// </summary>
		private bool monofilamentoDx;

		/// <summary>
		/// Held as text, not parsed: whatever the element contains is kept, and the writer emits it
		/// unchanged, so no format is enforced here.
		/// </summary>
		private string diapasonDx;

		private string riflessoAchilleoDx;

		/// <summary>
		/// Both pulse flags use elements prefixed Polsi, for example PolsiArteriaTibialePiedeDx.
		/// </summary>
		private bool arteriaTibialeDx;

		private bool arteriaPedidiaDx;

		/// <summary>
		/// A string, so any text passes through both ways; nothing converts it to a number.
		/// </summary>
		private string abiDx;

		/// <summary>
		/// Sx group, field for field the same as the Dx group above, with Dx replaced by Sx in both
		/// field and element names.
		/// </summary>
		private bool cuteSeccaSx;

		private bool distrofiaUnghieSx;

		private bool infezioniSx;

		private bool ulcereSx;

		private bool ulcereCicatrizzateSx;

		private bool amputazioniSx;

		private string altroCuteSx;

		private bool callositaSx;

		private bool piedePiattoSx;

		private bool piedeCavoSx;

		private bool deformitaDitaSx;

		private bool alluceValgoSx;

		private bool ProminenzeMetatarsaliSx;

		private string altroDeformitaSx;

		private bool monofilamentoSx;

		private string diapasonSx;

		private string riflessoAchilleoSx;

		private bool arteriaTibialeSx;

		private bool arteriaPedidiaSx;

		private string abiSx;

		/// <summary>
		/// The last three fields belong to the exam as a whole and have no Dx or Sx twin; their
		/// elements are Calzature, PrecedentiIstruzioniCuraPiedi and IstruzioniCuraPreventivaPiedi.
		/// </summary>
		private string calzature;

		private bool precedentiIstruzioni;

		private bool istruzionePreventiva;

		/// <summary>
		/// Sets the same defaults the XML constructor uses for missing or unparsable elements, so
		/// this object has the same field values as one read from an EsameObiettivoPiede element
		/// with no children.
		/// </summary>
		public PiedeDiabetico()
		{
			// Strings start as "" so the writer emits empty elements and the text properties never
			// return null for a fresh object.
			cuteSeccaDx= false;
			distrofiaUnghieDx= false;
			infezioniDx= false;
			ulcereDx= false;
			ulcereCicatrizzateDx= false;
			amputazioniDx= false;
			altroCuteDx= "";
			callositaDx= false;
			piedePiattoDx= false;
			piedeCavoDx= false;
			deformitaDitaDx= false;
			alluceValgoDx= false;
			ProminenzeMetatarsaliDx= false;
			altroDeformitaDx= "";
			monofilamentoDx= false;
			diapasonDx= "";
			riflessoAchilleoDx= "";
			arteriaTibialeDx= false;
			arteriaPedidiaDx= false;
			abiDx= "";
			cuteSeccaSx= false;
			distrofiaUnghieSx= false;
			infezioniSx= false;
			ulcereSx= false;
			ulcereCicatrizzateSx= false;
			amputazioniSx= false;
			altroCuteSx= "";
			callositaSx= false;
			piedePiattoSx= false;
			piedeCavoSx= false;
			deformitaDitaSx= false;
			alluceValgoSx= false;
			ProminenzeMetatarsaliSx= false;
			altroDeformitaSx= "";
			monofilamentoSx= false;
			diapasonSx= "";
			riflessoAchilleoSx= "";
			arteriaTibialeSx= false;
			arteriaPedidiaSx= false;
			abiSx= "";
			calzature= "";
			precedentiIstruzioni= false;
			this.istruzionePreventiva= false;
		}

		/// <summary>
		/// Reads each field from the first direct child of xElement with the matching name in no
		/// namespace; later duplicates and any other elements are ignored. Bool fields need text
		/// that bool.TryParse accepts, otherwise they stay false; string fields take the element's
		/// Value as is.
		/// </summary>
		public PiedeDiabetico(XElement xElement)
		{
			// A null xElement throws at the first read; the empty catch swallows it, leaving every
			// bool false and every string null rather than empty, unlike the parameterless
			// constructor. With a non-null xElement the TryParse guard keeps Convert.ToBoolean
			// from throwing.
			try
			{
				// flag only receives the TryParse output and is then discarded; Convert.ToBoolean
				// parses the same text again and gives the same value, since both accept the same
				// strings.
				bool flag= false;
				// Example: text "True" or "true" gives true, since case is ignored; "1", "yes" or
				// an empty element fail TryParse and give false, as does a missing element.
				cuteSeccaDx= ((xElement.Element("CuteSeccaPiedeDx") != null && bool.TryParse(xElement.Element("CuteSeccaPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("CuteSeccaPiedeDx").Value) : false);
				distrofiaUnghieDx= ((xElement.Element("DistrofiaUnghiePiedeDx") != null && bool.TryParse(xElement.Element("DistrofiaUnghiePiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("DistrofiaUnghiePiedeDx").Value) : false);
				infezioniDx= ((xElement.Element("InfezioniPiedeDx") != null && bool.TryParse(xElement.Element("InfezioniPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("InfezioniPiedeDx").Value) : false);
				ulcereDx= ((xElement.Element("UlcerePiedeDx") != null && bool.TryParse(xElement.Element("UlcerePiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("UlcerePiedeDx").Value) : false);
				ulcereCicatrizzateDx= ((xElement.Element("UlcereCicatrizzatePiedeDx") != null && bool.TryParse(xElement.Element("UlcereCicatrizzatePiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("UlcereCicatrizzatePiedeDx").Value) : false);
				amputazioniDx= ((xElement.Element("AmputazionePiedeDx") != null && bool.TryParse(xElement.Element("AmputazionePiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("AmputazionePiedeDx").Value) : false);
				// String rule: a present element gives its Value and a missing one gives
				// string.Empty; Value joins all descendant text, so markup nested inside the
				// element is flattened into the string.
				altroCuteDx= ((xElement.Element("AltroCutePiedeDx") != null) ? xElement.Element("AltroCutePiedeDx").Value : string.Empty);
				callositaDx= ((xElement.Element("CallositaPiedeDx") != null && bool.TryParse(xElement.Element("CallositaPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("CallositaPiedeDx").Value) : false);
				piedePiattoDx= ((xElement.Element("PiedePiattoDx") != null && bool.TryParse(xElement.Element("PiedePiattoDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PiedePiattoDx").Value) : false);
				piedeCavoDx= ((xElement.Element("PiedeCavoDx") != null && bool.TryParse(xElement.Element("PiedeCavoDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PiedeCavoDx").Value) : false);
				deformitaDitaDx= ((xElement.Element("DeformitaDitaPiedeDx") != null && bool.TryParse(xElement.Element("DeformitaDitaPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("DeformitaDitaPiedeDx").Value) : false);
				alluceValgoDx= ((xElement.Element("AlluceValgoPiedeDx") != null && bool.TryParse(xElement.Element("AlluceValgoPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("AlluceValgoPiedeDx").Value) : false);
				ProminenzeMetatarsaliDx= ((xElement.Element("ProminenzeMetatarsaliPiedeDx") != null && bool.TryParse(xElement.Element("ProminenzeMetatarsaliPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("ProminenzeMetatarsaliPiedeDx").Value) : false);
				altroDeformitaDx= ((xElement.Element("AltroDeformitaPiedeDx") != null) ? xElement.Element("AltroDeformitaPiedeDx").Value : string.Empty);
				monofilamentoDx= ((xElement.Element("NeuropatiaMonofilamentoPiedeDx") != null && bool.TryParse(xElement.Element("NeuropatiaMonofilamentoPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("NeuropatiaMonofilamentoPiedeDx").Value) : false);
				// No parse check runs on this text, so a string field never falls back because of
				// its content; only a missing element gives the empty string.
				diapasonDx= ((xElement.Element("DiapasonPiedeDx") != null) ? xElement.Element("DiapasonPiedeDx").Value : string.Empty);
				riflessoAchilleoDx= ((xElement.Element("RiflessoAchilleoPiedeDx") != null) ? xElement.Element("RiflessoAchilleoPiedeDx").Value : string.Empty);
				arteriaTibialeDx= ((xElement.Element("PolsiArteriaTibialePiedeDx") != null && bool.TryParse(xElement.Element("PolsiArteriaTibialePiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PolsiArteriaTibialePiedeDx").Value) : false);
				arteriaPedidiaDx= ((xElement.Element("PolsiArteriaPedidiaPiedeDx") != null && bool. TryParse(xElement.Element("PolsiArteriaPedidiaPiedeDx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PolsiArteriaPedidiaPiedeDx").Value) : false);
				abiDx= ((xElement.Element("AbiPiedeDx") != null) ? xElement.Element("AbiPiedeDx").Value : string.Empty);
				// Sx reads start here and mirror the Dx lines above one for one.
				cuteSeccaSx= ((xElement.Element("CuteSeccaPiedeSx") != null && bool.TryParse(xElement.Element("CuteSeccaPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("CuteSeccaPiedeSx").Value) : false);
				distrofiaUnghieSx= ((xElement.Element("DistrofiaUnghiePiedeSx") != null && bool.TryParse(xElement.Element("DistrofiaUnghiePiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("DistrofiaUnghiePiedeSx").Value) : false);
				infezioniSx= ((xElement.Element("InfezioniPiedeSx") != null && bool.TryParse(xElement.Element("InfezioniPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("InfezioniPiedeSx").Value) : false);
				ulcereSx= ((xElement.Element("UlcerePiedeSx") != null && bool.TryParse(xElement.Element("UlcerePiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("UlcerePiedeSx").Value) : false);
				ulcereCicatrizzateSx= ((xElement.Element("UlcereCicatrizzatePiedeSx") != null && bool.TryParse(xElement.Element("UlcereCicatrizzatePiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("UlcereCicatrizzatePiedeSx").Value) : false);
				amputazioniSx= ((xElement.Element("AmputazionePiedeSx") != null && bool.TryParse(xElement.Element("AmputazionePiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("AmputazionePiedeSx").Value) : false);
				altroCuteSx= ((xElement.Element("AltroCutePiedeSx") != null) ? xElement.Element("AltroCutePiedeSx").Value : string.Empty);
				callositaSx= ((xElement.Element("CallositaPiedeSx") != null && bool.TryParse(xElement.Element("CallositaPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("CallositaPiedeSx").Value) : false);
				piedePiattoSx= ((xElement.Element("PiedePiattoSx") != null && bool.TryParse(xElement.Element("PiedePiattoSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PiedePiattoSx").Value) : false);
				piedeCavoSx= ((xElement.Element("PiedeCavoSx") != null && bool.TryParse(xElement.Element("PiedeCavoSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PiedeCavoSx").Value) : false);
				deformitaDitaSx= ((xElement.Element("DeformitaDitaPiedeSx") != null && bool.TryParse(xElement.Element("DeformitaDitaPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("DeformitaDitaPiedeSx").Value) : false);
				alluceValgoSx= ((xElement.Element("AlluceValgoPiedeSx") != null && bool.TryParse(xElement.Element("AlluceValgoPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("AlluceValgoPiedeSx").Value) : false);
				ProminenzeMetatarsaliSx= ((xElement.Element("ProminenzeMetatarsaliPiedeSx") != null && bool.TryParse(xElement.Element("ProminenzeMetatarsaliPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("ProminenzeMetatarsaliPiedeSx").Value) : false);
				altroDeformitaSx= ((xElement.Element("AltroDeformitaPiedeSx") != null) ? xElement.Element("AltroDeformitaPiedeSx").Value : string.Empty);
				monofilamentoSx= ((xElement.Element("NeuropatiaMonofilamentoPiedeSx") != null && bool.TryParse(xElement.Element("NeuropatiaMonofilamentoPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("NeuropatiaMonofilamentoPiedeSx").Value) : false);
				diapasonSx= ((xElement.Element("DiapasonPiedeSx") != null) ? xElement.Element("DiapasonPiedeSx").Value : string.Empty);
				riflessoAchilleoSx= ((xElement.Element("RiflessoAchilleoPiedeSx") != null) ? xElement.Element("RiflessoAchilleoPiedeSx").Value : string.Empty);
				arteriaTibialeSx= ((xElement.Element("PolsiArteriaTibialePiedeSx") != null && bool.TryParse(xElement.Element("PolsiArteriaTibialePiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PolsiArteriaTibialePiedeSx").Value) : false);
				arteriaPedidiaSx= ((xElement.Element("PolsiArteriaPedidiaPiedeSx") != null && bool.TryParse(xElement.Element("PolsiArteriaPedidiaPiedeSx").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PolsiArteriaPedidiaPiedeSx").Value) : false);
				abiSx= ((xElement.Element("AbiPiedeSx") != null) ? xElement.Element("AbiPiedeSx").Value : string.Empty);
				calzature= ((xElement.Element("Calzature") != null) ? xElement.Element("Calzature").Value : string.Empty);
				// The two instruction flags use the bool rule; their element names end in
				// CuraPiedi rather than Dx or Sx.
				precedentiIstruzioni= ((xElement.Element("PrecedentiIstruzioniCuraPiedi") != null && bool.TryParse(xElement.Element("PrecedentiIstruzioniCuraPiedi").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("PrecedentiIstruzioniCuraPiedi").Value) : false);
				// Last read; once it runs with a non-null xElement, no field is left null.
				istruzionePreventiva= ((xElement.Element("IstruzioniCuraPreventivaPiedi") != null && bool.TryParse(xElement.Element("IstruzioniCuraPreventivaPiedi").Value, out flag)) ? System.Convert.ToBoolean(xElement.Element("IstruzioniCuraPreventivaPiedi").Value) : false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the exam under the element names that the XML constructor reads, for the card
		/// builders of QuickDiabeteForm.
		/// </summary>
		public XElement CreaEsameObiettivoPiedeXML()
		{
			// Emits one child per field in field order, Dx first, then Sx, then the three
			// exam-wide ones. LINQ to XML writes bool content as "true" or "false", which
			// bool.TryParse reads back; a null string field, possible after a failed read or a
			// null set, adds no text, so its element is empty and reads back as "".
			return new XElement("EsameObiettivoPiede",
				new XElement("CuteSeccaPiedeDx", cuteSeccaDx),
				new XElement("DistrofiaUnghiePiedeDx", distrofiaUnghieDx),
				new XElement("InfezioniPiedeDx", infezioniDx),
				new XElement("UlcerePiedeDx", ulcereDx),
				new XElement("UlcereCicatrizzatePiedeDx", ulcereCicatrizzateDx),
				new XElement("AmputazionePiedeDx", amputazioniDx),
				new XElement("AltroCutePiedeDx", altroCuteDx),
				new XElement("CallositaPiedeDx", callositaDx),
				new XElement("PiedePiattoDx", piedePiattoDx),
				new XElement("PiedeCavoDx", piedeCavoDx),
				new XElement("DeformitaDitaPiedeDx", deformitaDitaDx),
				new XElement("AlluceValgoPiedeDx", alluceValgoDx),
				new XElement("ProminenzeMetatarsaliPiedeDx", ProminenzeMetatarsaliDx),
				new XElement("AltroDeformitaPiedeDx", altroDeformitaDx),
				new XElement("NeuropatiaMonofilamentoPiedeDx", monofilamentoDx),
				new XElement("DiapasonPiedeDx", diapasonDx),
				new XElement("RiflessoAchilleoPiedeDx", riflessoAchilleoDx),
				new XElement("PolsiArteriaTibialePiedeDx", arteriaTibialeDx),
				new XElement("PolsiArteriaPedidiaPiedeDx", arteriaPedidiaDx),
				new XElement("AbiPiedeDx", abiDx),
				new XElement("CuteSeccaPiedeSx", cuteSeccaSx),
				new XElement("DistrofiaUnghiePiedeSx", distrofiaUnghieSx),
				new XElement("InfezioniPiedeSx", infezioniSx),
				new XElement("UlcerePiedeSx", ulcereSx),
				new XElement("UlcereCicatrizzatePiedeSx", ulcereCicatrizzateSx),
				new XElement("AmputazionePiedeSx", amputazioniSx),
				new XElement("AltroCutePiedeSx", altroCuteSx),
				new XElement("CallositaPiedeSx", callositaSx),
				new XElement("PiedePiattoSx", piedePiattoSx),
				new XElement("PiedeCavoSx", piedeCavoSx),
				new XElement("DeformitaDitaPiedeSx", deformitaDitaSx),
				new XElement("AlluceValgoPiedeSx", alluceValgoSx),
				new XElement("ProminenzeMetatarsaliPiedeSx", ProminenzeMetatarsaliSx),
				new XElement("AltroDeformitaPiedeSx", altroDeformitaSx),
				new XElement("NeuropatiaMonofilamentoPiedeSx", monofilamentoSx),
				new XElement("DiapasonPiedeSx", diapasonSx),
				new XElement("RiflessoAchilleoPiedeSx", riflessoAchilleoSx),
				new XElement("PolsiArteriaTibialePiedeSx", arteriaTibialeSx),
				new XElement("PolsiArteriaPedidiaPiedeSx", arteriaPedidiaSx),
				new XElement("AbiPiedeSx", abiSx),
				new XElement("Calzature", calzature),
				new XElement("PrecedentiIstruzioniCuraPiedi", precedentiIstruzioni),
				new XElement("IstruzioniCuraPreventivaPiedi", istruzionePreventiva));
		}

		// Properties for the bindings of QuickLightPiedeDiabetico.xaml; each reads and writes its field.
		public bool CuteSeccaDx { get { return cuteSeccaDx; } set { cuteSeccaDx = value; } }
		/// <summary>
		/// No property validates or raises a change notification, so a value set here from code
		/// reaches a bound control only when the binding reads again.
		/// </summary>
		public bool DistrofiaUnghieDx { get { return distrofiaUnghieDx; } set { distrofiaUnghieDx = value; } }
		public bool InfezioniDx { get { return infezioniDx; } set { infezioniDx = value; } }
		public bool UlcereDx { get { return ulcereDx; } set { ulcereDx = value; } }
		public bool UlcereCicatrizzateDx { get { return ulcereCicatrizzateDx; } set { ulcereCicatrizzateDx = value; } }
		public bool AmputazioniDx { get { return amputazioniDx; } set { amputazioniDx = value; } }
		/// <summary>
		/// String setters accept null; the writer then produces an empty element for that field.
		/// </summary>
		public string AltroCuteDx { get { return altroCuteDx; } set { altroCuteDx = value; } }
		public bool CallositaDx { get { return callositaDx; } set { callositaDx = value; } }
		public bool PiedePiattoDx { get { return piedePiattoDx; } set { piedePiattoDx = value; } }
		public bool PiedeCavoDx { get { return piedeCavoDx; } set { piedeCavoDx = value; } }
		public bool DeformitaDitaDx { get { return deformitaDitaDx; } set { deformitaDitaDx = value; } }
		public bool AlluceValgoDx { get { return alluceValgoDx; } set { alluceValgoDx = value; } }
		/// <summary>
		/// Exposes the capitalised field ProminenzeMetatarsaliDx under a shorter name, so a rename
		/// must keep property, field and element name in step.
		/// </summary>
		public bool ProminenzeDx { get { return ProminenzeMetatarsaliDx; } set { ProminenzeMetatarsaliDx = value; } }
		public string AltroDeformitaDx { get { return altroDeformitaDx; } set { altroDeformitaDx = value; } }
		public bool MonofilamentoDx { get { return monofilamentoDx; } set { monofilamentoDx = value; } }
		public string DiapasonDx { get { return diapasonDx; } set { diapasonDx = value; } }
		public string RiflessoAchilleoDx { get { return riflessoAchilleoDx; } set { riflessoAchilleoDx = value; } }
		public bool ArteriaTibialeDx { get { return arteriaTibialeDx; } set { arteriaTibialeDx = value; } }
		public bool ArteriaPedidiaDx { get { return arteriaPedidiaDx; } set { arteriaPedidiaDx = value; } }
		public string AbiDx { get { return abiDx; } set { abiDx = value; } }
		/// <summary>
		/// Sx properties mirror the Dx ones above.
		/// </summary>
		public bool CuteSeccaSx { get { return cuteSeccaSx; } set { cuteSeccaSx = value; } }
		public bool DistrofiaUnghieSx { get { return distrofiaUnghieSx; } set { distrofiaUnghieSx = value; } }
		public bool InfezioniSx { get { return infezioniSx; } set { infezioniSx = value; } }
		public bool UlcereSx { get { return ulcereSx; } set { ulcereSx = value; } }
		public bool UlcereCicatrizzateSx { get { return ulcereCicatrizzateSx; } set { ulcereCicatrizzateSx = value; } }
		public bool AmputazioniSx { get { return amputazioniSx; } set { amputazioniSx = value; } }
		public string AltroCuteSx { get { return altroCuteSx; } set { altroCuteSx = value; } }
		public bool CallositaSx { get { return callositaSx; } set { callositaSx = value; } }
		public bool PiedePiattoSx { get { return piedePiattoSx; } set { piedePiattoSx = value; } }
		public bool PiedeCavoSx { get { return piedeCavoSx; } set { piedeCavoSx = value; } }
		public bool DeformitaDitaSx { get { return deformitaDitaSx; } set { deformitaDitaSx = value; } }
		public bool AlluceValgoSx { get { return alluceValgoSx; } set { alluceValgoSx = value; } }
		/// <summary>
		/// Like ProminenzeDx, exposes the capitalised field ProminenzeMetatarsaliSx under a shorter
		/// name.
		/// </summary>
		public bool ProminenzeSx { get { return ProminenzeMetatarsaliSx; } set { ProminenzeMetatarsaliSx = value; } }
		public string AltroDeformitaSx { get { return altroDeformitaSx; } set { altroDeformitaSx = value; } }
		public bool MonofilamentoSx { get { return monofilamentoSx; } set { monofilamentoSx = value; } }
		public string DiapasonSx { get { return diapasonSx; } set { diapasonSx = value; } }
		public string RiflessoAchilleoSx { get { return riflessoAchilleoSx; } set { riflessoAchilleoSx = value; } }
		public bool ArteriaTibialeSx { get { return arteriaTibialeSx; } set { arteriaTibialeSx = value; } }
		public bool ArteriaPedidiaSx { get { return arteriaPedidiaSx; } set { arteriaPedidiaSx = value; } }
		public string AbiSx { get { return abiSx; } set { abiSx = value; } }
		/// <summary>
		/// Calzature and the two instruction properties act on the exam-wide fields and have no Dx
		/// or Sx twin.
		/// </summary>
		public string Calzature { get { return calzature; } set { calzature = value; } }
		public bool PrecedentiIstruzioni { get { return precedentiIstruzioni; } set { precedentiIstruzioni = value; } }
		public bool IstruzionePreventiva { get { return istruzionePreventiva; } set { istruzionePreventiva = value; } }
	}
}
