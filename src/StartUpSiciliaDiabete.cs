/*
 * Holds one record of forty-nine text values, built either blank through the parameterless
 * constructor or filled from an XML element whose direct children are looked up by name. Each
 * value is kept as a raw string with no parsing or conversion, so dates, yes/no answers and
 * classes stay in whatever textual form the source gave them. Both constructors leave every field
 * non-null. After that, each public property reads and writes its own field directly, with no
 * checks or side effects. Property names match the XML element names except Nascita and
 * Microalbuminuria.
 */
using System;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Object equality is not overridden, so two instances holding identical strings still compare
    /// unequal with == or Equals; compare property by property when checking whether two records
    /// match.
    /// </summary>
    public class StartUpSiciliaDiabete
    {
        /// <summary>
        /// Each field backs exactly one public property. Some field names differ from their
        /// property names (familiarita, ace, altri, ostacoli1, ostacoli2, classeIntensita), so
        /// searching by property name alone will not find the backing field.
        /// </summary>
        private String codiceMedico;
        private String medico;
        private String dataCompilazione;
        private String distretto;
        private String nascita;
        private String riferimento;
        private String viveSolo;
        private String autonomo;
        private String mobilita;
        private String visitaDiabetologia;
        private String fumo;
        private String ipertensione;
        private String dislipidemia;
        private String obesita;
        private String familiarita;
        private String sedentarieta;
        private String microalbuminuria;
        private String ricoveri;
        private String cardiopatia;
        private String ima;
        private String vasculopatia;
        private String tia;
        private String retinopatiaNonProliferativa;
        private String retinopatiaProliferativa;
        private String nefropatia;
        private String dialisi;
        private String polineuropatia;
        private String ulcerePiede;
        private String amputazioniMinori;
        private String amputazioniMaggiori;
        private String rivascolarizzazioneCoronarica;
        private String laserterapia;
        private String rivascolarizzazioneCarotidea;
        private String statine;
        private String ace;
        private String asa;
        private String metformina;
        private String acarbosio;
        private String tiazolidinedioni;
        private String sulfoniluree;
        private String incretine;
        private String insulina;
        private String arb;
        private String altri;
        private String ostacoli1;
        private String ostacoli2;
        private String capacitaAutogestione;
        private String classeIntensita;
        private String inserimentoGI;

        /// <summary>
        /// Sets all forty-nine fields to the empty string, so a getter on a fresh blank record
        /// never returns null until a setter stores null. An XML element with no matching children
        /// yields the same contents through the other constructor, so a blank record and one read
        /// from an empty element hold the same values.
        /// </summary>
        public StartUpSiciliaDiabete()
        {
            codiceMedico = "";
            medico = "";
            dataCompilazione = "";
            distretto = "";
            nascita = "";
            riferimento = "";
            viveSolo = "";
            autonomo = "";
            mobilita = "";
            visitaDiabetologia = "";
            fumo = "";
            ipertensione = "";
            dislipidemia = "";
            obesita = "";
            familiarita = "";
            sedentarieta = "";
            microalbuminuria = "";
            ricoveri = "";
            cardiopatia = "";
            ima = "";
            vasculopatia = "";
            tia = "";
            retinopatiaNonProliferativa = "";
            retinopatiaProliferativa = "";
            nefropatia = "";
            dialisi = "";
            polineuropatia = "";
            ulcerePiede = "";
            amputazioniMinori = "";
            amputazioniMaggiori = "";
            rivascolarizzazioneCoronarica = "";
            laserterapia = "";
            rivascolarizzazioneCarotidea = "";
            statine = "";
            ace = "";
            asa = "";
            metformina = "";
            acarbosio = "";
            tiazolidinedioni = "";
            sulfoniluree = "";
            incretine = "";
            insulina = "";
            arb = "";
            altri = "";
            ostacoli1 = "";
            ostacoli2 = "";
            capacitaAutogestione = "";
            classeIntensita = "";
            inserimentoGI = "";
        }

        /// <summary>
        /// Each field is filled by asking scheda for a direct child with the given name. If one
        /// exists its Value is taken, otherwise String.Empty. Element is called twice per field,
        /// once for the null test and once for the read. Names are matched exactly, case included,
        /// and with no namespace, so children in a namespace or nested deeper are not found. When a
        /// name repeats, the first child wins and later ones are ignored. Children not named here
        /// are skipped silently. scheda must not be null, because the first lookup would throw
        /// NullReferenceException.
        /// </summary>
        public StartUpSiciliaDiabete(System.Xml.Linq.XElement scheda)
        {
            // Value joins all text inside the element, nested text included, so
            // <CodiceMedico>12<b>3</b></CodiceMedico> gives "123". An empty <CodiceMedico/> gives
            // "", the same as a missing element, so the record cannot tell absent from blank.
            codiceMedico = scheda.Element("CodiceMedico") != null ? scheda.Element("CodiceMedico").Value : String.Empty;
            medico = scheda.Element("Medico") != null ? scheda.Element("Medico").Value : String.Empty;
            dataCompilazione = scheda.Element("DataCompilazione") != null ? scheda.Element("DataCompilazione").Value : String.Empty;
            distretto = scheda.Element("Distretto") != null ? scheda.Element("Distretto").Value : String.Empty;
            // The element read here is DataNascita, while the field and property are named nascita
            // and Nascita. Renaming either side means keeping this string in step by hand.
            nascita = scheda.Element("DataNascita") != null ? scheda.Element("DataNascita").Value : String.Empty;
            riferimento = scheda.Element("Riferimento") != null ? scheda.Element("Riferimento").Value : String.Empty;
            viveSolo = scheda.Element("ViveSolo") != null ? scheda.Element("ViveSolo").Value : String.Empty;
            autonomo = scheda.Element("Autonomo") != null ? scheda.Element("Autonomo").Value : String.Empty;
            mobilita = scheda.Element("Mobilita") != null ? scheda.Element("Mobilita").Value : String.Empty;
            visitaDiabetologia = scheda.Element("VisitaDiabetologia") != null ? scheda.Element("VisitaDiabetologia").Value : String.Empty;
            fumo = scheda.Element("Fumo") != null ? scheda.Element("Fumo").Value : String.Empty;
            ipertensione = scheda.Element("Ipertensione") != null ? scheda.Element("Ipertensione").Value : String.Empty;
            dislipidemia = scheda.Element("Dislipidemia") != null ? scheda.Element("Dislipidemia").Value : String.Empty;
            obesita = scheda.Element("Obesita") != null ? scheda.Element("Obesita").Value : String.Empty;
            // The field familiarita is filled from the element FamiliaritaMCV, which is also the
            // name of the property that exposes it.
            familiarita = scheda.Element("FamiliaritaMCV") != null ? scheda.Element("FamiliaritaMCV").Value : String.Empty;
            sedentarieta = scheda.Element("Sedentarieta") != null ? scheda.Element("Sedentarieta").Value : String.Empty;
            // The element name PresenzaMicroalbuminuria differs from the property name
            // Microalbuminuria. Input that uses the property name as its element name leaves this
            // field empty, and no error is raised.
            microalbuminuria = scheda.Element("PresenzaMicroalbuminuria") != null ? scheda.Element("PresenzaMicroalbuminuria").Value : String.Empty;
            ricoveri = scheda.Element("Ricoveri") != null ? scheda.Element("Ricoveri").Value : String.Empty;
            cardiopatia = scheda.Element("Cardiopatia") != null ? scheda.Element("Cardiopatia").Value : String.Empty;
            // IMA and TIA are matched in capitals, exactly as written. An element spelled Ima or
            // Tia does not match and leaves the field empty.
            ima = scheda.Element("IMA") != null ? scheda.Element("IMA").Value : String.Empty;
            vasculopatia = scheda.Element("Vasculopatia") != null ? scheda.Element("Vasculopatia").Value : String.Empty;
            tia = scheda.Element("TIA") != null ? scheda.Element("TIA").Value : String.Empty;
            retinopatiaNonProliferativa = scheda.Element("RetinopatiaNonProliferativa") != null ? scheda.Element("RetinopatiaNonProliferativa").Value : String.Empty;
            retinopatiaProliferativa = scheda.Element("RetinopatiaProliferativa") != null ? scheda.Element("RetinopatiaProliferativa").Value : String.Empty;
            nefropatia = scheda.Element("Nefropatia") != null ? scheda.Element("Nefropatia").Value : String.Empty;
            dialisi = scheda.Element("Dialisi") != null ? scheda.Element("Dialisi").Value : String.Empty;
            polineuropatia = scheda.Element("Polineuropatia") != null ? scheda.Element("Polineuropatia").Value : String.Empty;
            ulcerePiede = scheda.Element("UlcerePiede") != null ? scheda.Element("UlcerePiede").Value : String.Empty;
            amputazioniMinori = scheda.Element("AmputazioniMinori") != null ? scheda.Element("AmputazioniMinori").Value : String.Empty;
            amputazioniMaggiori = scheda.Element("AmputazioniMaggiori") != null ? scheda.Element("AmputazioniMaggiori").Value : String.Empty;
            rivascolarizzazioneCoronarica = scheda.Element("RivascolarizzazioneCoronarica") != null ? scheda.Element("RivascolarizzazioneCoronarica").Value : String.Empty;
            laserterapia = scheda.Element("Laserterapia") != null ? scheda.Element("Laserterapia").Value : String.Empty;
            rivascolarizzazioneCarotidea = scheda.Element("RivascolarizzazioneCarotidea") != null ? scheda.Element("RivascolarizzazioneCarotidea").Value : String.Empty;
            statine = scheda.Element("Statine") != null ? scheda.Element("Statine").Value : String.Empty;
            // The element AceInibitori fills the short field ace. The property keeps the long name
            // AceInibitori.
            ace = scheda.Element("AceInibitori") != null ? scheda.Element("AceInibitori").Value : String.Empty;
            asa = scheda.Element("Asa") != null ? scheda.Element("Asa").Value : String.Empty;
            metformina = scheda.Element("Metformina") != null ? scheda.Element("Metformina").Value : String.Empty;
            acarbosio = scheda.Element("Acarbosio") != null ? scheda.Element("Acarbosio").Value : String.Empty;
            tiazolidinedioni = scheda.Element("Tiazolidinedioni") != null ? scheda.Element("Tiazolidinedioni").Value : String.Empty;
            sulfoniluree = scheda.Element("Sulfoniluree") != null ? scheda.Element("Sulfoniluree").Value : String.Empty;
            incretine = scheda.Element("Incretine") != null ? scheda.Element("Incretine").Value : String.Empty;
            insulina = scheda.Element("Insulina") != null ? scheda.Element("Insulina").Value : String.Empty;
            arb = scheda.Element("Arb") != null ? scheda.Element("Arb").Value : String.Empty;
            // The element AltriAntiaggreganti fills the field altri, which the property of the
            // same long name exposes.
            altri = scheda.Element("AltriAntiaggreganti") != null ? scheda.Element("AltriAntiaggreganti").Value : String.Empty;
            // The two numbered elements are read independently. Either, both or neither may be
            // present, and each missing one becomes an empty string on its own.
            ostacoli1 = scheda.Element("OstacoliApprendimento1") != null ? scheda.Element("OstacoliApprendimento1").Value : String.Empty;
            ostacoli2 = scheda.Element("OstacoliApprendimento2") != null ? scheda.Element("OstacoliApprendimento2").Value : String.Empty;
            capacitaAutogestione = scheda.Element("CapacitaAutogestione") != null ? scheda.Element("CapacitaAutogestione").Value : String.Empty;
            // The element ClasseIntensitaCura fills the field classeIntensita. The text is stored
            // as given and is not checked against any list of allowed values.
            classeIntensita = scheda.Element("ClasseIntensitaCura") != null ? scheda.Element("ClasseIntensitaCura").Value : String.Empty;
            // This is the last lookup. Value is not trimmed, so spaces or line breaks around the
            // text inside InserimentoGI reach the field unchanged, as with every element above.
            inserimentoGI = scheda.Element("InserimentoGI") != null ? scheda.Element("InserimentoGI").Value : String.Empty;
        }

        /// <summary>
        /// Every property from here down has the same shape. The getter returns the stored string,
        /// and the setter stores whatever it receives, including null or an empty string, with no
        /// trimming or format check and nothing else in the object updated.
        /// </summary>
        public String CodiceMedico
        {
            get
            {
                return this.codiceMedico;
            }

            // A null assigned here is later returned as null by the getter. The non-null state
            // that both constructors set up holds only until some setter is given null.
            set
            {
                this.codiceMedico = value;
            }
        }

        public String Medico
        {
            get
            {
                return this.medico;
            }

            set
            {
                this.medico = value;
            }
        }

        /// <summary>
        /// The compilation date is kept as text. An invalid or differently formatted date is stored
        /// and returned unchanged, so any parsing must happen in the caller.
        /// </summary>
        public String DataCompilazione
        {
            get
            {
                return this.dataCompilazione;
            }

            set
            {
                this.dataCompilazione = value;
            }
        }

        public String Distretto
        {
            get
            {
                return this.distretto;
            }

            set
            {
                this.distretto = value;
            }
        }

        /// <summary>
        /// Exposes the value that the XML constructor read from the DataNascita element. The
        /// property name and element name differ here only.
        /// </summary>
        public String Nascita
        {
            get
            {
                return this.nascita;
            }

            set
            {
                this.nascita = value;
            }
        }

        public String Riferimento
        {
            get
            {
                return this.riferimento;
            }

            set
            {
                this.riferimento = value;
            }
        }

        public String ViveSolo
        {
            get
            {
                return this.viveSolo;
            }

            set
            {
                this.viveSolo = value;
            }
        }

        public String Autonomo
        {
            get
            {
                return this.autonomo;
            }

            set
            {
                this.autonomo = value;
            }
        }

        public String Mobilita
        {
            get
            {
                return this.mobilita;
            }

            set
            {
                this.mobilita = value;
            }
        }

        public String VisitaDiabetologia
        {
            get
            {
                return this.visitaDiabetologia;
            }

            set
            {
                this.visitaDiabetologia = value;
            }
        }

        public String Fumo
        {
            get
            {
                return this.fumo;
            }

            set
            {
                this.fumo = value;
            }
        }

        public String Ipertensione
        {
            get
            {
                return this.ipertensione;
            }

            set
            {
                this.ipertensione = value;
            }
        }

        public String Dislipidemia
        {
            get
            {
                return this.dislipidemia;
            }

            set
            {
                this.dislipidemia = value;
            }
        }

        public String Obesita
        {
            get
            {
                return this.obesita;
            }

            set
            {
                this.obesita = value;
            }
        }

        /// <summary>
        /// Reads and writes the field familiarita. This property name matches the XML element, not
        /// the field.
        /// </summary>
        public String FamiliaritaMCV
        {
            get
            {
                return this.familiarita;
            }

            set
            {
                this.familiarita = value;
            }
        }

        public String Sedentarieta
        {
            get
            {
                return this.sedentarieta;
            }

            set
            {
                this.sedentarieta = value;
            }
        }

        /// <summary>
        /// Backed by microalbuminuria, which the XML constructor fills from
        /// PresenzaMicroalbuminuria, not from an element named Microalbuminuria.
        /// </summary>
        public String Microalbuminuria
        {
            get
            {
                return this.microalbuminuria;
            }

            set
            {
                this.microalbuminuria = value;
            }
        }

        public String Ricoveri
        {
            get
            {
                return this.ricoveri;
            }

            set
            {
                this.ricoveri = value;
            }
        }

        public String Cardiopatia
        {
            get
            {
                return this.cardiopatia;
            }

            set
            {
                this.cardiopatia = value;
            }
        }

        /// <summary>
        /// The property name is all capitals and its backing field ima is lowercase, in the same
        /// way as TIA and tia below.
        /// </summary>
        public String IMA
        {
            get
            {
                return this.ima;
            }

            set
            {
                this.ima = value;
            }
        }

        public String Vasculopatia
        {
            get
            {
                return this.vasculopatia;
            }

            set
            {
                this.vasculopatia = value;
            }
        }

        /// <summary>
        /// Backed by the lowercase field tia. The element name TIA matches this property name
        /// exactly.
        /// </summary>
        public String TIA
        {
            get
            {
                return this.tia;
            }

            set
            {
                this.tia = value;
            }
        }

        public String RetinopatiaNonProliferativa
        {
            get
            {
                return this.retinopatiaNonProliferativa;
            }

            set
            {
                this.retinopatiaNonProliferativa = value;
            }
        }

        public String RetinopatiaProliferativa
        {
            get
            {
                return this.retinopatiaProliferativa;
            }

            set
            {
                this.retinopatiaProliferativa = value;
            }
        }

        public String Nefropatia
        {
            get
            {
                return this.nefropatia;
            }

            set
            {
                this.nefropatia = value;
            }
        }

        public String Dialisi
        {
            get
            {
                return this.dialisi;
            }

            set
            {
                this.dialisi = value;
            }
        }

        public String Polineuropatia
        {
            get
            {
                return this.polineuropatia;
            }

            set
            {
                this.polineuropatia = value;
            }
        }

        public String UlcerePiede
        {
            get
            {
                return this.ulcerePiede;
            }

            set
            {
                this.ulcerePiede = value;
            }
        }

        public String AmputazioniMinori
        {
            get
            {
                return this.amputazioniMinori;
            }

            set
            {
                this.amputazioniMinori = value;
            }
        }

        public String AmputazioniMaggiori
        {
            get
            {
                return this.amputazioniMaggiori;
            }

            set
            {
                this.amputazioniMaggiori = value;
            }
        }

        public String RivascolarizzazioneCoronarica
        {
            get
            {
                return this.rivascolarizzazioneCoronarica;
            }

            set
            {
                this.rivascolarizzazioneCoronarica = value;
            }
        }

        public String Laserterapia
        {
            get
            {
                return this.laserterapia;
            }

            set
            {
                this.laserterapia = value;
            }
        }

        public String RivascolarizzazioneCarotidea
        {
            get
            {
                return this.rivascolarizzazioneCarotidea;
            }

            set
            {
                this.rivascolarizzazioneCarotidea = value;
            }
        }

        public String Statine
        {
            get
            {
                return this.statine;
            }

            set
            {
                this.statine = value;
            }
        }

        /// <summary>
        /// Backed by the short field ace and filled from the AceInibitori element, which matches
        /// this property name.
        /// </summary>
        public String AceInibitori
        {
            get
            {
                return this.ace;
            }

            set
            {
                this.ace = value;
            }
        }

        public String Asa
        {
            get
            {
                return this.asa;
            }

            set
            {
                this.asa = value;
            }
        }

        public String Metformina
        {
            get
            {
                return this.metformina;
            }

            set
            {
                this.metformina = value;
            }
        }

        public String Acarbosio
        {
            get
            {
                return this.acarbosio;
            }

            set
            {
                this.acarbosio = value;
            }
        }

        public String Tiazolidinedioni
        {
            get
            {
                return this.tiazolidinedioni;
            }

            set
            {
                this.tiazolidinedioni = value;
            }
        }

        public String Sulfoniluree
        {
            get
            {
                return this.sulfoniluree;
            }

            set
            {
                this.sulfoniluree = value;
            }
        }

        public String Incretine
        {
            get
            {
                return this.incretine;
            }

            set
            {
                this.incretine = value;
            }
        }

        public String Insulina
        {
            get
            {
                return this.insulina;
            }

            set
            {
                this.insulina = value;
            }
        }

        public String Arb
        {
            get
            {
                return this.arb;
            }

            set
            {
                this.arb = value;
            }
        }

        /// <summary>
        /// Backed by the short field altri. Only the property name and the XML element name
        /// AltriAntiaggreganti match.
        /// </summary>
        public String AltriAntiaggreganti
        {
            get
            {
                return this.altri;
            }

            set
            {
                this.altri = value;
            }
        }

        /// <summary>
        /// OstacoliApprendimento1 and OstacoliApprendimento2 are separate slots with their own
        /// fields, ostacoli1 and ostacoli2. Nothing here links them, orders them or requires the
        /// second to be empty when the first is.
        /// </summary>
        public String OstacoliApprendimento1
        {
            get
            {
                return this.ostacoli1;
            }

            set
            {
                this.ostacoli1 = value;
            }
        }

        public String OstacoliApprendimento2
        {
            get
            {
                return this.ostacoli2;
            }

            set
            {
                this.ostacoli2 = value;
            }
        }

        public String CapacitaAutogestione
        {
            get
            {
                return this.capacitaAutogestione;
            }

            set
            {
                this.capacitaAutogestione = value;
            }
        }

        /// <summary>
        /// Backed by classeIntensita. The value stays free text, so callers that branch on it must
        /// handle empty strings and unexpected values themselves.
        /// </summary>
        public String ClasseIntensitaCura
        {
            get
            {
                return this.classeIntensita;
            }

            set
            {
                this.classeIntensita = value;
            }
        }

        /// <summary>
        /// The last property is a plain pass-through to inserimentoGI, the same as every other
        /// property in the class.
        /// </summary>
        public String InserimentoGI
        {
            get
            {
                return this.inserimentoGI;
            }

            set
            {
                this.inserimentoGI = value;
            }
        }

    }
}
