/*
 * Builds the record filters for the audit window: boolean predicates that each look at one XML
 * record (XElement) and decide whether it counts toward a report section. The base predicates
 * check that the needed clinical values are present and numeric, and that the diagnosis or the
 * smoking flag is right. The specific predicates narrow records to the current patient, matched by
 * tax code, and in some variants also to records whose author is the current physician. Within
 * each section, records are then split by the ArruolatoELL and ArruolatoSpiga flags into enrolled
 * and not-enrolled sets. The predicates read the shared fields assistito, medico and scheda, so
 * the caller must set those fields before using any predicate, for example as a LINQ Where
 * argument.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Web;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Schema;


using System.Windows;
using System.Windows.Threading;

using System.Timers;
using System.Net.NetworkInformation;
using System.IO.Packaging;
using System.Net.Mail;

using System.Runtime;

using System.Windows.Controls;
using CarlosAg.ExcelXmlWriter;

using ZedGraph;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        // What the predicates below read: the patient being filtered, the grouped record of
        // CalcolaPerformanceSIMG and the TryParse targets (medico is the field of Audit.cs).
        private Assistito assistito;
        /// <summary>
        /// Grouped record that FilterByNomeCognomeCodicePazienteSchedaAccessoUrgenteSpiga compares
        /// against. Inside the XElement predicates, the parameter also named scheda hides this
        /// field, so there scheda always means the XML record.
        /// </summary>
        private AssistitoConteggio<string, string, string, int> scheda;
        /// <summary>
        /// Receives the out value of every bool.TryParse below. Only TryParse's return value
        /// affects a predicate's result, and each call overwrites whatever the previous call stored
        /// here.
        /// </summary>
        private bool resultTryBoolean;
        /// <summary>
        /// Receives the out value of every double.TryParse below. With no culture argument, parsing
        /// follows the current thread culture, so whether "7,2" or "7.2" counts as numeric depends
        /// on the machine's settings.
        /// </summary>
        private double resultTryDouble;

        #region funzioni di utilita'
            #region funzioni scheda base
            /// <summary>
            /// Passes a record that has parseable HbA1c and LDL values and a diabetes diagnosis.
            /// The values are checked only for being numbers, not for range, so "0" or "-5" also
            /// pass.
            /// </summary>
            public bool hasBaseDataAccessoUrgenteSpiga(XElement scheda)
            {
                // Each element is null-checked before its Value is read, and && short-circuits, so
                // a missing element gives false rather than an exception. The diagnosis must match
                // in full after upper-casing: "Diabete Mellito" passes, but "Diabete mellito tipo
                // 2" or a value with a leading space fails.
                return (scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) && scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) &&
                         scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO");
            }
            /// <summary>
            /// Has the same lab and diagnosis conditions as hasBaseDataAccessoUrgenteSpiga, and
            /// also requires the smoker flag to be true.
            /// </summary>
            public bool hasBaseDataElencoLegaSigarette(XElement scheda)
            {
                // The Fumo text must parse as a boolean. bool.TryParse accepts "True" or "false"
                // in any letter case, but "1", "si" or an empty value fail and make the whole
                // predicate false. Once parsing succeeds, Convert.ToBoolean gives the same value,
                // so only a true flag passes.
                return scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) && scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) &&
                         scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO" &&
                          scheda.Element("Fumo") != null && bool.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("Fumo").Value);
            }
            /// <summary>
            /// Checks blood pressure instead of lab values: both PAS and PAD must be numeric, plus
            /// the diabetes diagnosis. Smoking is not read.
            /// </summary>
            public bool hasBaseDataElencoPressione(XElement scheda)
            {
                // There is no range check, so PAS "0" with PAD "300" passes. An empty element
                // fails, because double.TryParse rejects "".
                return scheda.Element("PAS") != null && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) && scheda.Element("PAD") != null && double.TryParse(scheda.Element("PAD").Value, out resultTryDouble) && scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO";
            }
            /// <summary>
            /// Works like the smoking-list predicate but without LDL: it needs a numeric HbA1c, the
            /// diabetes diagnosis and a true smoker flag.
            /// </summary>
            public bool hasBaseDataConsolidatoSpigaFumo(XElement scheda)
            {
                // Example: HbA1c "7.1", diagnosis "diabete mellito" and Fumo "True" pass. The same
                // record with Fumo "False", or with no Fumo element, fails.
                return (scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                         scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO" &&
                          scheda.Element("Fumo") != null && bool.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("Fumo").Value));
            }
            /// <summary>
            /// Unlike the other base predicates, this one has no diagnosis check. It needs a
            /// numeric Microalbuminuria value and at least one drug whose code qualifies.
            /// </summary>
            public bool hasBaseDataConsolidatoSpigaMicro(XElement scheda)
            {
                // The drug list is examined only after the microalbuminuria value parses.
                // Otherwise control falls through to the final return false.
                if (scheda.Element("Microalbuminuria") != null && double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble))
                {
                    // Elements("Farmaci").Elements("Farmaco") collects drugs from every Farmaci
                    // child, not just the first. Contains is an ordinal, case-sensitive substring
                    // test, so "c09a" in lower case fails, while a code that holds the text
                    // anywhere passes. Any stops at the first match and returns false for an empty
                    // list.
                    return (scheda.Elements("Farmaci").Elements("Farmaco").Any(farmaco => farmaco.Element("codice_atc_significativo") != null && (farmaco.Element("codice_atc_significativo").Value.Contains("C09A") || farmaco.Element("codice_atc_significativo").Value.Contains("C09B"))));
                }
                // Reached when Microalbuminuria is missing or not numeric, whatever drugs are
                // listed.
                return false;
            }
            #endregion 
            #region funzioni scheda con specifiche filtri arruolati
            #region accesso urgente spiga
            /// <summary>
            /// This predicate reads the instance fields medico and assistito, so both must be set
            /// before it runs. The author and the tax code must always match exactly,
            /// case-sensitive. After that, the record passes if it is enrolled in neither ELL nor
            /// Spiga and its diagnosis is "diabete mellito" in any case. An enrolled record never
            /// passes.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiEllMedicoSchedaNonArruolata_SpigaMedicoNonArruolata(XElement scheda)
            {
                // An absent flag counts as not enrolled. A flag that is present but cannot be
                // parsed, such as "1" or "", makes its enrollment clause false, so that record
                // fails even though it is not marked as enrolled. The diagnosis here is
                // lower-cased and compared with a lower-case literal, which matches the same
                // inputs as the upper-case test in the base predicates.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                        scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                        (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            /// <summary>
            /// Passes the current patient's records written by medico whose ELL flag is true. The
            /// Spiga flag and the diagnosis are not read, so a record enrolled in both programmes
            /// passes here and in the Spiga counterpart too.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiEllMedicoSchedaArruolata(XElement scheda)
            {
                // The checks run in order: author, then tax code, then flag. Because of
                // short-circuiting, assistito is only dereferenced once the author matches.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga counterpart of the ELL physician predicate above, with the same author and
            /// patient conditions.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiSpiga_MedicoSchedaArruolata(XElement scheda)
            {
                // Example: Autore equal to medico, a matching CodiceFiscale and ArruolatoSpiga
                // "true" give true. "False" gives false, and an absent flag also gives false,
                // whereas in the not-enrolled variants an absent flag means not enrolled.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// Drops the author condition, so an ELL-enrolled record for the patient passes whoever
            /// wrote it.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiSchedaArruolata(XElement scheda)
            {
                // medico is never read here, so this predicate works even if no physician has been
                // set. assistito must still be set.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga counterpart of the author-free ELL predicate.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiSpigaSchedaArruolata(XElement scheda)
            {
                // The tax codes are compared with string ==, which is ordinal and case-sensitive,
                // so a code stored in lower case does not match an upper-case one.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// The grouping is the same as in the physician variant, without the author check.
            /// Diabetic records enrolled in neither programme pass.
            /// </summary>
            public bool hasSpecificDataAccessoUrgenteSpigaAssistitiSchedaNonArruolata(XElement scheda)
            {
                // Example: no ArruolatoELL element, ArruolatoSpiga "False" and diagnosis "DIABETE
                // MELLITO" pass. Changing ArruolatoSpiga to "True" fails, and so does changing it
                // to "yes", because it no longer parses.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            #endregion
            #region elenco lega sigarette
            /// <summary>
            /// Applies exactly the conditions of the ELL physician predicate in the urgent-access
            /// section. The smoking requirement of this list is enforced only by
            /// hasBaseDataElencoLegaSigarette.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiELLMedicoSchedaArruolata(XElement scheda)
            {
                // Neither the diagnosis nor the Fumo flag is read here. A caller wanting only
                // smokers must also apply the base predicate to the same record.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga physician variant for the smoking list; it behaves the same as its
            /// urgent-access counterpart.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiSpigaMedicoSchedaArruolata(XElement scheda)
            {
                // ArruolatoSpiga must be present, parse and be true. The ELL flag is ignored, so a
                // record in both programmes also passes the ELL variant.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// Author and patient must match. The record then passes if it is enrolled in neither
            /// programme and its diagnosis is diabetes mellitus.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiELLMedicoSchedaNonArruolata(XElement scheda)
            {
                // The enrollment clause is two ANDed tests, one per programme. Each test passes on
                // an absent flag or on a parseable false value, so both programmes must be ruled
                // out before the diagnosis is checked.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                        scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                        (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            /// <summary>
            /// ELL-enrolled records of the patient from any author; the same logic as the
            /// author-free urgent-access version.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiELLSchedaArruolata(XElement scheda)
            {
                // The record's own enrollment flag decides the result; the Assistito object
                // contributes only its tax code.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga-enrolled records of the patient from any author.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiSpigaSchedaArruolata(XElement scheda)
            {
                // A flag written as " true" with spaces still parses, since bool.TryParse trims
                // white space. "truee" fails.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// This matches on the patient tax code only. A record passes if it is in neither
            /// programme and carries the diabetes diagnosis.
            /// </summary>
            public bool hasSpecificDataElencoLegaSigaretteAssititiSchedaNonArruolata(XElement scheda)
            {
                // The set this returns does not overlap with the two enrolled predicates above,
                // because every record it admits has neither flag true. A record with an
                // unparseable flag falls into none of the three.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            #endregion
            #region consolidato Spiga fumo
            /// <summary>
            /// ELL physician variant for the Spiga smoking summary; the smoker and HbA1c conditions
            /// come only from hasBaseDataConsolidatoSpigaFumo.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiELLMedicoSchedaArruolata(XElement scheda)
            {
                // Matches author and tax code before the flag, so records of other patients are
                // excluded whatever their enrollment.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga physician variant for the smoking summary.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiSpigaMedicoSchedaArruolata(XElement scheda)
            {
                // The three conditions, author, patient and Spiga flag true, must all hold. Any
                // missing element yields false.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// Only diabetic records outside both programmes pass; an enrolled record never does.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiELLMedicoSchedaNonArruolata(XElement scheda)
            {
                // A record with the diabetes diagnosis but ArruolatoELL "True" is excluded here
                // even when ArruolatoSpiga is false.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                        scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                        (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            /// <summary>
            /// ELL-enrolled records of the patient, author not checked.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiELLSchedaArruolata(XElement scheda)
            {
                // The diagnosis is not required here, so an enrolled record with another diagnosis
                // still passes.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga-enrolled records of the patient, author not checked.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiSpigaSchedaArruolata(XElement scheda)
            {
                // Example: CodiceFiscale matching assistito and ArruolatoSpiga "TRUE" pass,
                // because bool parsing ignores letter case.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// This has no author condition. It admits a record when it is in neither programme and
            /// the diagnosis is diabetes mellitus.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaFumoAssititiSchedaNonArruolata(XElement scheda)
            {
                // Needs both assistito set and the diagnosis element present. A record with no
                // DiagnosiStadiazione fails even if it is in neither programme.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            #endregion
            #region consolidato Spiga micro
            /// <summary>
            /// ELL physician variant for the microalbuminuria summary. The Microalbuminuria and
            /// drug tests come only from hasBaseDataConsolidatoSpigaMicro.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiELLMedicoSchedaArruolata(XElement scheda)
            {
                // Only enrollment is tested here, and hasBaseDataConsolidatoSpigaMicro has no
                // diagnosis check either, so a diagnosis filter must come from elsewhere if one is
                // needed.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga physician variant for the microalbuminuria summary.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiSpigaMedicoSchedaArruolata(XElement scheda)
            {
                // A missing Autore element ends the test before medico is compared, so records
                // with no author never pass the physician variants.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                       scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// Author and patient must match. The record then passes if it is enrolled in neither
            /// programme and carries the diabetes diagnosis.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiELLMedicoSchedaNonArruolata(XElement scheda)
            {
                // Unlike its enrolled siblings in this section, this one does require the diabetes
                // diagnosis.
                return scheda.Element("Autore") != null && scheda.Element("Autore").Value == this.medico &&
                        scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                        (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            /// <summary>
            /// ELL-enrolled records of the patient, author not checked.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiELLSchedaArruolata(XElement scheda)
            {
                // Behaves the same as the author-free ELL predicates in the other sections.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoELL").Value);
            }
            /// <summary>
            /// Spiga-enrolled records of the patient, author not checked.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiSpigaSchedaArruolata(XElement scheda)
            {
                // Records whose ArruolatoSpiga is "False" fail here and may pass the not-enrolled
                // variant below, if ELL is also not set and the diagnosis matches.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value);
            }
            /// <summary>
            /// This matches on the patient tax code only. A record passes if it is in neither
            /// programme and its diagnosis is diabetes mellitus.
            /// </summary>
            public bool hasSpecificDataConsolidatoSpigaMicroAssititiSchedaNonArruolata(XElement scheda)
            {
                // Example: ArruolatoELL "false", no ArruolatoSpiga and diagnosis "diabete mellito"
                // pass. The same record with diagnosis "diabete" fails, because the full text must
                // match.
                return scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == assistito.CodiceFiscale &&
                       (((scheda.Element("ArruolatoELL") == null || (scheda.Element("ArruolatoELL") != null && bool.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value))) &&
                        (scheda.Element("ArruolatoSpiga") == null || (scheda.Element("ArruolatoSpiga") != null && bool.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) && !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)))) && (scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"));
            }
            #endregion
            #endregion
            #region funzioni scheda funzioni sui repository
            /// <summary>
            /// Predicate over Assistito objects that keeps those sharing the current patient's tax
            /// code.
            /// </summary>
            public bool FilterByCodiceFiscaleAssistito(Assistito a)
            {
                // this.assistito must be set before this runs. The comparison is ordinal and
                // case-sensitive, and two patients that both have a null tax code compare as
                // equal.
                return a.CodiceFiscale == this.assistito.CodiceFiscale;
            }
            /// <summary>
            /// Here the parameter named assistito is an XML element and hides the field of the same
            /// name. The comparison values come from the grouped scheda field.
            /// </summary>
            public bool FilterByNomeCognomeCodicePazienteSchedaAccessoUrgenteSpiga(XElement assistito)
            {
                // Element Value is read without null checks, so a record missing Nome, Cognome or
                // CodicePaziente throws NullReferenceException instead of returning false. All
                // three fields must match exactly, including letter case.
                return assistito.Element("Nome").Value == this.scheda.nome && assistito.Element("Cognome").Value == this.scheda.cognome && assistito.Element("CodicePaziente").Value == this.scheda.codicePaziente;
            }
            #endregion
        #endregion
    }
}
