/*
 * Shows the StartUpSiciliaDiabete section of a diabetes record for editing, and hands the edited
 * values back when the window closes. The constructor hooks the Closing handler first.
 * RecuperoValori then fills in or creates the section inside the passed XDocument, using the
 * patient's newest earlier entry in a record list file, and binds the window to that same
 * document. On close, the handler reads every field from the window's controls rather than from
 * the document. It packs them into a StartUpSiciliaDiabete object and passes that object, with the
 * patient fields, to App.MainWindow.UpdateFromStartUpSiciliaDiabete.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows;

namespace Quick_Diabete_2
{
    public partial class StartUpSiciliaDiabeteWindow : Window
    {
        /// <summary>
        /// The passed document is not copied. RecuperoValori edits it in place, so after
        /// construction the caller's XDocument already holds any filled-in fields or the added
        /// section.
        /// </summary>
        public StartUpSiciliaDiabeteWindow(XDocument schedaInput)
        {
            // InitializeComponent creates the named controls that the Closing handler reads, so it
            // has to run before anything can close or bind the window.
            InitializeComponent();

            // Attach runs before the prefill, so the Closing handler is hooked even when
            // RecuperoValori fails partway and swallows the error.
            Attach();

            // The prefill runs during construction, so the bound values are in place before the
            // window is first shown.
            RecuperoValori(schedaInput);
        }

        /// <summary>
        /// Each call adds one more subscription to Closing, so calling this a second time would
        /// make the handler run, and push the values out, twice per close.
        /// </summary>
        private void Attach()
        {
            Closing += new System.ComponentModel.CancelEventHandler(StartUpSiciliaDiabeteWindow_Closing);
        }

        /// <summary>
        /// Completes the StartUpSiciliaDiabete section of the record from the newest matching entry
        /// dated before this visit in the local record list. Patients are matched on the exact
        /// CodiceFiscale string. If that value is missing or empty, nothing is looked up.
        /// </summary>
        public void RecuperoValori(XDocument schedaInput)
        {
            // CF stays empty if reading the root throws before this assignment, and an empty CF
            // means no list lookup is made.
            string CF = string.Empty;
            // dataVisita is the cut-off date: only list entries strictly earlier than it are used
            // for the prefill.
            DateTime dataVisita = DateTime.MinValue;

            // scheda is the same object as schedaInput, not a copy. Every change below lands in
            // the caller's document, and that document becomes the DataContext.
            XDocument scheda = schedaInput;
            
            // The empty catch swallows any exception from inside this block. Causes include a null
            // Root, an unparsable DataVisita, a missing list file or a missing child element.
            // Changes made before the exception stay in the document, and DataContext is still set
            // afterwards.
            try
            {
                XElement root = schedaInput.Root;

                // A record with no CodiceFiscale element gets an empty CF, which skips both
                // lookups below.
                CF = root.Element("CodiceFiscale") != null ? root.Element("CodiceFiscale").Value : string.Empty;
                // Convert.ToDateTime parses with the current culture, so under Italian settings
                // "03/04/2020" reads as 3 April. A missing DataVisita falls back to the current
                // time, which makes every dated list entry earlier than this visit. An unparsable
                // value throws, and the prefill is skipped.
                dataVisita = root.Element("DataVisita") != null ? Convert.ToDateTime(root.Element("DataVisita").Value) : DateTime.Now;

                // There are two paths. If the section exists, only its empty children are filled
                // in. If it is absent, a new section is built and appended to the root.
                if (scheda.Root.Element("StartUpSiciliaDiabete") != null)
                {
                    // An empty CF would match only list entries whose CodiceFiscale is also empty,
                    // so the lookup is skipped and the section stays as it is.
                    if (CF != string.Empty)
                    {
                        // The list lives under the user's Documents folder. The EndsWith test
                        // stops a doubled separator, so "C:\Docs" and "C:\Docs\" both give
                        // "C:\Docs\belraRio\QuickDiabete 2\ListaSchedeDiabete.xml". If the file is
                        // missing or unreadable, Load throws and the prefill is skipped.
                        XDocument lettura = XDocument.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith("\\") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "belraRio\\QuickDiabete 2\\ListaSchedeDiabete.xml" : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\ListaSchedeDiabete.xml");

                        // Keeps only entries for this patient, dated before this visit, that have
                        // their own StartUpSiciliaDiabete section, sorted newest DataVisita first.
                        // First() is therefore the latest entry. OrderByDescending is stable, so
                        // entries with equal dates keep their file order. The query is deferred, so
                        // Count() and each First() evaluate it again against the loaded document.
                        var rr = (from node in lettura.Elements("SchedeDiabete").Elements("SchedaDiabete") where node.Element("CodiceFiscale") != null && node.Element("CodiceFiscale").Value == CF && node.Element("StartUpSiciliaDiabete") != null select new Assistito(node)).Where(assistito => assistito.DataVisita < dataVisita).OrderByDescending(assistito => assistito.DataVisita);
                        // If the patient has no entry before this visit, or no entry with its own
                        // section, the existing section is left untouched.
                        if (rr.Count() > 0)
                        {
                            // A field is copied only when its current value is exactly the empty
                            // string, so anything already entered in this record wins over the
                            // older entry. A child holding only spaces is not empty and is kept.
                            // Each line needs its child element to exist: if it is missing,
                            // Element returns null, the resulting exception stops the copy at that
                            // field, and the fields above keep their new values.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("CodiceMedico").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("CodiceMedico").Value = rr.First().SchedaSiciliaDiabete.CodiceMedico;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Medico").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Medico").Value = rr.First().SchedaSiciliaDiabete.Medico;
                            // DataCompilazione is copied as plain text from the older entry, like
                            // every other field here; no date is parsed or checked.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("DataCompilazione").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("DataCompilazione").Value = rr.First().SchedaSiciliaDiabete.DataCompilazione;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Distretto").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Distretto").Value = rr.First().SchedaSiciliaDiabete.Distretto;
                            // The target child is named DataNascita, but the value comes from the
                            // Nascita property; the names differ between the XML and the source
                            // object.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("DataNascita").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("DataNascita").Value = rr.First().SchedaSiciliaDiabete.Nascita;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Riferimento").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Riferimento").Value = rr.First().SchedaSiciliaDiabete.Riferimento;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("ViveSolo").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("ViveSolo").Value = rr.First().SchedaSiciliaDiabete.ViveSolo;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Autonomo").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Autonomo").Value = rr.First().SchedaSiciliaDiabete.Autonomo;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Mobilita").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Mobilita").Value = rr.First().SchedaSiciliaDiabete.Mobilita;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("VisitaDiabetologia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("VisitaDiabetologia").Value = rr.First().SchedaSiciliaDiabete.VisitaDiabetologia;

                            // The copying continues in the same way through the risk factors,
                            // complications, drug therapies and care fields. Each one is filled on
                            // its own, so some children can end up copied while others keep their
                            // current values.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Fumo").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Fumo").Value = rr.First().SchedaSiciliaDiabete.Fumo;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Ipertensione").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Ipertensione").Value = rr.First().SchedaSiciliaDiabete.Ipertensione;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Dislipidemia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Dislipidemia").Value = rr.First().SchedaSiciliaDiabete.Dislipidemia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Obesita").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Obesita").Value = rr.First().SchedaSiciliaDiabete.Obesita;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("FamiliaritaMCV").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("FamiliaritaMCV").Value = rr.First().SchedaSiciliaDiabete.FamiliaritaMCV;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Sedentarieta").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Sedentarieta").Value = rr.First().SchedaSiciliaDiabete.Sedentarieta;
                            // The target child is named PresenzaMicroalbuminuria, but the value
                            // comes from the Microalbuminuria property.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("PresenzaMicroalbuminuria").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("PresenzaMicroalbuminuria").Value = rr.First().SchedaSiciliaDiabete.Microalbuminuria;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Ricoveri").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Ricoveri").Value = rr.First().SchedaSiciliaDiabete.Ricoveri;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Cardiopatia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Cardiopatia").Value = rr.First().SchedaSiciliaDiabete.Cardiopatia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("IMA").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("IMA").Value = rr.First().SchedaSiciliaDiabete.IMA;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Vasculopatia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Vasculopatia").Value = rr.First().SchedaSiciliaDiabete.Vasculopatia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("TIA").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("TIA").Value = rr.First().SchedaSiciliaDiabete.TIA;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("RetinopatiaNonProliferativa").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("RetinopatiaNonProliferativa").Value = rr.First().SchedaSiciliaDiabete.RetinopatiaNonProliferativa;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("RetinopatiaProliferativa").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("RetinopatiaProliferativa").Value = rr.First().SchedaSiciliaDiabete.RetinopatiaProliferativa;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Nefropatia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Nefropatia").Value = rr.First().SchedaSiciliaDiabete.Nefropatia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Dialisi").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Dialisi").Value = rr.First().SchedaSiciliaDiabete.Dialisi;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Polineuropatia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Polineuropatia").Value = rr.First().SchedaSiciliaDiabete.Polineuropatia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("UlcerePiede").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("UlcerePiede").Value = rr.First().SchedaSiciliaDiabete.UlcerePiede;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("AmputazioniMinori").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("AmputazioniMinori").Value = rr.First().SchedaSiciliaDiabete.AmputazioniMinori;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("AmputazioniMaggiori").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("AmputazioniMaggiori").Value = rr.First().SchedaSiciliaDiabete.AmputazioniMaggiori;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("RivascolarizzazioneCoronarica").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("RivascolarizzazioneCoronarica").Value = rr.First().SchedaSiciliaDiabete.RivascolarizzazioneCoronarica;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Laserterapia").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Laserterapia").Value = rr.First().SchedaSiciliaDiabete.Laserterapia;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("RivascolarizzazioneCarotidea").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("RivascolarizzazioneCarotidea").Value = rr.First().SchedaSiciliaDiabete.RivascolarizzazioneCarotidea;
                            // The drug fields from Statine to AltriAntiaggreganti follow the same
                            // empty-only rule; a value already set in this record is never
                            // replaced by the older one.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Statine").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Statine").Value = rr.First().SchedaSiciliaDiabete.Statine;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("AceInibitori").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("AceInibitori").Value = rr.First().SchedaSiciliaDiabete.AceInibitori;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Asa").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Asa").Value = rr.First().SchedaSiciliaDiabete.Asa;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Metformina").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Metformina").Value = rr.First().SchedaSiciliaDiabete.Metformina;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Acarbosio").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Acarbosio").Value = rr.First().SchedaSiciliaDiabete.Acarbosio;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Tiazolidinedioni").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Tiazolidinedioni").Value = rr.First().SchedaSiciliaDiabete.Tiazolidinedioni;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Sulfoniluree").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Sulfoniluree").Value = rr.First().SchedaSiciliaDiabete.Sulfoniluree;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Incretine").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Incretine").Value = rr.First().SchedaSiciliaDiabete.Incretine;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Insulina").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Insulina").Value = rr.First().SchedaSiciliaDiabete.Insulina;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("Arb").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("Arb").Value = rr.First().SchedaSiciliaDiabete.Arb;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("AltriAntiaggreganti").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("AltriAntiaggreganti").Value = rr.First().SchedaSiciliaDiabete.AltriAntiaggreganti;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("OstacoliApprendimento1").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("OstacoliApprendimento1").Value = rr.First().SchedaSiciliaDiabete.OstacoliApprendimento1;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("OstacoliApprendimento2").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("OstacoliApprendimento2").Value = rr.First().SchedaSiciliaDiabete.OstacoliApprendimento2;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("CapacitaAutogestione").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("CapacitaAutogestione").Value = rr.First().SchedaSiciliaDiabete.CapacitaAutogestione;
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("ClasseIntensitaCura").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("ClasseIntensitaCura").Value = rr.First().SchedaSiciliaDiabete.ClasseIntensitaCura;
                            // InserimentoGI is the last child the first path touches. Children of
                            // the section not named in this list are never read or changed.
                            if (scheda.Root.Element("StartUpSiciliaDiabete").Element("InserimentoGI").Value == string.Empty) scheda.Root.Element("StartUpSiciliaDiabete").Element("InserimentoGI").Value = rr.First().SchedaSiciliaDiabete.InserimentoGI;
                        }
                    }
                }
                else if (scheda.Root.Element("StartUpSiciliaDiabete") == null)
                {
                    // Passing null as content gives an element with no children. If CF is empty or
                    // no earlier entry matches, the section is appended in this empty state. A
                    // later call to RecuperoValori on this document would then take the first path
                    // and stop at the first missing child.
                    XElement newStartUpSicilia = new XElement("StartUpSiciliaDiabete", null);

                    // As in the first path, an empty CF skips the lookup, but here the empty
                    // section is still appended below.
                    if (CF != string.Empty)
                    {
                        // The file path is built the same way as in the first path. If Load throws
                        // here, the append below is skipped and the record still has no section.
                        XDocument lettura = XDocument.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith("\\") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "belraRio\\QuickDiabete 2\\ListaSchedeDiabete.xml" : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\ListaSchedeDiabete.xml");

                        // This is the same query as in the first path: this patient, dated before
                        // this visit, with a section of their own, newest first.
                        var rr = (from node in lettura.Elements("SchedeDiabete").Elements("SchedaDiabete") where node.Element("CodiceFiscale") != null && node.Element("CodiceFiscale").Value == CF && node.Element("StartUpSiciliaDiabete") != null select new Assistito(node)).Where(assistito => assistito.DataVisita < dataVisita).OrderByDescending(assistito => assistito.DataVisita);
                        // With no earlier entry, the new section stays empty but is still
                        // appended.
                        if (rr.Count() > 0)
                        {
                            // The children are added in this fixed order, one per field, with
                            // values copied from the newest earlier entry, empty values included.
                            // Their names match the ones the first path looks up, so a section
                            // built here has every child that path needs.
                            newStartUpSicilia.Add(new XElement("CodiceMedico", rr.First().schedaSiciliaDiabete.CodiceMedico));
                            newStartUpSicilia.Add(new XElement("Medico", rr.First().schedaSiciliaDiabete.Medico));
                            newStartUpSicilia.Add(new XElement("DataCompilazione", rr.First().schedaSiciliaDiabete.DataCompilazione));
                            newStartUpSicilia.Add(new XElement("Distretto", rr.First().schedaSiciliaDiabete.Distretto));
                            // As in the first path, DataNascita takes its value from Nascita.
                            newStartUpSicilia.Add(new XElement("DataNascita", rr.First().schedaSiciliaDiabete.Nascita));
                            newStartUpSicilia.Add(new XElement("Riferimento", rr.First().schedaSiciliaDiabete.Riferimento));
                            newStartUpSicilia.Add(new XElement("ViveSolo", rr.First().schedaSiciliaDiabete.ViveSolo));
                            newStartUpSicilia.Add(new XElement("Autonomo", rr.First().schedaSiciliaDiabete.Autonomo));
                            newStartUpSicilia.Add(new XElement("Mobilita", rr.First().schedaSiciliaDiabete.Mobilita));
                            newStartUpSicilia.Add(new XElement("VisitaDiabetologia", rr.First().schedaSiciliaDiabete.VisitaDiabetologia));
                            newStartUpSicilia.Add(new XElement("Fumo", rr.First().schedaSiciliaDiabete.Fumo));
                            newStartUpSicilia.Add(new XElement("Ipertensione", rr.First().schedaSiciliaDiabete.Ipertensione));
                            newStartUpSicilia.Add(new XElement("Dislipidemia", rr.First().schedaSiciliaDiabete.Dislipidemia));
                            newStartUpSicilia.Add(new XElement("Obesita", rr.First().schedaSiciliaDiabete.Obesita));
                            newStartUpSicilia.Add(new XElement("FamiliaritaMCV", rr.First().schedaSiciliaDiabete.FamiliaritaMCV));
                            newStartUpSicilia.Add(new XElement("Sedentarieta", rr.First().schedaSiciliaDiabete.Sedentarieta));
                            // As in the first path, PresenzaMicroalbuminuria takes its value from
                            // Microalbuminuria.
                            newStartUpSicilia.Add(new XElement("PresenzaMicroalbuminuria", rr.First().schedaSiciliaDiabete.Microalbuminuria));
                            newStartUpSicilia.Add(new XElement("Ricoveri", rr.First().schedaSiciliaDiabete.Ricoveri));
                            newStartUpSicilia.Add(new XElement("Cardiopatia", rr.First().schedaSiciliaDiabete.Cardiopatia));
                            newStartUpSicilia.Add(new XElement("IMA", rr.First().schedaSiciliaDiabete.IMA));
                            newStartUpSicilia.Add(new XElement("Vasculopatia", rr.First().schedaSiciliaDiabete.Vasculopatia));
                            newStartUpSicilia.Add(new XElement("TIA", rr.First().schedaSiciliaDiabete.TIA));
                            newStartUpSicilia.Add(new XElement("RetinopatiaNonProliferativa", rr.First().schedaSiciliaDiabete.RetinopatiaNonProliferativa));
                            newStartUpSicilia.Add(new XElement("RetinopatiaProliferativa", rr.First().schedaSiciliaDiabete.RetinopatiaProliferativa));
                            newStartUpSicilia.Add(new XElement("Nefropatia", rr.First().schedaSiciliaDiabete.Nefropatia));
                            newStartUpSicilia.Add(new XElement("Dialisi", rr.First().schedaSiciliaDiabete.Dialisi));
                            newStartUpSicilia.Add(new XElement("Polineuropatia", rr.First().schedaSiciliaDiabete.Polineuropatia));
                            newStartUpSicilia.Add(new XElement("UlcerePiede", rr.First().schedaSiciliaDiabete.UlcerePiede));
                            newStartUpSicilia.Add(new XElement("AmputazioniMinori", rr.First().schedaSiciliaDiabete.AmputazioniMinori));
                            newStartUpSicilia.Add(new XElement("AmputazioniMaggiori", rr.First().schedaSiciliaDiabete.AmputazioniMaggiori));
                            newStartUpSicilia.Add(new XElement("RivascolarizzazioneCoronarica", rr.First().schedaSiciliaDiabete.RivascolarizzazioneCoronarica));
                            newStartUpSicilia.Add(new XElement("Laserterapia", rr.First().schedaSiciliaDiabete.Laserterapia));
                            newStartUpSicilia.Add(new XElement("RivascolarizzazioneCarotidea", rr.First().schedaSiciliaDiabete.RivascolarizzazioneCarotidea));
                            newStartUpSicilia.Add(new XElement("Statine", rr.First().schedaSiciliaDiabete.Statine));
                            // Unlike the first path, nothing is checked for emptiness here,
                            // because the section is new and has no earlier values to keep.
                            newStartUpSicilia.Add(new XElement("AceInibitori", rr.First().schedaSiciliaDiabete.AceInibitori));
                            newStartUpSicilia.Add(new XElement("Asa", rr.First().schedaSiciliaDiabete.Asa));
                            newStartUpSicilia.Add(new XElement("Metformina", rr.First().schedaSiciliaDiabete.Metformina));
                            newStartUpSicilia.Add(new XElement("Acarbosio", rr.First().schedaSiciliaDiabete.Acarbosio));
                            newStartUpSicilia.Add(new XElement("Tiazolidinedioni", rr.First().schedaSiciliaDiabete.Tiazolidinedioni));
                            newStartUpSicilia.Add(new XElement("Sulfoniluree", rr.First().schedaSiciliaDiabete.Sulfoniluree));
                            newStartUpSicilia.Add(new XElement("Incretine", rr.First().schedaSiciliaDiabete.Incretine));
                            newStartUpSicilia.Add(new XElement("Insulina", rr.First().schedaSiciliaDiabete.Insulina));
                            newStartUpSicilia.Add(new XElement("Arb", rr.First().schedaSiciliaDiabete.Arb));
                            newStartUpSicilia.Add(new XElement("AltriAntiaggreganti", rr.First().schedaSiciliaDiabete.AltriAntiaggreganti));
                            newStartUpSicilia.Add(new XElement("OstacoliApprendimento1", rr.First().schedaSiciliaDiabete.OstacoliApprendimento1));
                            newStartUpSicilia.Add(new XElement("OstacoliApprendimento2", rr.First().schedaSiciliaDiabete.OstacoliApprendimento2));
                            newStartUpSicilia.Add(new XElement("CapacitaAutogestione", rr.First().schedaSiciliaDiabete.CapacitaAutogestione));
                            newStartUpSicilia.Add(new XElement("ClasseIntensitaCura", rr.First().schedaSiciliaDiabete.ClasseIntensitaCura));
                            // InserimentoGI closes the list, matching the last field of the first
                            // path.
                            newStartUpSicilia.Add(new XElement("InserimentoGI", rr.First().schedaSiciliaDiabete.InserimentoGI));
                        }
                    }

                    // The section is appended after the root's other children, whether or not the
                    // lookup found an entry.
                    scheda.Root.Add(newStartUpSicilia);
                }
            }
            catch
            { }
            
            // This runs after the try, so the window is bound even when the prefill failed. The
            // controls see the document as it stands after whichever fills succeeded.
            DataContext = scheda;
        }

        /// <summary>
        /// This runs on every close. Because e.Cancel is never set, the window always closes.
        /// Values come from the controls' Text, so the user's edits are passed on; the document
        /// bound as DataContext is not read here.
        /// </summary>
        void StartUpSiciliaDiabeteWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A new object is built on each close, and each property assigned below takes the
            // current text of one control.
            StartUpSiciliaDiabete sceda = new StartUpSiciliaDiabete();

            // The assignments are in alphabetical order of property names, not in the order the
            // fields appear in the document.
            sceda.Acarbosio = Acarbosio.Text;
            // The control is named ACE but feeds AceInibitori; several controls below have names
            // that differ from their properties.
            sceda.AceInibitori = ACE.Text;
            // AntiAggreganti feeds AltriAntiaggreganti.
            sceda.AltriAntiaggreganti = AntiAggreganti.Text;
            sceda.AmputazioniMaggiori = AmputazioniMaggiori.Text;
            sceda.AmputazioniMinori = AmputazioniMinori.Text;
            sceda.Arb = ARB.Text;
            sceda.Asa = ASA.Text;
            sceda.Autonomo = Autonomo.Text;
            // Autogestione feeds CapacitaAutogestione.
            sceda.CapacitaAutogestione = Autogestione.Text;
            sceda.Cardiopatia = Cardiopatia.Text;
            // ClasseIntensita feeds ClasseIntensitaCura.
            sceda.ClasseIntensitaCura = ClasseIntensita.Text;
            sceda.CodiceMedico = CodiceMedico.Text;
            sceda.DataCompilazione = DataCompilazione.Text;
            sceda.Dialisi = Dialisi.Text;
            sceda.Dislipidemia = Dislipidemia.Text;
            sceda.Distretto = Distretto.Text;
            // Familiarita feeds FamiliaritaMCV.
            sceda.FamiliaritaMCV = Familiarita.Text;
            sceda.Fumo = Fumo.Text;
            sceda.IMA = IMA.Text;
            sceda.Incretine = Incretine.Text;
            sceda.InserimentoGI = InserimentoGI.Text;
            sceda.Insulina = Insulina.Text;
            sceda.Ipertensione = Ipertensione.Text;
            sceda.Laserterapia = Laserterapia.Text;
            // NomeMedico feeds Medico.
            sceda.Medico = NomeMedico.Text;
            sceda.Metformina = Metformina.Text;
            // The Microalbuminuria control feeds the property that the prefill reads for
            // PresenzaMicroalbuminuria.
            sceda.Microalbuminuria = Microalbuminuria.Text;
            sceda.Mobilita = Mobilita.Text;
            // The DataNascita control feeds Nascita, the reverse of the naming in the prefill.
            sceda.Nascita = DataNascita.Text;
            sceda.Nefropatia = Nefropatia.Text;
            sceda.Obesita = Obesita.Text;
            // Ostacoli1 and Ostacoli2 feed the two OstacoliApprendimento properties, in that
            // order.
            sceda.OstacoliApprendimento1 = Ostacoli1.Text;
            sceda.OstacoliApprendimento2 = Ostacoli2.Text;
            sceda.Polineuropatia = Polineuropatia.Text;
            sceda.RetinopatiaNonProliferativa = RetinopatiaNonProliferativa.Text;
            sceda.RetinopatiaProliferativa = RetinopatiaProliferativa.Text;
            sceda.Ricoveri = Ricoveri.Text;
            sceda.Riferimento = Riferimento.Text;
            sceda.RivascolarizzazioneCarotidea = RivascolarizzazioneCarotidea.Text;
            sceda.RivascolarizzazioneCoronarica = RivascolarizzazioneCoronarica.Text;
            sceda.Sedentarieta = Sedentarieta.Text;
            sceda.Statine = Statine.Text;
            sceda.Sulfoniluree = Sulfoniluree.Text;
            sceda.TIA = TIA.Text;
            sceda.Tiazolidinedioni = Tiazolidinedioni.Text;
            sceda.UlcerePiede = UlcerePiede.Text;
            sceda.Vasculopatia = Vasculopatia.Text;
            // VisitaDiabetologica feeds VisitaDiabetologia.
            sceda.VisitaDiabetologia = VisitaDiabetologica.Text;
            sceda.ViveSolo = ViveSolo.Text;

            // The patient fields, from Cognome to Note, go as separate strings in this fixed order
            // alongside the filled object, so the argument order must match the method's
            // parameters. CodiceFiscale is read from its control, so an edit made in the window is
            // what gets passed, not the CF used for the prefill.
            App.MainWindow.UpdateFromStartUpSiciliaDiabete(Cognome.Text, Nome.Text, CodiceFiscale.Text, Eta.Text, Sesso.Text, Telefono.Text, InsorgenzaDiabete.Text, Altezza.Text, Peso.Text, PAS.Text, PAD.Text, HbA1c.Text, Automonitoraggio.Text, Note.Text, sceda);
        }
    }
}
