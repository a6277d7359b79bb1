/*
 * Holds one prescribed drug read from an XML element. The constructor copies each known child
 * element into a private field, using a default when the element is absent or unparsable.
 * Read-only properties expose those fields, adding date formatting and a "0" fallback for an empty
 * price.
 */
using System;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public class Farmaco
    {
        #region Dichiarazioni


        private DateTime dataPrescrizione;
        private string nomePrescrizione;
        private string nomePrincipioAttivo;
        private string codiceATCSignificativo;
        private bool farmacoContinuativo;
        private string tipoConcessione;
        private int quantita;
        private string prezzo;

        #endregion
        #region Costruttori


        /// <summary>
        /// Each child element is looked up by name. Text fields default to empty, the date to
        /// DateTime.MinValue, the flag to false and the quantity to 0. Any exception, for example
        /// from a null xElement, is swallowed; fields not yet assigned keep their type defaults.
        /// </summary>
        public Farmaco(XElement xElement)
        {
            try
            {
                bool fc;
                // The text is first checked with TryParse under the current culture and only then
                // parsed again. An unparsable value therefore becomes MinValue instead of
                // throwing.
                dataPrescrizione = xElement.Element("data_prescrizione") != null && DateTime.TryParse(xElement.Element("data_prescrizione").Value, out dataPrescrizione) ? DateTime.Parse(xElement.Element("data_prescrizione").Value) : DateTime.MinValue;
                nomePrescrizione = xElement.Element("nome_prescrizione") != null ? xElement.Element("nome_prescrizione").Value : string.Empty;
                nomePrincipioAttivo = xElement.Element("nome_principio_attivo") != null ? xElement.Element("nome_principio_attivo").Value : string.Empty;
                codiceATCSignificativo = xElement.Element("codice_atc_significativo") != null ? xElement.Element("codice_atc_significativo").Value : string.Empty;
                // bool.TryParse accepts only "true" or "false", ignoring case and surrounding
                // whitespace. Anything else, such as "1", yields false.
                farmacoContinuativo = xElement.Element("farmaco_continuativo") != null && bool.TryParse(xElement.Element("farmaco_continuativo").Value, out fc) ? Convert.ToBoolean(xElement.Element("farmaco_continuativo").Value) : false;
                tipoConcessione = xElement.Element("tipo_concessione") != null ? xElement.Element("tipo_concessione").Value : string.Empty;
                // Example: <quantita>3</quantita> gives 3, while "3.5", text beyond the int range,
                // or a missing element gives 0.
                quantita = xElement.Element("quantita") != null && int.TryParse(xElement.Element("quantita").Value, out quantita) ? Convert.ToInt32(xElement.Element("quantita").Value) : 0;
                prezzo = xElement.Element("prezzo") != null ? xElement.Element("prezzo").Value : "";
            }
            catch
            {
            }
        }


        #endregion
        #region Proprietà

        public DateTime DataPrescrizioneDateTime
        {
            get { return dataPrescrizione; }
        }

        public string DataPrescrizioneString
        {
            // The "/" in this format is replaced by the current culture's date separator. A
            // missing or unparsable date is shown as the formatted DateTime.MinValue.
            get { return dataPrescrizione.ToString("dd/MM/yyyy"); }
        }

        public string NomePrescrizione
        {
            get { return nomePrescrizione; }
        }

        public string NomePrincipioAttivo
        {
            get { return nomePrincipioAttivo; }
        }

        public string CodiceATCSignificativo
        {
            get { return codiceATCSignificativo; }
        }

        public bool FarmacoContinuativo
        {
            get { return farmacoContinuativo; }
        }

        public string TipoConcessione
        {
            get { return tipoConcessione; }
        }

        public int Quantita
        {
            get { return quantita; }
        }

        public string Prezzo
        {
            get {
                // Only an exactly empty price maps to "0". Any other text, including whitespace,
                // is returned unchanged.
                if (prezzo == string.Empty)
                {
                    return "0";
                }
                else
                {
                    return prezzo;
                } }
        }
        #endregion

       
    }
}
