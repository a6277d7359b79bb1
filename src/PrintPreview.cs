/*
 * Exports a two-part paper form as a SpreadsheetML (Excel XML) workbook that the user saves and
 * prints. The first part authorises personal data processing under Legislative Decree 196/2003;
 * the second is informed consent to integrated management of type 2 diabetes. The menu handler
 * makes sure a program folder exists under the user's Documents folder and asks for a target path.
 * Only if the user confirms does it build the workbook: named styles first, then one 8-column
 * "Consenso" sheet whose rows are appended top to bottom, and finally a single save. Any failure
 * along the way is reported in a warning box rather than propagated.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CarlosAg.ExcelXmlWriter;

namespace Quick_Diabete_2
{
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Runs on the UI thread as a menu click handler. Nothing is written unless the save dialog
        /// is confirmed, and the whole workbook is built in memory before the single save.
        /// </summary>
        private void menuItemConsensoInExcel_Click(object sender, RoutedEventArgs e)
        {
            // Any exception thrown while creating the folder, showing the dialog, building the
            // workbook or saving ends the handler here and its message is shown to the user.
            try
            {
                // Creo la sottocartella del programma
                System.IO.DirectoryInfo userinfo = new System.IO.DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // The relative path contains a backslash, so both nested folders are created under
                // the Personal (Documents) folder in one call. Calling it again when they already
                // exist does not fail, so repeated exports are fine. The dialog below still opens
                // in Documents itself, not in this subfolder.
                userinfo.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                
                // Creo un filedialog
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                // The filter string is "description|pattern". With only the .xml pattern, the
                // dialog offers just that type, matching the XML spreadsheet format the workbook
                // saves in.
                dialog.Filter = "Consenso G.I. e Tratt. dati (*.xml)|*.xml";
                // Starts browsing in the same Documents folder that received the program subfolder
                // above.
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Suggested name only. The user may change it, and whatever path the dialog
                // returns is used verbatim by the save below.
                dialog.FileName = "ConsensoGI Diabete.xml";

                // ShowDialog blocks until the dialog closes and gives true when the user confirms
                // a path and false on cancel. On cancel the whole workbook block is skipped, so no
                // file is created.
                if (dialog.ShowDialog().Value)
                {
                    // Creo il foglio di lavoro Excel
                    CarlosAg.ExcelXmlWriter.Workbook wb = new Workbook();

                    // Stile TITOLO
                    WorksheetStyle sTit = wb.Styles.Add("StileTitolo");
                    // Each style is registered under a string ID with Styles.Add, and cells pick
                    // it up only through an identical StyleID string. Renaming an ID here without
                    // changing every cell that uses it leaves those cells unstyled.
                    sTit.Font.FontName = "Tahoma";
                    sTit.Font.Size = 14;
                    sTit.Font.Bold = true;
                    sTit.Alignment.Horizontal = StyleHorizontalAlignment.Left;

                    // Stile Stile SOTTOTITOLO
                    WorksheetStyle sSot = wb.Styles.Add("StileSottotitolo");
                    sSot.Font.FontName = "Tahoma";
                    // The subtitle style is one step below the 14-point title: 11 points, bold and
                    // italic.
                    sSot.Font.Size = 11;
                    sSot.Font.Bold = true;
                    sSot.Font.Italic = true;

                    sSot.Alignment.Horizontal = StyleHorizontalAlignment.Left;

                    // Stile PERIODI TITOLI
                    WorksheetStyle sPrd = wb.Styles.Add("StilePeriodi");
                    sPrd.Font.FontName = "Tahoma";
                    sPrd.Font.Size = 9;
                    sPrd.Font.Bold = true;
                    // White text on a black fill gives a header-band look. The fill only shows
                    // because the interior pattern is set to Solid on the next lines; in
                    // SpreadsheetML a colour without a pattern is not drawn.
                    sPrd.Font.Color = "White";
                    sPrd.Interior.Color = "Black";
                    sPrd.Interior.Pattern = CarlosAg.ExcelXmlWriter.StyleInteriorPattern.Solid;
                    // Wrapping lets long header labels break inside the cell instead of spilling
                    // into neighbours. The centred alignment and four continuous borders box each
                    // header cell.
                    sPrd.Alignment.WrapText = true;
                    sPrd.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    // Adding all four sides with Continuous draws a full box around every cell
                    // using this style. Adjacent cells then form a grid.
                    sPrd.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sPrd.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sPrd.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sPrd.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile Stile PAGINA2BOLD
                    WorksheetStyle p2BT = wb.Styles.Add("StilePagina2Bold");
                    p2BT.Font.FontName = "Tahoma";
                    p2BT.Font.Size = 10;
                    p2BT.Font.Bold = true;
                    // Wrapping is off, so text longer than the cell stays on one line.
                    p2BT.Alignment.WrapText = false;
                    p2BT.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    // The four borders are added with LineStyleOption.NotSet instead of
                    // Continuous, so, unlike the boxed styles, this style requests no visible line
                    // style on any side.
                    p2BT.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    p2BT.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    p2BT.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    p2BT.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile Stile PAGINA2
                    WorksheetStyle p2T = wb.Styles.Add("StilePagina2");
                    p2T.Font.FontName = "Tahoma";
                    p2T.Font.Size = 10;
                    // Same as StilePagina2Bold except the weight, so the two can be swapped on a
                    // cell to toggle bold without changing size or alignment.
                    p2T.Font.Bold = false;
                    p2T.Alignment.WrapText = false;
                    p2T.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    p2T.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    p2T.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    p2T.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    p2T.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile NOTE
                    WorksheetStyle sNot = wb.Styles.Add("StileNote");
                    sNot.Font.FontName = "Tahoma";
                    sNot.Font.Size = 10;
                    sNot.Font.Bold = false;
                    // Unlike the other 10-point styles, notes wrap and are top-aligned, so
                    // multi-line text starts at the top edge of a tall cell.
                    sNot.Alignment.WrapText = true;
                    sNot.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    sNot.Alignment.Vertical = StyleVerticalAlignment.Top;
                    sNot.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    sNot.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    sNot.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    sNot.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile INFORMAZIONI
                    WorksheetStyle sINF = wb.Styles.Add("StileInformazioni");
                    sINF.Font.FontName = "Tahoma";
                    sINF.Font.Size = 10;
                    sINF.Font.Bold = false;
                    // Plain 10-point left-aligned text with no wrapping, for single-line
                    // information fields.
                    sINF.Alignment.WrapText = false;
                    sINF.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    sINF.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    sINF.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    sINF.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    sINF.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile PAGINA3TITOLO
                    WorksheetStyle p3TIT = wb.Styles.Add("StilePagina3Titolo");
                    p3TIT.Font.FontName = "Tahoma";
                    p3TIT.Font.Size = 10;
                    p3TIT.Font.Bold = true;
                    p3TIT.Alignment.WrapText = false;
                    // Centred bold text. On the Consenso sheet it is applied to the heading cells,
                    // which span all eight columns, so headings sit in the middle of the full page
                    // width.
                    p3TIT.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    p3TIT.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    p3TIT.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    p3TIT.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    p3TIT.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile PAGINA3CORPO
                    WorksheetStyle p3CRP = wb.Styles.Add("StilePagina3Corpo");
                    p3CRP.Font.FontName = "Tahoma";
                    p3CRP.Font.Size = 10;
                    p3CRP.Font.Bold = false;
                    p3CRP.Alignment.WrapText = false;
                    // JustifyDistributed spreads each line's words over the whole merged width.
                    // Because every body line is a hand-broken full line, the printed paragraph
                    // looks justified. The short last line of a paragraph uses StilePagina3Left
                    // instead so it is not stretched across the page.
                    p3CRP.Alignment.Horizontal = StyleHorizontalAlignment.JustifyDistributed;
                    p3CRP.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    p3CRP.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    p3CRP.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    p3CRP.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // Stile PAGINA3LEFT
                    WorksheetStyle p3LEFT = wb.Styles.Add("StilePagina3Left");
                    p3LEFT.Font.FontName = "Tahoma";
                    p3LEFT.Font.Size = 10;
                    p3LEFT.Font.Bold = false;
                    p3LEFT.Alignment.WrapText = false;
                    // Left-aligned counterpart of StilePagina3Corpo. It is used for closing lines
                    // of a paragraph such as "epidemiologica." and "momento.", which would
                    // otherwise be spread out by distributed justification.
                    p3LEFT.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    p3LEFT.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    p3LEFT.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    p3LEFT.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    p3LEFT.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);



                    // Stile LEFT
                    WorksheetStyle sSL = wb.Styles.Add("StileLeft");
                    sSL.Font.FontName = "Tahoma";
                    sSL.Font.Size = 9;
                    // 9-point wrapped text with full borders, the boxed cell style for
                    // left-aligned table content.
                    sSL.Alignment.WrapText = true;
                    sSL.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    sSL.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sSL.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sSL.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sSL.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile ESAMI3MESI
                    WorksheetStyle sE3M = wb.Styles.Add("StileEsami3Mesi");
                    sE3M.Font.FontName = "Tahoma";
                    sE3M.Font.Size = 9;
                    sE3M.Alignment.WrapText = true;
                    // The next four styles (3 months, 6 months, 1 year, 2 years) are identical:
                    // 9-point, wrapped, centred, fully boxed. Each is kept under its own ID so any
                    // one of them can be changed independently later.
                    sE3M.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    sE3M.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sE3M.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sE3M.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sE3M.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile ESAMI6MESI
                    WorksheetStyle sE6M = wb.Styles.Add("StileEsami6Mesi");
                    sE6M.Font.FontName = "Tahoma";
                    sE6M.Font.Size = 9;
                    sE6M.Alignment.WrapText = true;
                    sE6M.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    sE6M.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sE6M.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sE6M.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sE6M.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile ESAMI1ANNO
                    WorksheetStyle sE1A = wb.Styles.Add("StileEsami1Anno");
                    sE1A.Font.FontName = "Tahoma";
                    sE1A.Font.Size = 9;
                    sE1A.Alignment.WrapText = true;
                    sE1A.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    sE1A.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sE1A.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sE1A.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sE1A.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile ESAMI2ANNI
                    WorksheetStyle sE2A = wb.Styles.Add("StileEsami2Anni");
                    sE2A.Font.FontName = "Tahoma";
                    sE2A.Font.Size = 9;
                    sE2A.Alignment.WrapText = true;
                    sE2A.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    sE2A.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    sE2A.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    sE2A.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    sE2A.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Stile ESAMIGRIGIO
                    WorksheetStyle sE50 = wb.Styles.Add("StileEsamiGrigio");
                    sE50.Font.FontName = "Tahoma";
                    sE50.Font.Size = 9;
                    // The grey-named style sets only font and centring. It has no interior colour,
                    // wrap or borders.
                    sE50.Alignment.Horizontal = StyleHorizontalAlignment.Center;

                    // Stile DEFAULT
                    WorksheetStyle sDEF = wb.Styles.Add("Default");
                    // In SpreadsheetML the style with ID "Default" applies to every cell that has
                    // no StyleID of its own. The empty spacer rows on the sheet therefore use
                    // 9-point Tahoma with wrapping.
                    sDEF.Font.FontName = "Tahoma";
                    sDEF.Font.Size = 9;
                    sDEF.Alignment.WrapText = true;

                    // --- INIZIO SEZIONE CONSENSO ---
                    // Creo la pagina 'Consenso' 
                    Worksheet sheetCNS = wb.Worksheets.Add("Consenso");
                    // Widths are in points: 105 + 45·5 + 60·2 = 450 points in total. The merged
                    // text cells below span exactly these eight columns, so changing a width
                    // changes the printed line width and may cause the hand-broken lines to be cut
                    // off.
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(105));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(45));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(45));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(45));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(60));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(45));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(45));
                    sheetCNS.Table.Columns.Add(new WorksheetColumn(60));

                    // Rows are placed in the order Rows.Add is called. This row is sheet row 1,
                    // and every later Add takes the next index, so inserting or removing an Add
                    // shifts all rows below it.
                    WorksheetRow r1CNS = sheetCNS.Table.Rows.Add();
                    // Height is in points. Body and heading lines get 24 so the handwritten blanks
                    // have room to write on.
                    r1CNS.Height = 24;
                    WorksheetCell a1CNS = r1CNS.Cells.Add();
                    // MergeAcross counts the extra columns to the right, so 7 makes this cell span
                    // 1 + 7 = 8 columns, the full 450-point width defined above.
                    a1CNS.MergeAcross = 7;
                    a1CNS.StyleID = "StilePagina3Titolo";
                    a1CNS.Data.Text = "AUTORIZZAZIONE AL TRATTAMENTO DEI DATI";

                    // r2CNS gets no cells and no height, so it is an empty spacer row at default
                    // height between the heading and the body.
                    WorksheetRow r2CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r3CNS = sheetCNS.Table.Rows.Add();
                    r3CNS.Height = 24;
                    WorksheetCell a2CNS = r3CNS.Cells.Add();
                    a2CNS.MergeAcross = 7;
                    a2CNS.StyleID = "StilePagina3Corpo";
                    // Each row holds exactly one pre-broken line of the paragraph because the body
                    // styles do not wrap. Editing the wording means rebalancing the line breaks by
                    // hand so each row still fits in 450 points.
                    a2CNS.Data.Text = "II Sottoscritto ___________________________________________________, assistito";
                    WorksheetRow r4CNS = sheetCNS.Table.Rows.Add();
                    r4CNS.Height = 24;
                    WorksheetCell a3CNS = r4CNS.Cells.Add();
                    a3CNS.MergeAcross = 7;
                    a3CNS.StyleID = "StilePagina3Corpo";
                    a3CNS.Data.Text = "dal Dott.______________________________________________ e dallo stesso informato";
                    WorksheetRow r5CNS = sheetCNS.Table.Rows.Add();
                    r5CNS.Height = 24;
                    WorksheetCell a4CNS = r5CNS.Cells.Add();
                    a4CNS.MergeAcross = 7;
                    a4CNS.StyleID = "StilePagina3Corpo";
                    // The straight single quotes and the en dash are ordinary characters inside
                    // the C# string and are written into the cell as they are.
                    a4CNS.Data.Text = "sui diritti e sui limiti di cui al Decreto Legislativo 196 – 2003 concernente 'la tutela delle";
                    WorksheetRow r6CNS = sheetCNS.Table.Rows.Add();
                    r6CNS.Height = 24;
                    WorksheetCell a5CNS = r6CNS.Cells.Add();
                    a5CNS.MergeAcross = 7;
                    a5CNS.StyleID = "StilePagina3Corpo";
                    a5CNS.Data.Text = "persone e di altri soggetti rispetto al trattamento dei dati personali' AUTORIZZA il proprio";
                    WorksheetRow r7CNS = sheetCNS.Table.Rows.Add();
                    r7CNS.Height = 24;
                    WorksheetCell a6CNS = r7CNS.Cells.Add();
                    a6CNS.MergeAcross = 7;
                    a6CNS.StyleID = "StilePagina3Corpo";
                    a6CNS.Data.Text = "Medico di Famiglia e, in sua assenza, i sostituti e i medici associati, nonché i medici del";
                    WorksheetRow r8CNS = sheetCNS.Table.Rows.Add();
                    r8CNS.Height = 24;
                    WorksheetCell a7CNS = r8CNS.Cells.Add();
                    a7CNS.MergeAcross = 7;
                    a7CNS.StyleID = "StilePagina3Corpo";
                    a7CNS.Data.Text = "Centro Diabetologico a raccogliere, registrare e utilizzare i dati personali ai fini di diagnosi";
                    WorksheetRow r9CNS = sheetCNS.Table.Rows.Add();
                    r9CNS.Height = 24;
                    WorksheetCell a8CNS = r9CNS.Cells.Add();
                    a8CNS.MergeAcross = 7;
                    a8CNS.StyleID = "StilePagina3Corpo";
                    a8CNS.Data.Text = "e cura ed ad utilizzare in forma anonima i dati raccolti a scopo di ricerca scientifica ed";
                    WorksheetRow r10CNS = sheetCNS.Table.Rows.Add();
                    r10CNS.Height = 24;
                    WorksheetCell a9CNS = r10CNS.Cells.Add();
                    a9CNS.MergeAcross = 7;
                    // Last line of the first paragraph (sheet row 10, after eight text rows 3–10),
                    // so it takes the left-aligned style rather than the distributed one.
                    a9CNS.StyleID = "StilePagina3Left";
                    a9CNS.Data.Text = "epidemiologica.";

                    // Two empty rows (sheet rows 11–12) leave space between the paragraph and the
                    // date and signature line.
                    WorksheetRow r11CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r12CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r13CNS = sheetCNS.Table.Rows.Add();
                    r13CNS.Height = 24;
                    WorksheetCell a10CNS = r13CNS.Cells.Add();
                    a10CNS.MergeAcross = 7;
                    a10CNS.StyleID = "StilePagina3Corpo";
                    // The leading and inner runs of spaces position "Data" and "Firma" on the
                    // line. Under distributed justification the gaps are also stretched, so the
                    // two blanks land near opposite sides of the page.
                    a10CNS.Data.Text = "           Data _______________                                Firma   ______________";

                    // Six empty rows (sheet rows 14–19) separate the data-processing authorisation
                    // from the consent form that follows on the same sheet.
                    WorksheetRow r14CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r15CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r16CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r17CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r18CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r19CNS = sheetCNS.Table.Rows.Add();

                    // The variable names jump from r19CNS to r21CNS, but only the order of Add
                    // calls matters. This row is sheet row 20, directly after the six spacers.
                    WorksheetRow r21CNS = sheetCNS.Table.Rows.Add();
                    WorksheetCell a11CNS = r21CNS.Cells.Add();
                    a11CNS.MergeAcross = 7;
                    // The two-line heading uses the centred bold title style. Neither row sets
                    // Height, so both keep the default row height instead of the 24 points used
                    // elsewhere.
                    a11CNS.StyleID = "StilePagina3Titolo";
                    a11CNS.Data.Text = "CONSENSO INFORMATO";
                    WorksheetRow r22CNS = sheetCNS.Table.Rows.Add();
                    WorksheetCell a12CNS = r22CNS.Cells.Add();
                    a12CNS.MergeAcross = 7;
                    a12CNS.StyleID = "StilePagina3Titolo";
                    a12CNS.Data.Text = "ALLA GESTIONE INTEGRATA DEL DIABETE MELLITO DI TIPO 2";
                    // Empty row (sheet row 22) between the heading and the second paragraph.
                    WorksheetRow r23CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r24CNS = sheetCNS.Table.Rows.Add();
                    r24CNS.Height = 24;
                    WorksheetCell a13CNS = r24CNS.Cells.Add();
                    a13CNS.MergeAcross = 7;
                    a13CNS.StyleID = "StilePagina3Corpo";
                    // Like the first form, the second paragraph is split by hand into one line per
                    // row, sheet rows 23–29, each 24 points high and spanning all eight columns.
                    a13CNS.Data.Text = "Il sottoscritto ______________________ nato a _________________ il ______________,";
                    WorksheetRow r25CNS = sheetCNS.Table.Rows.Add();
                    r25CNS.Height = 24;
                    WorksheetCell a14CNS = r25CNS.Cells.Add();
                    a14CNS.MergeAcross = 7;
                    a14CNS.StyleID = "StilePagina3Corpo";
                    a14CNS.Data.Text = "dichiara di essere stato adeguatamente informato dal proprio Medico di Famiglia Dott.";
                    WorksheetRow r26CNS = sheetCNS.Table.Rows.Add();
                    r26CNS.Height = 24;
                    WorksheetCell a15CNS = r26CNS.Cells.Add();
                    a15CNS.MergeAcross = 7;
                    a15CNS.StyleID = "StilePagina3Corpo";
                    a15CNS.Data.Text = "___________________________ su obiettivi, modalità e percorso di cura definito come";
                    WorksheetRow r27CNS = sheetCNS.Table.Rows.Add();
                    r27CNS.Height = 24;
                    WorksheetCell a16CNS = r27CNS.Cells.Add();
                    a16CNS.MergeAcross = 7;
                    a16CNS.StyleID = "StilePagina3Left";
                    // The curly quotation marks are part of the string and appear as typed. This
                    // line closes a sentence, so it is left-aligned rather than stretched.
                    a16CNS.Data.Text = "“GESTIONE INTEGRATA DEL DIABETE MELLITO DI TIPO 2”.";
                    WorksheetRow r28CNS = sheetCNS.Table.Rows.Add();
                    r28CNS.Height = 24;
                    WorksheetCell a17CNS = r28CNS.Cells.Add();
                    a17CNS.MergeAcross = 7;
                    a17CNS.StyleID = "StilePagina3Corpo";
                    a17CNS.Data.Text = "Avendo compreso tali finalità esprime, quindi, il proprio consenso ad essere inserito nel";
                    WorksheetRow r29CNS = sheetCNS.Table.Rows.Add();
                    r29CNS.Height = 24;
                    WorksheetCell a18CNS = r29CNS.Cells.Add();
                    a18CNS.MergeAcross = 7;
                    a18CNS.StyleID = "StilePagina3Corpo";
                    a18CNS.Data.Text = "percorso di cura, riservandosi la possibilità di revocare la propria adesione in qualsiasi";
                    WorksheetRow r30CNS = sheetCNS.Table.Rows.Add();
                    r30CNS.Height = 24;
                    WorksheetCell a19CNS = r30CNS.Cells.Add();
                    a19CNS.MergeAcross = 7;
                    a19CNS.StyleID = "StilePagina3Left";
                    // Single closing word of the paragraph. With distributed alignment it would be
                    // spread across the page, so it uses the left style.
                    a19CNS.Data.Text = "momento.";
                    // Two empty rows (sheet rows 30–31) before the second date and signature line.
                    WorksheetRow r31CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r32CNS = sheetCNS.Table.Rows.Add();
                    WorksheetRow r33CNS = sheetCNS.Table.Rows.Add();
                    r33CNS.Height = 24;
                    WorksheetCell a20CNS = r33CNS.Cells.Add();
                    a20CNS.MergeAcross = 7;
                    a20CNS.StyleID = "StilePagina3Corpo";
                    // Same text and style as the first date and signature line. The sheet ends
                    // here at row 32, and the workbook is then written once to the path chosen in
                    // the dialog.
                    a20CNS.Data.Text = "           Data _______________                                Firma   ______________";
                    // --- FINE SEZIONE CONSENSO ---

                    wb.Save(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Covers failures from folder creation, the dialog, workbook building and saving
                // alike. The exception message is shown with the window title as caption and a
                // warning icon, and the handler returns normally, so the application keeps
                // running.
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
