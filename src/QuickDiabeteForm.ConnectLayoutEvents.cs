/*
 * Attaches handlers to the window's lifecycle events, its menu items and its clinical input
 * controls in one pass. ConnectLayoutEvents first stores the window in quickDiabeteForm and
 * subscribes to its SourceInitialized, ContentRendered and Closing events. It then hooks the Click
 * of every menu item listed. Last come the TextChanged, SelectionChanged and DropDownOpened events
 * of the input fields. Many Spedisci and Ricevi items share one pair of handlers. Each += adds a
 * separate delegate, so calling the method twice would run every handler twice per event.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using ZedGraph;
using System.Timers;
using System.Xml.Serialization;
using System.Net.Mail;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>

    public partial class QuickDiabeteForm : Window
    {
        /// <summary>
        /// Every line dereferences a named control, so the controls must already be non-null. If
        /// one is null, a NullReferenceException stops the method at that point, and every control
        /// after it gets no handler.
        /// </summary>
        private void ConnectLayoutEvents()
        {
            // The lifecycle subscriptions below go through the field rather than through this, so
            // the field has to be assigned first or the first += would throw.
            quickDiabeteForm = this;
            // WPF raises SourceInitialized once the window's Win32 handle exists and before it is
            // shown. ContentRendered follows the first render, and Closing comes before the window
            // closes, where its CancelEventArgs can stop the close.
            quickDiabeteForm.SourceInitialized += quickDiabeteForm_SourceInitialized;
            quickDiabeteForm.ContentRendered += quickDiabeteForm_ContentRendered;
            quickDiabeteForm.Closing += quickDiabeteForm_Closing;

            MenuItemCaricaSchedaDiabete.Click += MenuItemCaricaSchedaDiabete_Click;
            SalvaSchedaDiabete.Click += SalvaSchedaDiabete_Click;
            SalvaSchedaDiabeteAnonima.Click += SalvaSchedaDiabeteAnonima_Click;
            // The control name and the handler name differ here (EsportaScheda against
            // EsportaSchedaExcel_Click), so a search on one name will not find the other.
            EsportaScheda.Click += EsportaSchedaExcel_Click;
            StampaScheda.Click += StampaScheda_Click;
            // The two ELL items go to the PrevenzSecondaria handlers instead of the shared Scheda
            // diabete pair, so they behave like those handlers.
            menuItemSpedisciSchedaDiabeteAbruzzoELL.Click += menuItemSpedisciSchedaPrevenzSecondaria_Click;
            menuItemRiceviSchedaDiabeteAbruzzoELL.Click += menuItemRiceviSchedaPrevenzSecondaria_Click;
            // From here through Veneto, every Spedisci item except Valtavia test goes to
            // menuItemSpedisciSchedaDiabete_Click, and every Ricevi item goes to
            // menuItemRiceviSchedaDiabete_Click. A shared handler can tell these entries apart
            // only through its sender or event arguments.
            menuItemSpedisciSchedaDiabeteAbruzzoCesi.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoCesi.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoChieti.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoChieti.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoGovernoClinico.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoGovernoClinico.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoGovernoIGEA.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoGovernoIGEA.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoMagic.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoMagic.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteBasilicata.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteBasilicata.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteCampaniaComegen.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteCampaniaComegen.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteCampaniaIGEA.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteCampaniaIGEA.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteLazio.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteLazio.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMarcheMagic.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMarcheMagic.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMarcheSenigallia.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMarcheSenigallia.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMolise.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMolise.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabetePiemonte.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabetePiemonte.Click += menuItemRiceviSchedaDiabete_Click;
            // Valtavia test has its own send and receive handlers instead of the shared ones, so
            // changes to the shared pair do not reach it.
            menuItemSpedisciSchedaDiabeteValtaviaTest.Click += menuItemSpedisciSchedaDiabeteValtavia_Click;
            menuItemRiceviSchedaDiabeteValtaviaTest.Click += menuItemRiceviSchedaValtavia_Click;
            menuItemSpedisciSchedaDiabetePuglia.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabetePuglia.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteVeneto.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteVeneto.Click += menuItemRiceviSchedaDiabete_Click;
            // Both test variants, Scheda diabete and PrevenzSecondaria, have their own dedicated
            // handlers rather than the shared ones.
            menuItemSpedisciSchedaDiabeteTest.Click += menuItemSpedisciSchedaDiabeteTest_Click;
            menuItemRiceviSchedaDiabeteTest.Click += menuItemRiceviSchedaDiabeteTest_Click;
            menuItemSpedisciSchedaPrevenzSecondariaTest.Click += menuItemSpedisciSchedaPrevenzSecondariaTest_Click;
            menuItemRiceviSchedaPrevenzSecondariaTest.Click += menuItemRiceviSchedaPrevenzSecondariaTest_Click;
            menuItemRegistro.Click += menuItemRegistro_Click;
            menuItemRegistroAbruzzo.Click += menuItemRegistroAbruzzo_Click;
            menuItemRegistroA1.Click += menuItemRegistroA1_Click;
            menuItemRegistroStartUpSiciliaDiabete.Click += menuItemRegistroStartUpSiciliaDiabete_Click;
            menuItemRegistroStartUpSiciliaScompenso.Click += menuItemRegistroStartUpSiciliaScompenso_Click;
            menuItemFollowUp.Click += menuItemFollowUp_Click;
            menuItemGriglia.Click += menuItemGriglia_Click;
            menuItemReport.Click += menuItemReport_Click;
            // The item is named QuickLightCeSI but is wired to menuItemCeSI_Click, so look for its
            // behaviour under the handler's name.
            menuItemQuickLightCeSI.Click += menuItemCeSI_Click;
            menuItemQuickLightPiemonte.Click += menuItemQuickLightPiemonte_Click;
            menuItemQuickLight.Click += menuItemQuickLight_Click;
            menuItemStartUpSiciliaDiabete.Click += menuItemStartUpSiciliaDiabete_Click;
            menuItemStartUpSiciliaScompenso.Click += menuItemStartUpSiciliaScompenso_Click;
            menuItemPiedeDiabetico.Click += menuItemPiedeDiabetico_Click;
            MenuItemOpzioni.Click += MenuItemOpzioni_Click;
            // MenuItemOpenetica runs MenuItemBelrario_Click, and the two names share nothing, so
            // trace this item by the handler name.
            MenuItemOpenetica.Click += MenuItemBelrario_Click;
            menuItemAppropriatezza.Click += menuItemAppropriatezza_Click;
            MenuItemAggiorna.Click += MenuItemAggiorna_Click;
            // The Versione item opens menuItemInformazioni_Click, and the handler name differs
            // from the control name.
            MenuItemVersione.Click += menuItemInformazioni_Click;
            MenuItemSvuotaCampi.Click += menuItemSvuotaCampi_Click;
            MenuItemSvuotaCampiAnagrafica.Click += menuItemSvuotaCampiAnagrafica_Click;
            MenuItemStabilOGraph.Click += MenuItemStabilOGraph_Click;
            MenuItemELI10.Click += MenuItemELI10_Click;

            menuItemAudit.Click += menuItemAudit_Click;
            menuItemEsci.Click += menuItemEsci_Click;
            // This item reuses MenuItemAggiorna_Click, the same handler as MenuItemAggiorna above,
            // so any change to that handler affects both items.
            menuItemAggiornaPost.Click += MenuItemAggiorna_Click;

            // WPF raises TextChanged on every keystroke and also when code assigns Text. These
            // handlers therefore also run when a form is loaded or its fields are cleared, once
            // for each field changed.
            textBoxGlicemiaFPG.TextChanged += textBoxGlicemiaFPG_TextChanged;
            textBoxGlicemiapstcarico.TextChanged += textBoxGlicemiapstcarico_TextChanged;
            textBoxGlicemiaRandom.TextChanged += textBoxGlicemiaRandom_TextChanged;
            textBoxCirconferenzaAddome.TextChanged += textBoxCirconferenzaAddome_TextChanged;
            textBoxEmoglobinaGlicataHbA1c.TextChanged += textBoxEmoglobinaGlicataHbA1c_TextChanged;
            textBoxPAS.TextChanged += textBoxPAS_TextChanged;
            textBoxPAD.TextChanged += textBoxPAD_TextChanged;
            textBoxColesteroloHDL.TextChanged += textBoxColesteroloHDL_TextChanged;
            textBoxColesteroloTotale.TextChanged += textBoxColesteroloTotale_TextChanged;
            textBoxTrigliceridemia.TextChanged += textBoxTrigliceridemia_TextChanged;
            textBoxUricemia.TextChanged += textBoxUricemia_TextChanged;
            textBoxLivelloCLDLpre.TextChanged += textBoxLivelloCLDLpre_TextChanged;
            // The hyperlink is the only item in this block that reacts to Click rather than to an
            // edit.
            hyperlinkRiduzioneCLDL.Click += HyperlinkRiduzioneCLDL_Click;
            // DropDownOpened fires each time the list opens, so its handler runs right before
            // display and can see the field values current at that moment.
            comboBoxTerzoFarmacoConsigliato.DropDownOpened += comboBoxTerzoFarmacoConsigliato_DropDownOpened;
            textBoxCreatininemia.TextChanged += textBoxCreatininemia_TextChanged;
            textBoxMicroalbuminuria.TextChanged += textBoxMicroalbuminuria_TextChanged;
            textBoxWinsor.TextChanged += textBoxWinsor_TextChanged;

            // Age, weight and height use TextChanged, and sex uses SelectionChanged.
            // SelectionChanged also fires when code sets the selection, not only when the user
            // picks.
            textBoxEta.TextChanged += textBoxEta_TextChanged;
            comboBoxSesso.SelectionChanged += comboBoxSesso_SelectionChanged;
            textBoxPeso.TextChanged += textBoxPeso_TextChanged;
            textBoxAltezza.TextChanged += textBoxAltezza_TextChanged;

            // The extra-exams button is the only control in the clinical area wired to Click. The
            // check boxes and most combo boxes of QuickDiabeteForm.xaml get no handlers in this
            // method.
            buttonAltriEsami.Click += buttonAltriEsami_Click;
        }
    }
}
