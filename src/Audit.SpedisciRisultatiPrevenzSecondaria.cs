/*
 * Sends the secondary-prevention audit results shown in this window to a remote SOAP service. The
 * click handler first checks the project filter, the two typed totals and the audit dates, then
 * opens a modal credentials dialog and tests connectivity. Only then does it copy patient counts
 * from label Tags into nine section objects under one RisultatiPrevenzSecondaria root, wrap that
 * root in a Header and a MessaggioQuickBody, and start an asynchronous send.
 * client_inviaMessaggioRisultatiCompleted handles the result. The login comes from the shared
 * wsCredentials fields, which the catch block clears unless the error counts as invalid data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Quick_Diabete_2.Properties;
using System.Windows.Xps.Packaging;
using System.Data.SQLite;
using ZedGraph;
using Quick_Diabete_2.QuadeMex;
using System.Net;
using System.Xml.Serialization;
using CarlosAg.ExcelXmlWriter;
using System.Windows.Markup;
using MessageBox = System.Windows.MessageBox;
using Page = System.Windows.Controls.Page;
using System.Net.NetworkInformation;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : System.Windows.Window
    {
        /// <summary>
        /// Handles the menu command that sends the secondary-prevention audit results. Every check
        /// must pass before the credentials dialog appears: the project filter, both patient
        /// totals, both dates, and the MCCV total being at least the Quick patient total. Only
        /// after that are the indicators read from the screen and sent. Any exception thrown in
        /// this method, including a parse failure in the checks, ends in the catch block below.
        /// </summary>
        private void menuItemSpedisciRisultatiAuditPrevenzSecondaria_Click(object sender, RoutedEventArgs e)
        {
           // The flag is local, so every click starts from false. Only an explicit true
           // DialogResult further down changes it, and nothing else in the method writes to it.
           bool requestCredentials = false;
           // One try block covers validation, the dialog, building the message and starting the
           // asynchronous call. An exception from any of these steps goes to the single catch at
           // the end, which then decides whether to clear credentials and resets the processing
           // indicator.
           try
           {
               {
                   // The filter text must equal "Studio E.L.L." exactly. The comparison is ordinal
                   // and case-sensitive, so any other spelling or spacing blocks the send.
                   if (comboBoxFiltroProgetto.Text != "Studio E.L.L.")
                   {
                       // Nothing follows this message in the if-else chain. The method returns
                       // once the user closes the box, without showing the dialog, touching
                       // credentials or changing the processing indicator. The same holds for each
                       // of the other validation messages.
                       MessageBox.Show(
                           "Si prega di impostare 'Filtra per Progetto' alla voce 'Studio E.L.L.'.",
                           "Attenzione", MessageBoxButton.OK,
                           MessageBoxImage.Hand);
                   }
                   else if (textBoxTotaleAssistiti.Text == String.Empty ||
                            textBoxTotalePazientiDiabete.Text == String.Empty)
                   {
                       // Both total fields only have to be non-empty at this point. Whether they
                       // parse as numbers is first tested by Convert.ToInt32 in the next branch.
                       MessageBox.Show(
                           "Si prega di riportare il totale degli assistiti nel campo TOTALE ASSISTITI. Inoltre, per lo studio E.L.L., si prega di inserire nel campo TOTALE ASSISTITI DIABETICI il numero di pazienti con MCCV.",
                           "Attenzione", MessageBoxButton.OK,
                           MessageBoxImage.Hand);
                   }
                   else
                   {
                       // A DateTimePicker Value is a nullable DateTime. An unset date turns into
                       // an empty string through ToString, so this test catches a missing start or
                       // end date. The header later reads Value.Value without another null check,
                       // so this check must stay ahead of building the header.
                       if (datePickerDataInizio.Value.ToString() == String.Empty ||
                           datePickerDataFine.Value.ToString() == String.Empty)
                       {
                           // The date test runs before the numeric comparison. With a missing date
                           // and a non-numeric total, the user sees this date message and no parse
                           // error is raised, because Convert.ToInt32 is never reached.
                           MessageBox.Show(
                               "Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.",
                               "Attenzione", MessageBoxButton.OK,
                               MessageBoxImage.Hand);
                       }
                       else if (Convert.ToInt32(textBoxTotalePazientiDiabete.Text) <
                                Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()))
                       {
                           // Both values come from Convert.ToInt32. Text that is not a whole
                           // number throws FormatException. A null Tag on
                           // labelRisultatoTotalePazienti throws NullReferenceException here,
                           // because this read has no null guard, unlike the reads further down.
                           // A FormatException reaches the catch block, which reports it as
                           // invalid data; a NullReferenceException is reported as a sending
                           // error and clears the stored credentials. For example, with
                           // 120 entered and a Tag of "150", this message is shown and nothing is
                           // sent.
                           MessageBox.Show("Il numero di pazienti con MCCV immesso risulta minore del numero di pazienti gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                       }
                       else
                       {
                           // From this dialog object only DialogResult is read. The username and
                           // password used for the request are read later from wsCredentials and
                           // not from any property of this local object.
                           Credentials credentials = new Credentials();
                           // ShowDialog blocks this handler until the dialog closes, and WPF
                           // disables the application's other windows while it is open. The text
                           // boxes read after this point therefore still hold the values that
                           // passed validation. The return value of ShowDialog is discarded and
                           // the DialogResult property is tested instead.
                           credentials.ShowDialog();
                           // DialogResult is a nullable bool. Only an explicit true continues.
                           // Cancel, closing the window, or a null result all leave
                           // requestCredentials false, and the method then ends without any
                           // message.
                           if (credentials.DialogResult == true)
                           {
                               // Set only on an explicit confirmation. The test that follows then
                               // allows the connectivity check, and through it the whole send.
                               requestCredentials = true;
                           }
                           else
                           {
                               // False and null results both end here. The flag stays false, so
                               // the block below is skipped, no message appears and no network
                               // activity takes place.
                               requestCredentials = false;
                           }
                           // The flag mirrors the DialogResult test just above, so this block runs
                           // exactly when the user confirmed the dialog, and on no other path.
                           if (requestCredentials)
                           {
                               // CheckConnection runs only after the credentials dialog returns
                               // true, so the user is asked for credentials even when the machine
                               // is offline.
                               if (CheckConnection() == true)
                               {
                                   // A fresh proxy is created on each click. The address,
                                   // credentials, pre-authentication setting and completion
                                   // handler set below belong to this one send only, and a later
                                   // click configures its own instance from scratch.
                                   QuadeMex.Quick quick = new QuadeMex.Quick();
                                   // The address is assigned in code right before use, so this
                                   // send goes to this fixed endpoint whatever default address the
                                   // generated proxy type carries.
                                   quick.Url = "https://www.audit-service.example/quick/services/Quick?wsdl";

                                   // The username and password are read from wsCredentials at this
                                   // moment. The catch block clears both fields, so after a
                                   // failure the next attempt depends on them being filled in
                                   // again.
                                   System.Net.NetworkCredential credential = new System.Net.NetworkCredential(
                                                        wsCredentials.wsUsername,
                                                        wsCredentials.wsPassword);

                                   // The Uri is built from the proxy's own Url, so the credential
                                   // lookup below is keyed to the exact endpoint being called. A
                                   // malformed address string would throw UriFormatException here,
                                   // and that exception ends in the catch block like any other.
                                   Uri uri = new Uri(quick.Url);

                                   // Calling GetCredential on a NetworkCredential returns that
                                   // same credential, whatever URI and authentication type are
                                   // passed. The "Basic" argument does not restrict the scheme the
                                   // proxy negotiates.
                                   ICredentials credentials2 = credential.GetCredential(uri, "Basic");

                                   // The credentials must be on the proxy before
                                   // inviaMessaggioAsync runs further down. That call is the only
                                   // request this proxy instance makes in this method.
                                   quick.Credentials = credentials2;

                                   // With PreAuthenticate set, the proxy sends the Authorization
                                   // header on later requests to this URI once authentication has
                                   // succeeded. This saves the extra 401 round trip on those
                                   // requests.
                                   quick.PreAuthenticate = true;

                                   // Each click creates a new proxy, so the completion handler is
                                   // attached once per proxy and never piles up on one instance.
                                   quick.inviaMessaggioCompleted +=
                                   new inviaMessaggioCompletedEventHandler(
                                                           client_inviaMessaggioRisultatiCompleted);

                                   // A new Header is built for each send. Its message type, audit
                                   // period and version are all set before any label is read, and
                                   // none of them depends on the counts gathered afterwards.
                                   Header header = new Header();
                                   // This string selects the message type on the service side. It
                                   // has to match the type of the object placed in body.Items.
                                   header.tipoMessaggioQuick = "RisultatiPrevenzSecondaria";
                                   // This is safe only because of the empty-date check above.
                                   // Without it, Value.Value on an unset picker would throw
                                   // InvalidOperationException.
                                   header.dataInizio = datePickerDataInizio.Value.Value;
                                   // The start and end dates are copied independently and the
                                   // method never compares them. The service receives them in
                                   // whatever order the two pickers hold, even when the end comes
                                   // before the start.
                                   header.dataFine = datePickerDataFine.Value.Value;
                                   // A fixed header version, sent unchanged on every call and kept
                                   // apart from the payload version set a few lines below.
                                   header.versione = "1.0";

                                   // The root and all nine section objects exist before any label
                                   // is read. If a parse fails partway, none of them has been
                                   // handed to the proxy yet, so they are dropped when control
                                   // jumps to the catch block.
                                   RisultatiPrevenzSecondaria risultatiPrevenzSecondaria = new RisultatiPrevenzSecondaria();
                                   // Diagnosi receives nine values: the two typed totals and seven
                                   // counts from labels. Only the two typed totals are paired with
                                   // Specified flags in this method.
                                   RisultatiPrevenzSecondariaDiagnosi diagnosi =
                                       new RisultatiPrevenzSecondariaDiagnosi();
                                   // EtaSesso is the only section that mixes a decimal, the mean
                                   // age, with integer counts. It is therefore the only section
                                   // whose parsing depends on the culture's decimal separator.
                                   RisultatiPrevenzSecondariaEtaSesso etaSesso = new RisultatiPrevenzSecondariaEtaSesso();
                                   // FollowUp receives eight counts. None is compared with
                                   // TotalePazientiGestitiQuick here, so a count larger than that
                                   // total is sent as it is. Only the typed MCCV total is checked
                                   // against the Quick total.
                                   RisultatiPrevenzSecondariaFollowUp followUp = new RisultatiPrevenzSecondariaFollowUp();
                                   // RegistrazioniAnno receives seventeen counts, one per
                                   // examination or measurement. Several of them have value bands
                                   // that are sent in later sections and come from different
                                   // labels.
                                   RisultatiPrevenzSecondariaRegistrazioniAnno registrazioniAnno =
                                       new RisultatiPrevenzSecondariaRegistrazioniAnno();
                                   // The BMI section receives ten counts: four BMI bands and three
                                   // waist bands for each sex. Each comes from its own label.
                                   RisultatiPrevenzSecondariaBMI bmi = new RisultatiPrevenzSecondariaBMI();
                                   // FRPrimari receives nineteen counts in four groups: six HbA1c
                                   // bands, six systolic pressure values (one combined PAS/PAD
                                   // count and five systolic bands), five LDL bands, and one
                                   // smoker/non-smoker pair.
                                   RisultatiPrevenzSecondariaFRPrimari frPrimari = new RisultatiPrevenzSecondariaFRPrimari();
                                   // FRMultipli receives seven combined counts, each built on
                                   // HbA1c above 7 together with one or more of systolic above
                                   // 130, LDL above 100 and smoking.
                                   RisultatiPrevenzSecondariaFRMultipli frMultipli =
                                       new RisultatiPrevenzSecondariaFRMultipli();
                                   // DannoOrgano receives sixteen counts. Most come as opposing
                                   // pairs, such as present/absent or above/below a threshold.
                                   // Microalbuminuria and retinopathy each have three counts.
                                   RisultatiPrevenzSecondariaDannoOrgano dannoOrgano =
                                       new RisultatiPrevenzSecondariaDannoOrgano();
                                   // TerapiaInCorso receives nineteen counts, one per drug class
                                   // or combination, and it is the last section filled before the
                                   // body is built.
                                   RisultatiPrevenzSecondariaTerapiaInCorso terapiaInCorso =
                                       new RisultatiPrevenzSecondariaTerapiaInCorso();

                                   // This version string belongs to the results payload and is
                                   // separate from the header version set above.
                                   risultatiPrevenzSecondaria.versione = "1.0";

                                   // Every indicator below follows the same rule. The label Tag
                                   // holds the raw patient count, while the label text may show
                                   // something else, such as a percentage. A null Tag is sent as
                                   // 0. A non-null Tag that is not an integer string throws and
                                   // aborts the whole send. For example, a Tag of "42" is sent as
                                   // 42, and a Tag of "42.5" throws FormatException.
                                   diagnosi.TotalePazientiGestitiQuick =
                                       labelRisultatoTotalePazienti.Tag != null
                                           ? Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString())
                                           : 0;

                                   // These fields were already checked as non-empty above, so in
                                   // practice both branches always run. XmlSerializer writes an
                                   // optional value-type element only when its matching Specified
                                   // flag is true, so the flag must be set together with the
                                   // value.
                                   if (textBoxTotaleAssistiti.Text != String.Empty)
                                   {
                                       // This is the first time textBoxTotaleAssistiti is parsed,
                                       // since the checks above only tested it for emptiness.
                                       // Convert.ToInt32 accepts surrounding spaces and a sign, so
                                       // " 1200 " gives 1200 and "-5" is sent as -5. "1.200"
                                       // throws FormatException, and "3000000000" throws
                                       // OverflowException because it exceeds Int32.MaxValue.
                                       diagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
                                       // Without this flag the serializer leaves TotaleAssistiti
                                       // out of the message even though a value has been assigned.
                                       diagnosi.TotaleAssistitiSpecified = true;
                                   }
                                   if (textBoxTotalePazientiDiabete.Text != String.Empty)
                                   {
                                       // The same text already went through Convert.ToInt32 in the
                                       // MCCV comparison before the dialog, and the modal dialog
                                       // kept it from changing. It parses here to the same number
                                       // and cannot fail for format reasons at this point.
                                       diagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
                                       // Without this flag the serializer leaves
                                       // TotaleAssistitiDiabetici out of the message.
                                       diagnosi.TotaleAssistitiDiabeticiSpecified = true;
                                   }

                                   // This reads labelTotalePazientiDiabete, a different control
                                   // from the textBoxTotalePazientiDiabete parsed just above. The
                                   // typed figure goes to TotaleAssistitiDiabetici and this label
                                   // count goes to TotalePazientiDiabeticiQuick, so both numbers
                                   // travel side by side.
                                   diagnosi.TotalePazientiDiabeticiQuick =
                                       labelTotalePazientiDiabete.Tag != null
                                           ? Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString())
                                           : 0;
                                   // The total for impaired fasting glucose comes from its Totale
                                   // label here. The matching Numero field further down reads a
                                   // separate Prevalenza label, and the two values are sent as
                                   // independent integers.
                                   diagnosi.TotaleAlterataGlicemiaDigiuno =
                                       labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null
                                           ? Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString())
                                           : 0;
                                   // Like the fasting-glucose pair, this total has a matching
                                   // Numero field filled from a Prevalenza label two statements
                                   // later, and the code does not relate the two.
                                   diagnosi.TotaleRidottaTolleranzaGlucosio =
                                       labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null
                                           ? Convert.ToInt32(
                                               labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString())
                                           : 0;
                                   // The label name mentions prevalence, but only its Tag is read,
                                   // and Convert.ToInt32 accepts only whole-number text. A ratio
                                   // stored in that Tag would abort the send instead of being
                                   // rounded.
                                   diagnosi.NumeroAlterataGlicemiaDigiuno =
                                       labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null
                                           ? Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString())
                                           : 0;
                                   // Same pattern as the statement above, here for impaired
                                   // glucose tolerance. The number is copied from the Prevalenza
                                   // label's Tag without any conversion beyond integer parsing.
                                   diagnosi.NumeroRidottaTolleranzaGlucosio =
                                       labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null
                                           ? Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString())
                                           : 0;
                                   // This count is not compared with the typed MCCV total. The
                                   // only comparison made before sending is between that typed
                                   // total and the Quick patient total.
                                   diagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata =
                                       labelPercentualePazientiConDiabeteEMCV.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString())
                                           : 0;

                                   // Each section object is attached to the results only after all
                                   // its fields are filled. Any parse failure before this point
                                   // stops the send, so no partially built message is ever sent.
                                   risultatiPrevenzSecondaria.Diagnosi = diagnosi;

                                   // This is the number of patients with a recorded age. It is
                                   // kept apart from the mean age two statements below, and the
                                   // code does not tie the mean to this count.
                                   etaSesso.NumeroPazientiRilevazioneEta =
                                       labelPercentualeRilevazioneEta.Tag != null
                                           ? Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString())
                                           : 0;
                                   // Mean age is the one value read from the label Content instead
                                   // of the Tag, and it is parsed as a decimal. Convert.ToDecimal
                                   // uses the current culture. Under an Italian culture "65,5"
                                   // becomes 65.5, while "65.5" may be read as 655 or rejected,
                                   // depending on the culture's separators.
                                   etaSesso.EtaMedia = labelEtaMedia.Content != null ? Convert.ToDecimal(labelEtaMedia.Content.ToString()) : 0;
                                   // Patients with a recorded sex. Females and males are read from
                                   // their own labels, and the code does not check that they add
                                   // up to this count. For example, 60 females and 38 males
                                   // against 100 recorded are sent unchanged.
                                   etaSesso.NumeroPazientiRilevazioneSesso =
                                       labelPercentualeRilevazioneSesso.Tag != null
                                           ? Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString())
                                           : 0;
                                   etaSesso.NumeroFemmine =
                                       labelPercentualeFemmine.Tag != null
                                           ? Convert.ToInt32(labelPercentualeFemmine.Tag.ToString())
                                           : 0;
                                   // This is the last read of the section. If it throws, etaSesso
                                   // is never attached and the send is skipped.
                                   etaSesso.NumeroMaschi =
                                       labelPercentualeMaschi.Tag != null
                                           ? Convert.ToInt32(labelPercentualeMaschi.Tag.ToString())
                                           : 0;

                                   // Attaching only after all five reads means a failure on
                                   // EtaMedia or any count leaves the root without this section.
                                   // That root never reaches the proxy, because the exception
                                   // skips the send entirely.
                                   risultatiPrevenzSecondaria.EtaSesso = etaSesso;

                                   // Follow-up counts use the same null-to-zero rule. Each count
                                   // is a number of patients, not the percentage shown on screen.
                                   followUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno =
                                       labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString())
                                           : 0;
                                   // This BMI registration count is separate from the four BMI
                                   // band counts sent later in the BMI section. The code does not
                                   // require those bands to add up to this figure.
                                   followUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno =
                                       labelPercentualePazientiUnaRegistrazioneBMI.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString())
                                           : 0;
                                   // The waist circumference registration count is the counterpart
                                   // of the waist bands split by sex in the BMI section. The two
                                   // are read from different labels and are not reconciled here.
                                   followUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome =
                                       labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag
                                                   .ToString())
                                           : 0;
                                   // These smokers come from labelPercentualePazientiFumatori.
                                   // That is a different label from the diabetic smoker and
                                   // non-smoker counts sent in FRPrimari, so the two figures reach
                                   // the service independently.
                                   followUp.NumeroPazientiFumatori =
                                       labelPercentualePazientiFumatori.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiFumatori.Tag.ToString())
                                           : 0;
                                   // The promotion counts that follow are each read from their own
                                   // label. A missing Tag gives 0, and the service receives that
                                   // zero with nothing to mark it apart from a real count of zero.
                                   followUp.NumeroPazientiPromozioneAutomonitoraggio =
                                       labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString())
                                           : 0;
                                   followUp.NumeroPazientiPromozioneAttivitaFisica =
                                       labelPercentualePazientiPromozioneAttivitaFisica.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString())
                                           : 0;
                                   followUp.NumeroPazientiPromozioneDisassuefazioneFumo =
                                       labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString())
                                           : 0;
                                   // This is the last follow-up field. It must parse before
                                   // followUp is attached in the next statement, or the whole send
                                   // is abandoned.
                                   followUp.NumeroPazientiCorrettaAssunzioneAlcool =
                                       labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString())
                                           : 0;

                                   // Attached only once all eight follow-up reads have succeeded.
                                   risultatiPrevenzSecondaria.FollowUp = followUp;

                                   // Yearly registration counts. The echocardiography field covers
                                   // the last three years, as its name states, while the others
                                   // follow the yearly grouping of this section.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata =
                                       labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString())
                                           : 0;
                                   // Creatininemia and creatinine clearance registrations are two
                                   // separate counts from two separate labels. A patient with both
                                   // recorded is counted in each.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia =
                                       labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString())
                                           : 0;
                                   // This is only a registration count. The split of Cockroft
                                   // values at 60 is sent later in DannoOrgano, from two other
                                   // labels.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft =
                                       labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString())
                                           : 0;
                                   // Microalbuminuria registrations. The split of the same
                                   // measurement at 30, including the count treated with ACE
                                   // inhibitors, is sent later in DannoOrgano.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria =
                                       labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString())
                                           : 0;
                                   // Retinopathy registrations. The three-way split into absent,
                                   // non-proliferative and proliferative is sent later in
                                   // DannoOrgano from its own labels.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica =
                                       labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString
                                                   ())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor =
                                       labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica =
                                       labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString
                                                   ())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni =
                                       labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString())
                                           : 0;
                                   // ECG registrations. The normal and abnormal ECG counts in
                                   // DannoOrgano are read from different labels and are not
                                   // checked against this figure.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG =
                                       labelPercentualePazientiUnaRegistrazioneECG.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico =
                                       labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString())
                                           : 0;
                                   // Systolic pressure registrations are counted here, and
                                   // diastolic ones in the next statement. FRPrimari later also
                                   // sends one count that combines both pressures.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS =
                                       labelPercentualePazientiPAS.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiPAS.Tag.ToString())
                                           : 0;
                                   // Diastolic registrations are read from their own label,
                                   // independent of the systolic count just above.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD =
                                       labelPercentualePazientiPAD.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiPAD.Tag.ToString())
                                           : 0;
                                   // Lipid registrations follow: total cholesterol, HDL,
                                   // triglycerides, LDL, and then uric acid. Each is a separate
                                   // count from its own label.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale =
                                       labelPercentualePazientiColesteroloTotale.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiColesteroloTotale.Tag.ToString())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL =
                                       labelPercentualePazientiColesteroloHDL.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiColesteroloHDL.Tag.ToString())
                                           : 0;
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia =
                                       labelPercentualePazientiTrigliceridemia.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiTrigliceridemia.Tag.ToString())
                                           : 0;
                                   // LDL registrations. The five LDL value bands in FRPrimari come
                                   // from different labels and are not summed against this count.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL =
                                       labelPercentualePazientiColesteroloLDL.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiColesteroloLDL.Tag.ToString())
                                           : 0;
                                   // This is the last registration count. Any parse failure up to
                                   // here stops the send before registrazioniAnno is attached.
                                   registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia =
                                       labelPercentualePazientiUricemia.Tag != null
                                           ? Convert.ToInt32(
                                               labelPercentualePazientiUricemia.Tag.ToString())
                                           : 0;

                                   // Attached once all seventeen registration reads have
                                   // succeeded.
                                   risultatiPrevenzSecondaria.RegistrazioniAnno = registrazioniAnno;

                                   // BMI and waist bands are sent as separate counts per band.
                                   // Waist bands are split by sex, with the cut-offs given in the
                                   // field names: 90 and 102 for men, 80 and 88 for women.
                                   bmi.NumeroPazientiBMIMin25 =
                                       labelPercentualePazientiConBMIMin25.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString())
                                           : 0;
                                   // This method only copies counts. It does not decide whether a
                                   // BMI of exactly 27 belongs to this band or the next, and it
                                   // does not check that the four bands add up to the BMI
                                   // registration count.
                                   bmi.NumeroPazientiBMITra25e27 =
                                       labelPercentualePazientiConBMIFra25e27.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString())
                                           : 0;
                                   bmi.NumeroPazientiBMITra27e30 =
                                       labelPercentualePazientiConBMIFra27e30.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString())
                                           : 0;
                                   bmi.NumeroPazientiBMIMag30 =
                                       labelPercentualePazientiConBMIMag30.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString())
                                           : 0;
                                   // The male waist bands start here. Each label name encodes the
                                   // same cut-off as its field, so CAMag90Min102 feeds Tra90e102
                                   // and CAMag102 feeds Mag102.
                                   bmi.NumeroPazientiMaschiCirconferenzaAddomeMin90 =
                                       labelPercentualePazientiConCAMin90.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString())
                                           : 0;
                                   bmi.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 =
                                       labelPercentualePazientiConCAMag90Min102.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString())
                                           : 0;
                                   bmi.NumeroPazientiMaschiCirconferenzaAddomeMag102 =
                                       labelPercentualePazientiConCAMag102.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString())
                                           : 0;
                                   // The female waist bands use the 80 and 88 cut-offs. The same
                                   // naming maps CAMag80Min88 to Tra80e88.
                                   bmi.NumeroPazientiFemmineCirconferenzaAddomeMin80 =
                                       labelPercentualePazientiConCAMin80.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString())
                                           : 0;
                                   bmi.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 =
                                       labelPercentualePazientiConCAMag80Min88.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString())
                                           : 0;
                                   // This is the last BMI read. If it fails, the BMI section is
                                   // left unattached and nothing is sent.
                                   bmi.NumeroPazientiFemmineCirconferenzaAddomeMag88 =
                                       labelPercentualePazientiConCAMag88.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString())
                                           : 0;

                                   // Attached after all ten band counts have parsed.
                                   risultatiPrevenzSecondaria.BMI = bmi;

                                   // HbA1c, systolic pressure and LDL bands each map one screen
                                   // label to one field. The label suffixes such as 6_5 and 7_5
                                   // stand for the decimal thresholds written in the field names,
                                   // 6.5 and 7.5.
                                   frPrimari.NumeroPazientiHbA1cMin65 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString())
                                           : 0;
                                   // The second of six HbA1c bands. Each band is a separate label,
                                   // and the bands are not summed or checked against the patient
                                   // total.
                                   frPrimari.NumeroPazientiHbA1cTra65e7 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiHbA1cTra7e75 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiHbA1cTra75e8 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiHbA1cTra8e9 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiHbA1cMag9 =
                                       labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString())
                                           : 0;
                                   // This combined count, systolic above 130 with diastolic below
                                   // 80, is a separate condition from the five systolic-only bands
                                   // that follow. A patient can therefore be counted in both
                                   // places.
                                   frPrimari.NumeroPazientiPASMag130PADMin80 =
                                       labelPercentualePazientiPAS130PAD80.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString())
                                           : 0;
                                   // The systolic bands start here: Min130, then 131 to 140, 141
                                   // to 150, 151 to 160, and Mag160. The lower edges 131, 141 and
                                   // 151 show the bands step by whole numbers.
                                   frPrimari.NumeroPazientiPASMin130 =
                                       labelPercentualePazientiPAS130.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiPASTra131e140 =
                                       labelPercentualePazientiPAS131_140.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiPASTra141e150 =
                                       labelPercentualePazientiPAS141_150.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiPASTra151e160 =
                                       labelPercentualePazientiPAS151_160.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiPASMag160 =
                                       labelPercentualePazientiPAS160.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString())
                                           : 0;
                                   // The LDL bands run from highest to lowest in five steps, from
                                   // Mag160 down to Min70, each read from the label with the
                                   // matching suffix.
                                   frPrimari.NumeroPazientiColesteroloLDLMag160 =
                                       labelPercentualePazientiConCLDL160.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiColesteroloLDLTra130e160 =
                                       labelPercentualePazientiConCLDL130_160.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiColesteroloLDLTra100e129 =
                                       labelPercentualePazientiConCLDL100_129.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiColesteroloLDLTra70e99 =
                                       labelPercentualePazientiConCLDL70_99.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiColesteroloLDLMin70 =
                                       labelPercentualePazientiConCLDL70.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString())
                                           : 0;
                                   // Smokers and non-smokers among diabetic patients are sent as
                                   // two counts. Whether they add up to any total is not checked
                                   // here.
                                   frPrimari.NumeroPazientiDiabeteFumatori =
                                       labelPercentualePazientiDiabeteFumatori.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString())
                                           : 0;
                                   frPrimari.NumeroPazientiDiabeteNonFumatori =
                                       labelPercentualePazientiDiabeteNonFumatori.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString())
                                           : 0;

                                   // Attached after all nineteen primary risk-factor reads have
                                   // succeeded.
                                   risultatiPrevenzSecondaria.FRPrimari = frPrimari;

                                   // Combined risk-factor counts. Each field name lists the
                                   // conditions that must hold together, so one patient can be
                                   // counted in more than one of these fields.
                                   frMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi =
                                       labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString())
                                           : 0;
                                   // This is the same combination as the field above minus the
                                   // smoking condition. Each combination is read from its own
                                   // label, and the code derives none of them from the others.
                                   frMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 =
                                       labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString())
                                           : 0;
                                   // HbA1c above 7 with systolic above 130 and smoking, read
                                   // directly from its label and not computed from the
                                   // single-factor counts.
                                   frMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi =
                                       labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString())
                                           : 0;
                                   frMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi =
                                       labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString())
                                           : 0;
                                   frMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 =
                                       labelPercentualePazientiHb1Ac7LDL100.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString())
                                           : 0;
                                   frMultipli.NumeroPazientiHbA1cMag7PASMag130 =
                                       labelPercentualePazientiHb1Ac7PAS130.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString())
                                           : 0;
                                   // This is the last combination count. A patient counted here
                                   // may also appear in several of the broader combinations above.
                                   frMultipli.NumeroPazientiHbA1cMag7FumoSi =
                                       labelPercentualePazientiHb1Ac7Fumo.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString())
                                           : 0;
                                   
                                   // Attached after all seven combination reads.
                                   risultatiPrevenzSecondaria.FRMultipli = frMultipli;

                                   // Organ damage counts are sent as present/absent or range
                                   // pairs, each read from its own label.
                                   dannoOrgano.NumeroPazientiMicroalbuminuriaMag30 =
                                       labelPercentualePazientiMicroalbuminuriaMag30.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString())
                                           : 0;
                                   // By its name, this treated count is a subset of the count just
                                   // above, but each is read from its own label. The code does not
                                   // check that it stays below the other.
                                   dannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori =
                                       labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiMicroalbuminuriaMin30 =
                                       labelPercentualePazientiMicroalbuminuriaMin30.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString())
                                           : 0;
                                   // Cockroft values are split at 60 into two counts from two
                                   // labels, apart from the registration count sent in
                                   // RegistrazioniAnno.
                                   dannoOrgano.NumeroPazientiCockroftMag60 =
                                       labelPercentualePazientiCockroftMag60.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiCockroftMin60 =
                                       labelPercentualePazientiCockroftMin60.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString())
                                           : 0;
                                   // The plaques present/absent pair. Each side is read
                                   // independently, so the two need not add up to any total.
                                   dannoOrgano.NumeroPazientiPlacchePresenti =
                                       labelPercentualePazientiPlacchePresenti.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiPlaccheAssenti =
                                       labelPercentualePazientiPlaccheAssenti.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiRetinopatiaAssente =
                                       labelPercentualePazientiRetinopatiaAssente.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString())
                                           : 0;
                                   // The retinopathy split has three parts. Non-proliferative and
                                   // proliferative each come from their own label, next to the
                                   // absent count above.
                                   dannoOrgano.NumeroPazientiRetinopatiaNonProliferativa =
                                       labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiRetinopatiaProliferativa =
                                       labelPercentualePazientiRetinopatiaProliferativa.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString())
                                           : 0;
                                   // The reduced/normal FE pair, read as two independent counts.
                                   dannoOrgano.NumeroPazientiFERidotta =
                                       labelPercentualePazientiFERidotta.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiFENormale =
                                       labelPercentualePazientiFENormale.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString())
                                           : 0;
                                   // The abnormal/normal ECG pair, read the same way as the other
                                   // pairs.
                                   dannoOrgano.NumeroPazientiECGFuoriNorma =
                                       labelPercentualePazientiECGFuoriNorma.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiECGNormale =
                                       labelPercentualePazientiECGNormale.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString())
                                           : 0;
                                   dannoOrgano.NumeroPazientiNeuropatiaAssente =
                                       labelPercentualePazientiNeuropatiaAssente.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString())
                                           : 0;
                                   // This is the last organ-damage read. Its success is what
                                   // allows dannoOrgano to be attached next.
                                   dannoOrgano.NumeroPazientiNeuropatiaPresente =
                                       labelPercentualePazientiNeuropatiaPresente.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString())
                                           : 0;

                                   // Attached after all sixteen organ-damage reads.
                                   risultatiPrevenzSecondaria.DannoOrgano = dannoOrgano;

                                   // Therapy counts, one per drug class or combination, each read
                                   // from its own label with the same parsing rule.
                                   terapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali =
                                       labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString())
                                           : 0;
                                   // Insulin-treated patients. Combinations that include insulin
                                   // are sent as separate fields further down and are not added
                                   // into this count.
                                   terapiaInCorso.NumeroPazientiTrattatiInsulina =
                                       labelPercentualePazientiTrattatiConInsulina.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString())
                                           : 0;
                                   // Oral agents together with insulin is its own label and field.
                                   // The code does not build it from the two single counts above.
                                   terapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina =
                                       labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline =
                                       labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiMetformina =
                                       labelPercentualePazientiTrattatiConMetformina.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiSulfaniluree =
                                       labelPercentualePazientiTrattatiConSulfaniluree.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiGlitazoni =
                                       labelPercentualePazientiTrattatiConGlitazoni.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiRepaglinide =
                                       labelPercentualePazientiTrattatiConRepaglinide.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiAcarbose =
                                       labelPercentualePazientiTrattatiConAcarbose.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString())
                                           : 0;
                                   // Two-drug combinations such as metformin with sulfonylureas
                                   // come from their own labels. This code never adds single-drug
                                   // counts together.
                                   terapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree =
                                       labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni =
                                       labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni =
                                       labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString())
                                           : 0;
                                   // Insulin types follow: intermediate, slow and rapid, each a
                                   // separate count.
                                   terapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia =
                                       labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiInsulinaLenta =
                                       labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiInsulinaRapida =
                                       labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString())
                                           : 0;
                                   // This combination of metformin with evening intermediate
                                   // insulin is distinct from the general metformin-and-insulin
                                   // field two statements below.
                                   terapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera =
                                       labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina =
                                       labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString())
                                           : 0;
                                   terapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti =
                                       labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString())
                                           : 0;
                                   // The catch-all count for other combinations is the last
                                   // therapy read.
                                   terapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti =
                                       labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null
                                           ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString())
                                           : 0;
                                   
                                   // This is the last section attached. From here on the root
                                   // holds all nine sections.
                                   risultatiPrevenzSecondaria.TerapiaInCorso = terapiaInCorso;

                                   // The body is created only after the whole payload has been
                                   // built, so a failure during the reads never leaves a
                                   // half-filled body in place.
                                   MessaggioQuickBody body = new MessaggioQuickBody();
                                   // The body carries exactly one item. The serializer picks the
                                   // element for that item from its runtime type, here
                                   // RisultatiPrevenzSecondaria.
                                   body.Items = new object[1];
                                   // Only the root goes into the body. The nine sections travel
                                   // inside it as its properties, attached in the steps above.
                                   body.Items[0] = risultatiPrevenzSecondaria;

                                   // This is a process-wide ServicePointManager setting. It
                                   // affects every HttpWebRequest the application makes after this
                                   // point. With it off, the POST body is sent right away instead
                                   // of first waiting for an HTTP 100 Continue reply from the
                                   // server.
                                   System.Net.ServicePointManager.Expect100Continue = false;

                                   // The processing indicator is switched on just before the
                                   // asynchronous send. This method turns it back off only in the
                                   // catch block. After a successful start it stays on until some
                                   // later code clears it.
                                   processingControl.IsContentProcessing = true;

                                   // The asynchronous call returns at once. A failure from the
                                   // service or the network arrives in
                                   // client_inviaMessaggioRisultatiCompleted, not in the catch
                                   // block below. That catch block only covers errors raised while
                                   // the message is being built or the call is being started.
                                   quick.inviaMessaggioAsync(header, body);
                               }
                               else
                               {
                                   // When the connection check fails, the stored credentials and
                                   // the processing indicator are left untouched.
                                   MessageBox.Show(
                                   "Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                               }
                           }
                       }
                   }
               }
           }
           catch (Exception error)
           {
               // A count that does not parse is reported as invalid data. Otherwise the inner
               // exception is preferred when there is one, since it usually carries the more
               // specific cause.
               bool datiNonValidi = DatiNonValidi(error);
               // The result of DatiNonValidi picks the path. Either the invalid-data message is
               // shown and the credentials are kept, or a sending-error message is shown and the
               // credentials are cleared further down.
               if (datiNonValidi)
               {
                   // The outer exception's own Message is shown here, for example the text of a
                   // FormatException from Convert.ToInt32, and any inner exception is ignored on
                   // this path.
                   MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + error.Message + ")", "Attenzione");
               }
               else if (error.InnerException != null)
               {
                   // On this path only the inner exception's message is displayed. The outer
                   // exception's message is not shown.
                   MessageBox.Show(
                   "Si è verificato un errore durante l'invio dei dati al server: " + error.InnerException.Message +
                   ")", "Attenzione");
               }
               else
               {
                   // Used when the exception has no inner exception, so its own message is the
                   // only detail given to the user.
                   MessageBox.Show(
                   "Si è verificato un errore durante l'invio dei dati al server: " + error.Message +
                   ")", "Attenzione");
               }

               // Any other failure clears the stored service credentials.
               if (!datiNonValidi)
               {
                   // Cleared only after the modal message box above has been closed, so the user
                   // reads the error before the stored login is emptied.
                   wsCredentials.wsUsername = string.Empty;
                   // The password is cleared together with the username, so both stored fields are
                   // empty at the same moment.
                   wsCredentials.wsPassword = string.Empty;
               }

               // This turns the indicator off after a failed start. If the failure happened before
               // the indicator was switched on, it is already off and this line changes nothing.
               processingControl.IsContentProcessing = false;
           }
        }
    }
}
