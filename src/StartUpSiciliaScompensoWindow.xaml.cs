/*
 * Pre-fills the StartUpSiciliaScompenso section of a patient's XML record and shows it in a
 * window, then hands the values entered in the window back to App.MainWindow when it closes. The
 * constructor first builds the XAML controls, then subscribes the closing handler, and then calls
 * RecuperoValori. RecuperoValori looks in ListaSchedeDiabete.xml under the user's Personal folder
 * for the latest earlier record with the same fiscal code that already has this section. If the
 * input already has the section, only its empty fields are filled from that record; if not, a new
 * section is built from it and appended. It then binds the window to the document through
 * DataContext. On closing, the text of each control goes into a StartUpSiciliaScompenso object,
 * which is passed on with the patient's identifying fields.
 */
using System;
using System.Linq;
using System.Web.Services;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for StartUpSiciliaScompenso.xaml
    /// </summary>
    public partial class StartUpSiciliaScompensoWindow : Window
    {
        /// <summary>
        /// Order matters here: InitializeComponent creates the named controls that the Closing
        /// handler reads, Attach subscribes that handler, and RecuperoValori prepares the document
        /// and assigns DataContext. A null document makes RecuperoValori throw inside its try, so
        /// the window opens with a null DataContext.
        /// </summary>
        public StartUpSiciliaScompensoWindow( XDocument schedaInput )
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            Attach();
            // The window shows the document as prepared here, so its content is complete before
            // the constructor returns.
            RecuperoValori( schedaInput );
            
        }

        /// <summary>
        /// The constructor is the only shown caller, so each window gets one subscription. Calling
        /// Attach again would run the handler, and the call to App.MainWindow, twice per close.
        /// </summary>
        private void Attach()
        {
            this.Closing += new System.ComponentModel.CancelEventHandler( StartUpSiciliaScompensoWindow_Closing );
        }


        /// <summary>
        /// Public and callable again after construction. It changes the passed document in place
        /// and reassigns DataContext, but does not touch the Closing subscription.
        /// </summary>
        public void RecuperoValori( XDocument schedaInput )
        {
            // CF stays empty when the record has no CodiceFiscale element, and an empty CF skips
            // every lookup in ListaSchedeDiabete.xml below.
            string CF = string.Empty;
            // Replaced before any use. If parsing fails, control leaves the try before the query
            // is built, so MinValue is never compared.
            DateTime dataVisita = DateTime.MinValue;
            // scheda and schedaInput are the same object reference, so every fill below changes
            // the caller's own document.
            XDocument scheda = schedaInput;
            // Any exception in this block ends the try at that point: a missing or malformed list
            // file, an unparseable DataVisita, or a child element absent from an existing section.
            // Edits made before it stay in the document, and DataContext is still assigned after
            // the catch.
            try
            {
                // The root element is treated as the patient record itself: CodiceFiscale,
                // DataVisita and the StartUpSiciliaScompenso section are all looked up as its
                // direct children.
                XElement assistito = schedaInput.Root;
                // The later comparisons with string.Empty mean an element that is present but
                // empty behaves the same as a missing one.
                CF = ( assistito.Element( "CodiceFiscale" ) != null ) ? assistito.Element( "CodiceFiscale" ).Value : string.Empty;
                // Without a DataVisita element the current time is used, so every earlier record
                // of the patient qualifies. Convert.ToDateTime parses with the current culture,
                // and text it cannot parse throws into the catch with nothing filled.
                dataVisita = ( assistito.Element( "DataVisita" ) != null ) ? Convert.ToDateTime( assistito.Element( "DataVisita" ).Value ) : DateTime.Now;
                // There are two paths: an existing section is only topped up where its fields are
                // empty, and a missing one is created from scratch.
                if( scheda.Root.Element( "StartUpSiciliaScompenso" ) != null )
                {
                    // Without a fiscal code no earlier record can be matched, so the existing
                    // section is left exactly as received.
                    if( CF != string.Empty )
                    {
                        // The EndsWith test keeps exactly one backslash between the Personal
                        // folder and the relative path. A folder ending in "\" gets "belraRio\..."
                        // appended directly; otherwise "\belraRio\..." is appended.
                        string fileListaSchedeDiabete = Environment.GetFolderPath( Environment.SpecialFolder.Personal ).EndsWith( "\\" ) ? Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + @"belraRio\QuickDiabete 2\ListaSchedeDiabete.xml" : Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + @"\belraRio\QuickDiabete 2\ListaSchedeDiabete.xml";

                        // The list file is read again on each call. If it is missing,
                        // XDocument.Load throws and the section stays as it was.
                        XDocument schede = XDocument.Load( fileListaSchedeDiabete );

                        // Only records of the same patient dated before this visit that already
                        // contain a StartUpSiciliaScompenso section qualify. Descending DataVisita
                        // puts the latest first. OrderByDescending is stable, so for equal dates
                        // the record earlier in the file wins. The query is deferred: Count() and every
                        // First() below run it again and rebuild each Assistito.
                        var listSchede = (from scheda1 in schede.Elements( "SchedeDiabete" ).Elements( "SchedaDiabete" )
                                          where ( scheda1.Element( "CodiceFiscale" ) != null && scheda1.Element( "CodiceFiscale" ).Value == CF && ( scheda1.Element( "StartUpSiciliaScompenso" ) != null ) )
                                          select new Assistito( scheda1 ) into scheda1
                                          where scheda1.DataVisita < dataVisita
                                          orderby scheda1.DataVisita descending
                                          select scheda1);

                        // Count runs the whole query once only to decide whether an earlier record
                        // exists; zero leaves the section untouched.
                        int count = listSchede.Count();
                        if( count > 0 )
                        {
                            // Each line below fills one child only when its text is empty, taking
                            // the value from the latest earlier record; a child with any text,
                            // even a space, is kept. For example, an empty CodiceMedico with a
                            // previous value "A1" becomes "A1", while "B2" stays "B2". Every First
                            // re-runs the query over the same in-memory XDocument, so all values
                            // come from one record. If a named child is missing, Element returns
                            // null, reading Value throws, and the remaining lines are skipped.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CodiceMedico" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CodiceMedico" ).Value = listSchede.First().SchedaSiciliaScompenso.CodiceMedico;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Medico" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Medico" ).Value = listSchede.First().SchedaSiciliaScompenso.Medico;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "DataCompilazione" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "DataCompilazione" ).Value = listSchede.First().SchedaSiciliaScompenso.DataCompilazione;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Distretto" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Distretto" ).Value = listSchede.First().SchedaSiciliaScompenso.Distretto;
                            // The element DataNascita is filled from the property Nascita. Several
                            // pairs below differ in the same way, so renaming either side means
                            // changing this line.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "DataNascita" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "DataNascita" ).Value = listSchede.First().SchedaSiciliaScompenso.Nascita;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Riferimento" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Riferimento" ).Value = listSchede.First().SchedaSiciliaScompenso.Riferimento;
                            // StadiazioneScompenso is taken from the Stadio property.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "StadiazioneScompenso" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "StadiazioneScompenso" ).Value = listSchede.First().SchedaSiciliaScompenso.Stadio;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ClasseNYHA" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ClasseNYHA" ).Value = listSchede.First().SchedaSiciliaScompenso.ClasseNYHA;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "InsorgenzaScompenso" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "InsorgenzaScompenso" ).Value = listSchede.First().SchedaSiciliaScompenso.InsorgenzaScompenso;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CausaScompenso" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CausaScompenso" ).Value = listSchede.First().SchedaSiciliaScompenso.CausaScompenso;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ViveSolo" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ViveSolo" ).Value = listSchede.First().SchedaSiciliaScompenso.ViveSolo;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Autonomo" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Autonomo" ).Value = listSchede.First().SchedaSiciliaScompenso.Autonomo;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Mobilita" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Mobilita" ).Value = listSchede.First().SchedaSiciliaScompenso.Mobilita;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "VisitaCardiologica" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "VisitaCardiologica" ).Value = listSchede.First().SchedaSiciliaScompenso.VisitaCardiologica;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Fumo" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Fumo" ).Value = listSchede.First().SchedaSiciliaScompenso.Fumo;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Ipertensione" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Ipertensione" ).Value = listSchede.First().SchedaSiciliaScompenso.Ipertensione;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ConsumoAlcool" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ConsumoAlcool" ).Value = listSchede.First().SchedaSiciliaScompenso.ConsumoAlcool;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Diabete" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Diabete" ).Value = listSchede.First().SchedaSiciliaScompenso.Diabete;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Dislipidemia" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Dislipidemia" ).Value = listSchede.First().SchedaSiciliaScompenso.Dislipidemia;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FamiliaritaMCV" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FamiliaritaMCV" ).Value = listSchede.First().SchedaSiciliaScompenso.FamiliaritaMCV;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "PatologieTiroidee" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "PatologieTiroidee" ).Value = listSchede.First().SchedaSiciliaScompenso.PatologieTiroidee;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Ricoveri" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Ricoveri" ).Value = listSchede.First().SchedaSiciliaScompenso.Ricoveri;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Cardiopatia" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Cardiopatia" ).Value = listSchede.First().SchedaSiciliaScompenso.Cardiopatia;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FibrillazioneAtriale" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FibrillazioneAtriale" ).Value = listSchede.First().SchedaSiciliaScompenso.FibrillazioneAtriale;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Valvulopatia" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Valvulopatia" ).Value = listSchede.First().SchedaSiciliaScompenso.Valvulopatia;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Infarto" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Infarto" ).Value = listSchede.First().SchedaSiciliaScompenso.Infarto;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CardiopatieCongenite" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CardiopatieCongenite" ).Value = listSchede.First().SchedaSiciliaScompenso.CardiopatieCongenite;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "BPCO" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "BPCO" ).Value = listSchede.First().SchedaSiciliaScompenso.BPCO;
                            // RidottaTolleranzaSforzo is taken from the TolleranzaSforzo property.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "RidottaTolleranzaSforzo" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "RidottaTolleranzaSforzo" ).Value = listSchede.First().SchedaSiciliaScompenso.TolleranzaSforzo;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "RitenzioneFluidi" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "RitenzioneFluidi" ).Value = listSchede.First().SchedaSiciliaScompenso.RitenzioneFluidi;
                            // AnnoEcocardiografia is taken from the AnnoEcocardio property.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnnoEcocardiografia" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnnoEcocardiografia" ).Value = listSchede.First().SchedaSiciliaScompenso.AnnoEcocardio;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FrazioneEiezione" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "FrazioneEiezione" ).Value = listSchede.First().SchedaSiciliaScompenso.FrazioneEiezione;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnnoECG" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnnoECG" ).Value = listSchede.First().SchedaSiciliaScompenso.AnnoECG;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Angioplastica" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Angioplastica" ).Value = listSchede.First().SchedaSiciliaScompenso.Angioplastica;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Bypass" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Bypass" ).Value = listSchede.First().SchedaSiciliaScompenso.Bypass;
                            // The element is Pacemaker but the property is PaceMaker. XML names
                            // are case-sensitive, so writing "PaceMaker" here would look up a
                            // different element and throw.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Pacemaker" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Pacemaker" ).Value = listSchede.First().SchedaSiciliaScompenso.PaceMaker;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ICD" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ICD" ).Value = listSchede.First().SchedaSiciliaScompenso.ICD;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ResincronizzazioneCardiaca" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ResincronizzazioneCardiaca" ).Value = listSchede.First().SchedaSiciliaScompenso.ResincronizzazioneCardiaca;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ChirurgiaValvolare" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ChirurgiaValvolare" ).Value = listSchede.First().SchedaSiciliaScompenso.ChirurgiaValvolare;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Trapianto" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Trapianto" ).Value = listSchede.First().SchedaSiciliaScompenso.Trapianto;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AceInibitori" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AceInibitori" ).Value = listSchede.First().SchedaSiciliaScompenso.AceInibitori;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Betabloccanti" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Betabloccanti" ).Value = listSchede.First().SchedaSiciliaScompenso.Betabloccanti;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Diuretici" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Diuretici" ).Value = listSchede.First().SchedaSiciliaScompenso.Diuretici;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AntagonistiAldosterone" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AntagonistiAldosterone" ).Value = listSchede.First().SchedaSiciliaScompenso.AntagonistiAldosterone;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ARB" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "ARB" ).Value = listSchede.First().SchedaSiciliaScompenso.ARB;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Digitale" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Digitale" ).Value = listSchede.First().SchedaSiciliaScompenso.Digitale;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Nitrati" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Nitrati" ).Value = listSchede.First().SchedaSiciliaScompenso.Nitrati;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CalcioAntagonisti" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CalcioAntagonisti" ).Value = listSchede.First().SchedaSiciliaScompenso.CalcioAntagonisti;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Antiaritmici" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Antiaritmici" ).Value = listSchede.First().SchedaSiciliaScompenso.Antiaritmici;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnticoagulantiOrali" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "AnticoagulantiOrali" ).Value = listSchede.First().SchedaSiciliaScompenso.AnticoagulantiOrali;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Antiaggreganti" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Antiaggreganti" ).Value = listSchede.First().SchedaSiciliaScompenso.Antiaggreganti;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Eritropoietina" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Eritropoietina" ).Value = listSchede.First().SchedaSiciliaScompenso.Eritropoietina;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Statine" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "Statine" ).Value = listSchede.First().SchedaSiciliaScompenso.Statine;
                            // OstacoliApprendimento1 and OstacoliApprendimento2 are separate
                            // elements, each filled on its own.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "OstacoliApprendimento1" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "OstacoliApprendimento1" ).Value = listSchede.First().SchedaSiciliaScompenso.OstacoliApprendimento1;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "OstacoliApprendimento2" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "OstacoliApprendimento2" ).Value = listSchede.First().SchedaSiciliaScompenso.OstacoliApprendimento2;
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CapacitaAutogestione" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "CapacitaAutogestione" ).Value = listSchede.First().SchedaSiciliaScompenso.CapacitaAutogestione;
                            // InserimentoGI is the last field topped up. A new field needs a line
                            // both here and in the creation block, with the same element name in
                            // both.
                            if( scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "InserimentoGI" ).Value == string.Empty ) scheda.Root.Element( "StartUpSiciliaScompenso" ).Element( "InserimentoGI" ).Value = listSchede.First().SchedaSiciliaScompenso.InserimentoGI;
                        }
                    }
                }
                else if( scheda.Root.Element( "StartUpSiciliaScompenso" ) == null )
                {
                    // The new section is built detached and appended only at the end. If loading
                    // the list file throws, no section is added at all; with no fiscal code or no
                    // earlier record, it is appended with no children.
                    XElement compilazione = new XElement( "StartUpSiciliaScompenso" );
                    // This check runs before the list file is loaded, so a record without
                    // CodiceFiscale never reads the disk and simply gets an empty section.
                    if( CF != string.Empty )
                    {
                        // Same path rule as in the branch above: exactly one backslash between the
                        // Personal folder and the relative path.
                        string fileListaSchedeDiabete = Environment.GetFolderPath( Environment.SpecialFolder.Personal ).EndsWith( "\\" ) ? Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + @"belraRio\QuickDiabete 2\ListaSchedeDiabete.xml" : Environment.GetFolderPath( Environment.SpecialFolder.Personal ) + @"\belraRio\QuickDiabete 2\ListaSchedeDiabete.xml";

                        // Only one of the two branches runs, so the list file is loaded at most
                        // once per call.
                        XDocument schede = XDocument.Load( fileListaSchedeDiabete );

                        // Same filter and ordering as in the branch above: same fiscal code, an
                        // existing StartUpSiciliaScompenso section, a DataVisita strictly earlier
                        // than this visit, latest first. A record with exactly the same DataVisita
                        // as this visit is excluded.
                        var listSchede = (from scheda1 in schede.Elements( "SchedeDiabete" ).Elements( "SchedaDiabete" )
                                          where ( scheda1.Element( "CodiceFiscale" ) != null && scheda1.Element( "CodiceFiscale" ).Value == CF && ( scheda1.Element( "StartUpSiciliaScompenso" ) != null ) )
                                          select new Assistito( scheda1 ) into scheda1
                                          where scheda1.DataVisita < dataVisita
                                          orderby scheda1.DataVisita descending
                                          select scheda1);

                        // The query runs once here. Each First below re-runs it over the same
                        // in-memory document, so every copied value comes from the same record.
                        int count = listSchede.Count();
                        // When no record matches, compilazione stays empty and is still appended
                        // below.
                        if( count > 0 )
                        {
                            // Children are added in this order, which becomes their order in the
                            // document. The element names match those the top-up branch reads, so
                            // a section created here can later be topped up by that branch.
                            compilazione.Add( new XElement( "CodiceMedico", listSchede.First().SchedaSiciliaScompenso.CodiceMedico ) );
                            compilazione.Add( new XElement( "Medico", listSchede.First().SchedaSiciliaScompenso.Medico ) );
                            compilazione.Add( new XElement( "DataCompilazione", listSchede.First().SchedaSiciliaScompenso.DataCompilazione ) );
                            compilazione.Add( new XElement( "Distretto", listSchede.First().SchedaSiciliaScompenso.Distretto ) );
                            // As in the top-up branch, the Nascita property fills DataNascita.
                            compilazione.Add( new XElement( "DataNascita", listSchede.First().SchedaSiciliaScompenso.Nascita ) );
                            compilazione.Add( new XElement( "Riferimento", listSchede.First().SchedaSiciliaScompenso.Riferimento ) );
                            // StadiazioneScompenso comes from Stadio.
                            compilazione.Add( new XElement( "StadiazioneScompenso", listSchede.First().SchedaSiciliaScompenso.Stadio ) );
                            compilazione.Add( new XElement( "ClasseNYHA", listSchede.First().SchedaSiciliaScompenso.ClasseNYHA ) );
                            compilazione.Add( new XElement( "InsorgenzaScompenso", listSchede.First().SchedaSiciliaScompenso.InsorgenzaScompenso ) );
                            compilazione.Add( new XElement( "CausaScompenso", listSchede.First().SchedaSiciliaScompenso.CausaScompenso ) );
                            compilazione.Add( new XElement( "ViveSolo", listSchede.First().SchedaSiciliaScompenso.ViveSolo ) );
                            compilazione.Add( new XElement( "Autonomo", listSchede.First().SchedaSiciliaScompenso.Autonomo ) );
                            compilazione.Add( new XElement( "Mobilita", listSchede.First().SchedaSiciliaScompenso.Mobilita ) );
                            compilazione.Add( new XElement( "VisitaCardiologica", listSchede.First().SchedaSiciliaScompenso.VisitaCardiologica ) );
                            compilazione.Add( new XElement( "Fumo", listSchede.First().SchedaSiciliaScompenso.Fumo ) );
                            compilazione.Add( new XElement( "Ipertensione", listSchede.First().SchedaSiciliaScompenso.Ipertensione ) );
                            compilazione.Add( new XElement( "ConsumoAlcool", listSchede.First().SchedaSiciliaScompenso.ConsumoAlcool ) );
                            compilazione.Add( new XElement( "Diabete", listSchede.First().SchedaSiciliaScompenso.Diabete ) );
                            compilazione.Add( new XElement( "Dislipidemia", listSchede.First().SchedaSiciliaScompenso.Dislipidemia ) );
                            compilazione.Add( new XElement( "FamiliaritaMCV", listSchede.First().SchedaSiciliaScompenso.FamiliaritaMCV ) );
                            compilazione.Add( new XElement( "PatologieTiroidee", listSchede.First().SchedaSiciliaScompenso.PatologieTiroidee ) );
                            compilazione.Add( new XElement( "Ricoveri", listSchede.First().SchedaSiciliaScompenso.Ricoveri ) );
                            compilazione.Add( new XElement( "Cardiopatia", listSchede.First().SchedaSiciliaScompenso.Cardiopatia ) );
                            compilazione.Add( new XElement( "FibrillazioneAtriale", listSchede.First().SchedaSiciliaScompenso.FibrillazioneAtriale ) );
                            compilazione.Add( new XElement( "Valvulopatia", listSchede.First().SchedaSiciliaScompenso.Valvulopatia ) );
                            compilazione.Add( new XElement( "Infarto", listSchede.First().SchedaSiciliaScompenso.Infarto ) );
                            compilazione.Add( new XElement( "CardiopatieCongenite", listSchede.First().SchedaSiciliaScompenso.CardiopatieCongenite ) );
                            compilazione.Add( new XElement( "BPCO", listSchede.First().SchedaSiciliaScompenso.BPCO ) );
                            // Below, RidottaTolleranzaSforzo, AnnoEcocardiografia and Pacemaker
                            // are also fed from properties with different names.
                            compilazione.Add( new XElement( "RidottaTolleranzaSforzo", listSchede.First().SchedaSiciliaScompenso.TolleranzaSforzo ) );
                            compilazione.Add( new XElement( "RitenzioneFluidi", listSchede.First().SchedaSiciliaScompenso.RitenzioneFluidi ) );
                            compilazione.Add( new XElement( "AnnoEcocardiografia", listSchede.First().SchedaSiciliaScompenso.AnnoEcocardio ) );
                            compilazione.Add( new XElement( "FrazioneEiezione", listSchede.First().SchedaSiciliaScompenso.FrazioneEiezione ) );
                            compilazione.Add( new XElement( "AnnoECG", listSchede.First().SchedaSiciliaScompenso.AnnoECG ) );
                            compilazione.Add( new XElement( "Angioplastica", listSchede.First().SchedaSiciliaScompenso.Angioplastica ) );
                            compilazione.Add( new XElement( "Bypass", listSchede.First().SchedaSiciliaScompenso.Bypass ) );
                            compilazione.Add( new XElement( "Pacemaker", listSchede.First().SchedaSiciliaScompenso.PaceMaker ) );
                            compilazione.Add( new XElement( "ICD", listSchede.First().SchedaSiciliaScompenso.ICD ) );
                            compilazione.Add( new XElement( "ResincronizzazioneCardiaca", listSchede.First().SchedaSiciliaScompenso.ResincronizzazioneCardiaca ) );
                            compilazione.Add( new XElement( "ChirurgiaValvolare", listSchede.First().SchedaSiciliaScompenso.ChirurgiaValvolare ) );
                            compilazione.Add( new XElement( "Trapianto", listSchede.First().SchedaSiciliaScompenso.Trapianto ) );
                            compilazione.Add( new XElement( "AceInibitori", listSchede.First().SchedaSiciliaScompenso.AceInibitori ) );
                            compilazione.Add( new XElement( "Betabloccanti", listSchede.First().SchedaSiciliaScompenso.Betabloccanti ) );
                            compilazione.Add( new XElement( "Diuretici", listSchede.First().SchedaSiciliaScompenso.Diuretici ) );
                            compilazione.Add( new XElement( "AntagonistiAldosterone", listSchede.First().SchedaSiciliaScompenso.AntagonistiAldosterone ) );
                            compilazione.Add( new XElement( "ARB", listSchede.First().SchedaSiciliaScompenso.ARB ) );
                            compilazione.Add( new XElement( "Digitale", listSchede.First().SchedaSiciliaScompenso.Digitale ) );
                            compilazione.Add( new XElement( "Nitrati", listSchede.First().SchedaSiciliaScompenso.Nitrati ) );
                            compilazione.Add( new XElement( "CalcioAntagonisti", listSchede.First().SchedaSiciliaScompenso.CalcioAntagonisti ) );
                            compilazione.Add( new XElement( "Antiaritmici", listSchede.First().SchedaSiciliaScompenso.Antiaritmici ) );
                            compilazione.Add( new XElement( "AnticoagulantiOrali", listSchede.First().SchedaSiciliaScompenso.AnticoagulantiOrali ) );
                            compilazione.Add( new XElement( "Antiaggreganti", listSchede.First().SchedaSiciliaScompenso.Antiaggreganti ) );
                            compilazione.Add( new XElement( "Eritropoietina", listSchede.First().SchedaSiciliaScompenso.Eritropoietina ) );
                            compilazione.Add( new XElement( "Statine", listSchede.First().SchedaSiciliaScompenso.Statine ) );
                            compilazione.Add( new XElement( "OstacoliApprendimento1", listSchede.First().SchedaSiciliaScompenso.OstacoliApprendimento1 ) );
                            compilazione.Add( new XElement( "OstacoliApprendimento2", listSchede.First().SchedaSiciliaScompenso.OstacoliApprendimento2 ) );
                            compilazione.Add( new XElement( "CapacitaAutogestione", listSchede.First().SchedaSiciliaScompenso.CapacitaAutogestione ) );
                            // InserimentoGI closes the list. Both branches copy the same set of
                            // fields, so a field added to one needs the same element name added to
                            // the other.
                            compilazione.Add( new XElement( "InserimentoGI", listSchede.First().SchedaSiciliaScompenso.InserimentoGI ) );

                        }
                    }
                    // Appended as the last child of the root whether or not any field was copied,
                    // so once this line runs the document has a section to show.
                    scheda.Root.Add( compilazione );
                }
            }
            catch
            { ; }
            // This runs after the try whatever happened inside it, so the window is bound to the
            // document even when filling stopped partway. With a null input, DataContext becomes
            // null.
            this.DataContext = scheda;
        }

        /// <summary>
        /// Runs on each close request. Values leave the window by reading each control's Text, not
        /// by reading back the XDocument in DataContext. e.Cancel is not set here, so closing goes
        /// ahead.
        /// </summary>
        private void StartUpSiciliaScompensoWindow_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // One new object collects the section's values from the controls, one property per
            // line.
            StartUpSiciliaScompenso startUp = new StartUpSiciliaScompenso();
            startUp.AceInibitori = this.ACEInibitori.Text;
            startUp.Angioplastica = this.Angioplastica.Text;
            startUp.AnnoECG = this.AnnoECG.Text;
            startUp.AnnoEcocardio = this.AnnoEcocardio.Text;
            // Control names do not always match property names. Antagonisti feeds
            // AntagonistiAldosterone, and AntiAggreganti, Anticoagulanti, Calcio, Causa and Alcol
            // below follow the same pattern. Renaming a control in the XAML means changing it here
            // too.
            startUp.AntagonistiAldosterone = this.Antagonisti.Text;
            startUp.Antiaggreganti = this.AntiAggreganti.Text;
            startUp.Antiaritmici = this.Antiaritmici.Text;
            startUp.AnticoagulantiOrali = this.Anticoagulanti.Text;
            startUp.ARB = this.ARB.Text;
            startUp.Autonomo = this.Autonomo.Text;
            startUp.Betabloccanti = this.Betabloccanti.Text;
            startUp.BPCO = this.BPCO.Text;
            startUp.Bypass = this.Bypass.Text;
            startUp.CalcioAntagonisti = this.Calcio.Text;
            startUp.CapacitaAutogestione = this.CapacitaAutogestione.Text;
            startUp.Cardiopatia = this.Cardiopatia.Text;
            startUp.CardiopatieCongenite = this.CardiopatieCongenite.Text;
            startUp.CausaScompenso = this.Causa.Text;
            startUp.ChirurgiaValvolare = this.ChirurgiaValvolare.Text;
            startUp.ClasseNYHA = this.ClasseNYHA.Text;
            startUp.CodiceMedico = this.CodiceMedico.Text;
            startUp.ConsumoAlcool = this.Alcol.Text;
            // DataCompilazione is passed on as its text, with no date parsing here.
            startUp.DataCompilazione = this.DataCompilazione.Text;
            startUp.Diabete = this.Diabete.Text;
            startUp.Dislipidemia = this.Dislipidemia.Text;
            startUp.Digitale = this.Digitale.Text;
            startUp.Distretto = this.Distretto.Text;
            startUp.Diuretici = this.Diuretici.Text;
            startUp.Eritropoietina = this.Eritropoietina.Text;
            // FamiliaritaMCV reads from the control named Cardiomiopatia.
            startUp.FamiliaritaMCV = this.Cardiomiopatia.Text;
            startUp.FibrillazioneAtriale = this.Fibrillazione.Text;
            startUp.FrazioneEiezione = this.FrazioneEiezione.Text;
            startUp.Fumo = this.Fumo.Text;
            startUp.ICD = this.ICD.Text;
            startUp.Infarto = this.Infarto.Text;
            startUp.InserimentoGI = this.InserimentoGI.Text;
            startUp.InsorgenzaScompenso = this.Insorgenza.Text;
            startUp.Ipertensione = this.Ipertensione.Text;
            // Medico comes from the NomeMedico control, and Nascita below comes from DataNascita.
            startUp.Medico = this.NomeMedico.Text;
            startUp.Mobilita = this.Mobilita.Text;
            startUp.Nascita = this.DataNascita.Text;
            startUp.Nitrati = this.Nitrati.Text;
            startUp.OstacoliApprendimento1 = this.Ostacoli1.Text;
            startUp.OstacoliApprendimento2 = this.Ostacoli2.Text;
            startUp.PaceMaker = this.Pacemaker.Text;
            startUp.PatologieTiroidee = this.PatologieTiroidee.Text;
            // ResincronizzazioneCardiaca reads the Resincronizzazione control, and
            // RitenzioneFluidi below reads Ritenzione.
            startUp.ResincronizzazioneCardiaca = this.Resincronizzazione.Text;
            startUp.Ricoveri = this.Ricoveri.Text;
            startUp.Riferimento = this.Riferimento.Text;
            startUp.RitenzioneFluidi = this.Ritenzione.Text;
            startUp.Stadio = this.Stadiazione.Text;
            startUp.Statine = this.Statine.Text;
            // TolleranzaSforzo is read from RidottaTolleranzaSforzo, the same name the XML element
            // uses.
            startUp.TolleranzaSforzo = this.RidottaTolleranzaSforzo.Text;
            startUp.Trapianto = this.Trapianto.Text;
            startUp.Valvulopatia = this.Valvulopatia.Text;
            startUp.VisitaCardiologica = this.VisitaCardiologica.Text;
            startUp.ViveSolo = this.ViveSolo.Text;
            // Cognome, Nome, CodiceFiscale, Eta, Sesso, Telefono, ECG and Note are not part of the
            // section object. They are passed as separate strings in this argument order, followed
            // by the collected object, so the parameter order of UpdateFromStartUpSiciliaScompenso
            // must match.
            App.MainWindow.UpdateFromStartUpSiciliaScompenso( this.Cognome.Text, this.Nome.Text, this.CodiceFiscale.Text, this.Eta.Text, this.Sesso.Text, this.Telefono.Text, this.ECG.Text, this.Note.Text, startUp);
        }

    }
}
