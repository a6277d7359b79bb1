/*
 * Nested helpers for the Audit window that act as predicates over XML patient and visit elements,
 * meant for use as query filters. FiltroAssistito and FiltroAssistitoScheda match a patient
 * element against one grouped record by name, surname and patient code. FiltroScheda tests whether
 * a visit element carries a parsable value for a given measurement, and the "Recente" variants
 * also require a parsable visit date under a year old. FiltroScheda keeps the last parsed number
 * and date in public fields that each call overwrites, so a caller can read them right after a
 * test.
 */
using System;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        private sealed partial class FiltroAssistito
        {
            /// <summary>
            /// Must be set before CorrispondeAssistito is called, since that method reads its
            /// fields directly.
            /// </summary>
            public AssistitoConteggio<string, string, string, int> scheda;

            /// <summary>
            /// All three values must match exactly (ordinal, case-sensitive); a missing Nome,
            /// Cognome or CodicePaziente child makes .Value dereference null and throw.
            /// </summary>
            public bool CorrispondeAssistito(System.Xml.Linq.XElement assistito)
            {
                return assistito.Element("Nome").Value == scheda.nome && assistito.Element("Cognome").Value == scheda.cognome && assistito.Element("CodicePaziente").Value == scheda.codicePaziente;
            }
        }

        /// <summary>
        /// The checks differ only in the child element they read; each returns false unless that
        /// element exists and parses as a double with the current culture.
        /// </summary>
        private class FiltroScheda
        {
            /// <summary>
            /// Holds the number from the most recent successful parse; a failed TryParse sets it to
            /// 0.
            /// </summary>
            public double resultTryDouble;

            /// <summary>
            /// Holds the visit date parsed by the last "Recente" check that got that far.
            /// </summary>
            public System.DateTime resultTryDateTime;

            /// <summary>
            /// The date is tested only after the value parses, so a visit with no BMI is false
            /// whatever its date.
            /// </summary>
            public bool HaBmiRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("BMI") != null && double.TryParse(scheda.Element("BMI").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        // Age is measured from the current clock: a visit 200 days old gives 200 <
                        // 365, true; one exactly 365 days old is false; a future date gives a
                        // negative span and counts as recent.
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaCirconferenzaAddomeRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("CirconferenzaAddome") != null && double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaEmoglobinaGlicataRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaCreatininemiaRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("Creatininemia") != null && double.TryParse(scheda.Element("Creatininemia").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaMicroalbuminuriaRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("Microalbuminuria") != null && double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaPasRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("PAS") != null && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            public bool HaColesteroloLdlRecente(System.Xml.Linq.XElement scheda)
            {
                if (scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble))
                {
                    if (scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                    {
                        return System.DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Unlike the "Recente" checks, these ignore DataVisita, so an old visit with a valid
            /// value still passes.
            /// </summary>
            public bool HaEmoglobinaGlicata(System.Xml.Linq.XElement scheda)
            {
                return scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble);
            }

            public bool HaPas(System.Xml.Linq.XElement scheda)
            {
                return scheda.Element("PAS") != null && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble);
            }

            public bool HaColesteroloLdl(System.Xml.Linq.XElement scheda)
            {
                return scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble);
            }
        }

        /// <summary>
        /// Pairs a patient record with a FiltroScheda, so one object can carry both the patient
        /// match and the visit checks.
        /// </summary>
        private class FiltroAssistitoScheda
        {
            /// <summary>
            /// Not used by CorrispondeAssistito; it is stored only for a caller to reach through
            /// this object.
            /// </summary>
            public Audit.FiltroScheda filtroScheda;

            public AssistitoConteggio<string, string, string, int> scheda;

            /// <summary>
            /// Same matching rule as FiltroAssistito.CorrispondeAssistito, including the throw on a
            /// missing child element.
            /// </summary>
            public bool CorrispondeAssistito(System.Xml.Linq.XElement assistito)
            {
                return assistito.Element("Nome").Value == scheda.nome && assistito.Element("Cognome").Value == scheda.cognome && assistito.Element("CodicePaziente").Value == scheda.codicePaziente;
            }
        }
    }

    /// <summary>
    /// The record of CalcolaPerformanceSIMG's grouping (new { nome, cognome, codicePaziente, count }),
    /// under the name the filters give it.
    /// </summary>
    internal sealed class AssistitoConteggio<TNome, TCognome, TCodicePaziente, TCount>
    {
        /// <summary>
        /// Fields are public and mutable so a record can be filled by field assignment and compared
        /// directly by the filters above.
        /// </summary>
        public TNome nome;
        public TCognome cognome;
        public TCodicePaziente codicePaziente;
        public TCount count;
    }
}
