/*
 * Exports the diabetes follow-up sheet shown in the PrintPreview window to an XML spreadsheet. A
 * menu handler asks for a target path, builds a CarlosAg Workbook in memory and saves it in one
 * call. The work runs in a fixed order: register named styles, size eight columns, then append
 * rows from top to bottom for the header, the exam grid, the therapy list, notes, contacts,
 * consent lines and the signature box. Every value is read from the window's controls and from the
 * members paziente and codicefiscale when the menu item is clicked. Cells reach their formatting
 * only through style ID strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.IO;
using System.Data.SQLite;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using CarlosAg.ExcelXmlWriter;
using System.IO;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    /// 
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Builds the follow-up sheet as an Excel XML workbook from the preview's current field
        /// values and saves it where the user picks. Nothing is written unless the save dialog is
        /// confirmed. Any exception raised while building or saving ends the method and is shown
        /// to the user in a message box.
        /// </summary>
        private void menuItemEsportaInExcel_Click(object sender, RoutedEventArgs e)
        {
            // The try block covers every step, including creating the folder, showing the dialog,
            // building the workbook and saving it. Any exception from any of them, such as a
            // Documents folder that cannot be written or a target file held open by another
            // program, ends up in the single catch at the bottom. The handler then returns
            // normally after showing the message.
            try
            {
                // SpecialFolder.Personal is the user's Documents folder. CreateSubdirectory leaves
                // an existing folder as it is.
                DirectoryInfo subDir = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // The relative path holds a backslash, so this one call creates both nested folder
                // levels under Documents. The returned DirectoryInfo is not stored, and nothing
                // later in the handler reads this path.
                subDir.CreateSubdirectory("belraRio\\QuickDiabete 2");

                // The dialog is modal, so the handler waits at ShowDialog until the user confirms
                // or cancels. After a confirm, dlg.FileName holds the full chosen path, and that
                // exact string is what wb.Save writes to at the very end.
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                // A filter string pairs the text shown to the user with a wildcard pattern,
                // separated by a pipe. With only one pair, the dialog offers only .xls files. The
                // file written at the end is the XML spreadsheet markup that the Workbook
                // produces, saved under whatever name the user confirms.
                dlg.Filter = "Scheda Follow-up Diabete (*.xls)|*.xls";
                // The dialog opens in the Documents folder itself, not in the subfolder created
                // above.
                dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Slashes in the date typed by the user are turned into dashes, because a slash
                // cannot appear in a Windows file name. The suggested name joins the patient, the
                // compilation date and the .xls extension, separated by spaces.
                dlg.FileName = "SchedaFollowUpDiabete " + paziente + " " + textBoxDataCompilazione.Text.Replace("/", "-") + ".xls";

                // ShowDialog returns a nullable bool, and cancelling gives false, so the workbook
                // is only built after the user confirms a file name.
                if (dlg.ShowDialog().Value)
                {
                    // The whole workbook is kept in memory until Save, so a failure while building
                    // it leaves no partial file behind.
                    Workbook wb = new Workbook();
                    //crea stili
                    WorksheetStyle style = wb.Styles.Add("StileTitolo");
                    // Add registers the style under its string ID and returns the object that the
                    // following lines configure. Cells refer to a style later only by this ID
                    // string. Renaming an ID here therefore means renaming it in every cell that
                    // uses it, or those cells lose the intended look.
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 14;
                    style.Font.Bold = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;

                    // The local variable is reassigned for each new style. The previous style
                    // stays in wb.Styles because Add has already stored it there, so reusing the
                    // variable keeps every style registered. The italic bold 11-point subtitle
                    // style is used for the three lines under the title.
                    style = wb.Styles.Add("StileSottotitolo");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 11;
                    style.Font.Bold = true;
                    style.Font.Italic = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;

                    // This style draws the black heading band above the exam grid. It is bold
                    // white text on a black fill, centred, with wrapping on so that a heading
                    // wider than its 45-point column breaks onto a second line.
                    style = wb.Styles.Add("StilePeriodi");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Font.Bold = true;
                    style.Font.Color = "White";
                    style.Interior.Color = "Black";
                    // In Excel XML an interior colour is painted only when a fill pattern is also
                    // given. Without Solid, the black background would not show, and the white
                    // heading text would be nearly invisible on a white cell.
                    style.Interior.Pattern = StyleInteriorPattern.Solid;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    // All four sides get a continuous line, like the exam styles further down.
                    // Adjacent heading and exam cells therefore share edges, and together they
                    // form one closed grid.
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // The bold text style is used for the section headings, the contact labels and
                    // the two consent statements. Wrapping is off, so a heading written into a
                    // single cell can run across the empty cells to its right.
                    style = wb.Styles.Add("StilePagina2Bold");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = true;
                    style.Alignment.WrapText = false;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    // NotSet borders give the text styles no cell lines, unlike the Continuous
                    // borders used in the exam grid.
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // The plain 10-point counterpart of the bold text style is used for each
                    // therapy line. Because it does not wrap, a long therapy line stays on one row
                    // and runs over the empty columns beside it.
                    style = wb.Styles.Add("StilePagina2");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = false;
                    style.Alignment.WrapText = false;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // This style is shared by the merged notes cell and the empty signature box.
                    // Wrapping is on so that long notes break within the full merged width. Top
                    // alignment makes them start at the top of the tall row instead of sitting at
                    // the middle or bottom.
                    style = wb.Styles.Add("StileNote");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = false;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style.Alignment.Vertical = StyleVerticalAlignment.Top;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // This style is used for the contact values written into column 2. Wrapping is
                    // off, so an address or opening hours wider than the 45-point column runs over
                    // the empty columns 3 to 8 of the same row, since those rows add no cells
                    // there.
                    style = wb.Styles.Add("StileInformazioni");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = false;
                    style.Alignment.WrapText = false;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    style = wb.Styles.Add("StilePagina3Titolo");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = true;
                    style.Alignment.WrapText = false;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    style = wb.Styles.Add("StilePagina3Corpo");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = false;
                    style.Alignment.WrapText = false;
                    // JustifyDistributed spreads the text across the cell width. It has little
                    // visible effect here because wrapping is off.
                    style.Alignment.Horizontal = StyleHorizontalAlignment.JustifyDistributed;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    style = wb.Styles.Add("StilePagina3Left");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;
                    style.Font.Bold = false;
                    style.Alignment.WrapText = false;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.NotSet);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.NotSet);

                    // This style is used for the exam labels in column 1. It is left-aligned with
                    // wrapping on and a full border, so a long label breaks within the 105-point
                    // column and stays inside the grid lines instead of running into the first
                    // period cell.
                    style = wb.Styles.Add("StileLeft");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // The four exam styles for 3 months, 6 months, 1 year and 2 years have
                    // identical settings here. Each cadence still has its own ID, so changing one
                    // style's definition changes only the rows that use that ID and leaves the
                    // others as they are.
                    style = wb.Styles.Add("StileEsami3Mesi");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    style = wb.Styles.Add("StileEsami6Mesi");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    style = wb.Styles.Add("StileEsami1Anno");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    style = wb.Styles.Add("StileEsami2Anni");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    style.Alignment.WrapText = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Left, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Right, LineStyleOption.Continuous);
                    style.Borders.Add(StylePosition.Top, LineStyleOption.Continuous);

                    // Unlike the exam styles, this one sets no borders and no wrapping. That keeps
                    // periods when an exam is not due visually apart from empty cells that are
                    // waiting for a value.
                    style = wb.Styles.Add("StileEsamiGrigio");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    // Only a font size and centring are set here. The empty cells that use this
                    // style carry no data, so the alignment matters only if someone later types
                    // into them in Excel.
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Center;

                    // In Excel XML, the style with the ID "Default" is the base for cells that
                    // name no other style. Its font and wrapping therefore apply to any cell added
                    // without a StyleID.
                    style = wb.Styles.Add("Default");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 9;
                    // Every cell this handler adds names its own style, so the Default settings
                    // affect only cells that a user adds later by hand in Excel.
                    style.Alignment.WrapText = true;

                    // The worksheet name is shown on the sheet tab in Excel. It stays within
                    // Excel's 31-character limit for sheet names, and it is the only sheet in the
                    // workbook.
                    Worksheet sheet = wb.Worksheets.Add("Follow-up");
                    // Widths are in points. The first column is wider so it can hold the exam
                    // labels. The 12- and 24-month columns (the fifth and eighth) are wider
                    // because they take values from every exam group.
                    sheet.Table.Columns.Add(new WorksheetColumn(105));
                    // Columns are positional: the first Add sizes column 1, the next sizes column
                    // 2, and so on. This list therefore lines up with the eight cells of each exam
                    // row: label, then 3, 6, 9, 12, 15, 18 and 24 months. The total width is 105 +
                    // 5×45 + 2×60 = 450 points, and the merged notes and signature cells span all
                    // of it.
                    sheet.Table.Columns.Add(new WorksheetColumn(45));
                    sheet.Table.Columns.Add(new WorksheetColumn(45));
                    sheet.Table.Columns.Add(new WorksheetColumn(45));
                    sheet.Table.Columns.Add(new WorksheetColumn(60));
                    sheet.Table.Columns.Add(new WorksheetColumn(45));
                    sheet.Table.Columns.Add(new WorksheetColumn(45));
                    sheet.Table.Columns.Add(new WorksheetColumn(60));

                    // Rows.Add appends a new row at the end of the table and returns it. The order
                    // of the Add calls in this method is therefore the order in which the rows
                    // appear in the sheet, from top to bottom.
                    WorksheetRow row1 = sheet.Table.Rows.Add();
                    // Row heights are in points. At 32 points the row leaves room around the
                    // 14-point title. The subtitle rows below use 26 points for their 11-point
                    // text.
                    row1.Height = 32;
                    // The title goes in the first cell only. Because its style does not wrap, long
                    // text runs over into the empty cells to its right.
                    row1.Cells.Add(new WorksheetCell("Scheda Follow-Up  " + paziente + " (" + codicefiscale + ")", "StileTitolo"));

                    WorksheetRow row2 = sheet.Table.Rows.Add();
                    row2.Height = 26;
                    // The label is always written. If nothing is chosen in the combo box, its Text
                    // is empty and the line ends right after the colon.
                    row2.Cells.Add(new WorksheetCell("Epoca Insorgenza Diabete: " + comboBoxInsorgenza.Text, "StileSottotitolo"));

                    WorksheetRow row3 = sheet.Table.Rows.Add();
                    row3.Height = 26;
                    // The date is printed exactly as typed, slashes included. Only the file name
                    // built for the dialog replaces slashes with dashes.
                    row3.Cells.Add(new WorksheetCell("Data Compilazione: " + textBoxDataCompilazione.Text, "StileSottotitolo"));

                    WorksheetRow row4 = sheet.Table.Rows.Add();
                    row4.Height = 26;
                    // This line works the same way as the compilation date line above. The consent
                    // date is copied as typed, with no check of its format and no replacement of
                    // characters.
                    row4.Cells.Add(new WorksheetCell("Data Consenso G.I. e Tratt. dati: " + textBoxDataConsenso.Text, "StileSottotitolo"));

                    WorksheetRow row5 = sheet.Table.Rows.Add();
                    // The first Add leaves an empty row as a spacer under the header lines. Only
                    // the second row gets the period headings.
                    row5 = sheet.Table.Rows.Add();
                    // The blank first heading cell sits over the label column. It still takes the
                    // heading style, so the black band runs across all eight columns instead of
                    // starting at column 2.
                    row5.Cells.Add(new WorksheetCell("", "StilePeriodi"));
                    // The heading order (3, 6, 9, 12, 15, 18, 24 months) fixes the column meaning
                    // for every exam row below. Each exam row must add exactly eight cells in this
                    // same order, or its values land under the wrong period.
                    row5.Cells.Add(new WorksheetCell("3 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("6 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("9 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("12 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("15 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("18 mesi", "StilePeriodi"));
                    row5.Cells.Add(new WorksheetCell("24 mesi", "StilePeriodi"));

                    // Every exam row is built the same way: one Add for the row, then eight cell
                    // Adds. From here on the variable row6 is reused for each row, which is fine
                    // because each finished row is already held by the table.
                    WorksheetRow row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Fumo", "StileLeft"));
                    // Exams due every three months use the same style in all seven period columns,
                    // so none of them are greyed out.
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_3mesi.Text, "StileEsami3Mesi"));
                    // Each value is the TextBox text as it stands, with no parsing or check.
                    // Whatever the user typed, including units, spaces or nothing at all, goes
                    // into the cell unchanged.
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxFumo_24mesi.Text, "StileEsami3Mesi"));

                    // Reassigning row6 starts the BMI row right under the Fumo row. The earlier
                    // row is not changed, because the table already holds it.
                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("BMI", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxBMI_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Circonferenza Vita", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCirconferenzaVita_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("HbA1c", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxHbA1c_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Pressione Sistolica", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAS_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Pressione Diastolica", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPAD_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Glicemia", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxGlicemia_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Esame Urine", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEsameUrine_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Autocontrollo Glicemico", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxAutocontrolloGlicemico_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Disassuefazione Fumo", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxDisassuefazioneFumo_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Promoz. Attività Fisica", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPromozioneAttivitaFisica_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Corretta Assunz. Alcool", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_3mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_6mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_9mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_12mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_15mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_18mesi.Text, "StileEsami3Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxCorrettaAssunzioneAlcool_24mesi.Text, "StileEsami3Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Piede Diabetico", "StileLeft"));
                    // Periods when this exam is not due still get an empty grey cell, so the next
                    // real value stays aligned under its heading. Here the pattern is 6, 12, 18
                    // and 24 months filled, and 3, 9 and 15 months grey.
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    // The cells counted for this row are the label, grey, 6 months, grey, 12
                    // months, grey, 18 months and 24 months, which makes eight. The 18- and
                    // 24-month values are added one after another with no grey cell between them,
                    // because those two headings are next to each other.
                    row6.Cells.Add(new WorksheetCell(textBoxPiedeDiabetico_6mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxPiedeDiabetico_12mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxPiedeDiabetico_18mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxPiedeDiabetico_24mesi.Text, "StileEsami6Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    // This row, the ones for EO Cardiovascolare and EO Neurologico, and the Piede
                    // Diabetico row above all use the same six-monthly layout. A row with seven or
                    // nine cells would push every value after the error under the wrong heading.
                    row6.Cells.Add(new WorksheetCell("Neuropatia Diabetica", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxNeuropatia_6mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxNeuropatia_12mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxNeuropatia_18mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxNeuropatia_24mesi.Text, "StileEsami6Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("EO Cardiovascolare", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEOCardiovascolare_6mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEOCardiovascolare_12mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEOCardiovascolare_18mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEOCardiovascolare_24mesi.Text, "StileEsami6Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("EO Neurologico", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEONeurologico_6mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEONeurologico_12mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEONeurologico_18mesi.Text, "StileEsami6Mesi"));
                    row6.Cells.Add(new WorksheetCell(textBoxEONeurologico_24mesi.Text, "StileEsami6Mesi"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Colesterolo Totale", "StileLeft"));
                    // Yearly exams fill only the 12- and 24-month columns. The three grey cells
                    // before each one and the two between them keep them in columns 5 and 8.
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloTotale_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloTotale_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    // From this row down to Calcolo Rischio CV, each block repeats the yearly
                    // layout exactly. Adding another yearly exam means copying a whole block, with
                    // its three leading grey cells, one value, two grey cells and the second
                    // value.
                    row6.Cells.Add(new WorksheetCell("Colesterolo HDL", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloHDL_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloHDL_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Trigliceridi", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxTrigliceridi_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxTrigliceridi_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Colesterolo LDL", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloLDL_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxColesteroloLDL_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Microalbuminuria", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxMicroalbuminuria_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxMicroalbuminuria_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Creatininemia", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxCreatininemia_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxCreatininemia_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Creatinina Clearance", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    // The printed label is "Creatinina Clearance", while the values come from the
                    // controls textBoxCockroft_12mesi and textBoxCockroft_24mesi. A search by
                    // label will not find the control names.
                    row6.Cells.Add(new WorksheetCell(textBoxCockroft_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxCockroft_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Uricemia", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxUricemia_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxUricemia_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("ECG", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxECG_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxECG_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Winsor", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxWinsor_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxWinsor_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    // The single label names three tests, but each period has only one field,
                    // textBoxAST, so whatever was typed for all three is written into one cell.
                    row6.Cells.Add(new WorksheetCell("AST/ALT/GGT", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxAST_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxAST_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Emocromo + F", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEmocromo_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEmocromo_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Calcolo Rischio CV", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxCalcoloRCV_12mesi.Text, "StileEsami1Anno"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxCalcoloRCV_24mesi.Text, "StileEsami1Anno"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Fondo Oculare", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    // This style is separate from the yearly one, but these rows still fill both
                    // the 12- and 24-month columns, in the same positions as the yearly rows.
                    row6.Cells.Add(new WorksheetCell(textBoxFondoOculare_12mesi.Text, "StileEsami2Anni"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxFondoOculare_24mesi.Text, "StileEsami2Anni"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Ecocardiografia", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEcocardiografia_12mesi.Text, "StileEsami2Anni"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEcocardiografia_24mesi.Text, "StileEsami2Anni"));

                    row6 = sheet.Table.Rows.Add();
                    row6.Cells.Add(new WorksheetCell("Ecodoppler Placche", "StileLeft"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEcodopplerPlacche_12mesi.Text, "StileEsami2Anni"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell("", "StileEsamiGrigio"));
                    row6.Cells.Add(new WorksheetCell(textBoxEcodopplerPlacche_24mesi.Text, "StileEsami2Anni"));

                    // The first Add leaves a blank row between the exam grid and the therapy
                    // section. The second Add, which replaces the value in row7, is the row that
                    // carries the heading.
                    WorksheetRow row7 = sheet.Table.Rows.Add();
                    row7 = sheet.Table.Rows.Add();
                    // The heading is a single cell in column 1. Since its style does not wrap, the
                    // long text runs across the empty columns to its right.
                    row7.Cells.Add(new WorksheetCell("Terapie in corso (farmaci prescritti ultimi 3 mesi)", "StilePagina2Bold"));

                    // Empty therapy slots get no row, so the list has no gaps. Each filled slot
                    // prints its name, then "n." with the quantity field, then the prescription
                    // date field. The quantity and date are printed as typed, even when they are
                    // empty.
                    if (textBoxTerapia1.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia1.Text + " n." + textBoxTerapia1Numero.Text + " prescritta il " + textBoxTerapia1Data.Text, "StilePagina2")); }
                    // Only the name field is tested. A slot with a quantity or a date but an empty
                    // name is skipped completely. A name made only of spaces is not empty, so it
                    // still gets a row. For example, a name "A", a quantity "2" and an empty date
                    // give the line "A n.2 prescritta il ".
                    if (textBoxTerapia2.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia2.Text + " n." + textBoxTerapia2Numero.Text + " prescritta il " + textBoxTerapia2Data.Text, "StilePagina2")); }
                    if (textBoxTerapia3.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia3.Text + " n." + textBoxTerapia3Numero.Text + " prescritta il " + textBoxTerapia3Data.Text, "StilePagina2")); }
                    if (textBoxTerapia4.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia4.Text + " n." + textBoxTerapia4Numero.Text + " prescritta il " + textBoxTerapia4Data.Text, "StilePagina2")); }
                    if (textBoxTerapia5.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia5.Text + " n." + textBoxTerapia5Numero.Text + " prescritta il " + textBoxTerapia5Data.Text, "StilePagina2")); }
                    if (textBoxTerapia6.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia6.Text + " n." + textBoxTerapia6Numero.Text + " prescritta il " + textBoxTerapia6Data.Text, "StilePagina2")); }
                    if (textBoxTerapia7.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia7.Text + " n." + textBoxTerapia7Numero.Text + " prescritta il " + textBoxTerapia7Data.Text, "StilePagina2")); }
                    if (textBoxTerapia8.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia8.Text + " n." + textBoxTerapia8Numero.Text + " prescritta il " + textBoxTerapia8Data.Text, "StilePagina2")); }
                    if (textBoxTerapia9.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia9.Text + " n." + textBoxTerapia9Numero.Text + " prescritta il " + textBoxTerapia9Data.Text, "StilePagina2")); }
                    // Up to ten therapy lines can appear, always in slot order from 1 to 10.
                    // Because blank slots are skipped, the printed lines are numbered by nothing,
                    // and a gap between slots does not show.
                    if (textBoxTerapia10.Text != string.Empty) { row7 = sheet.Table.Rows.Add(); row7.Cells.Add(new WorksheetCell(textBoxTerapia10.Text + " n." + textBoxTerapia10Numero.Text + " prescritta il " + textBoxTerapia10Data.Text, "StilePagina2")); }

                    // The first Add is again a blank spacer row, placed before the notes heading.
                    WorksheetRow row9 = sheet.Table.Rows.Add();
                    // A blank row first separates the last therapy line, or the therapy heading if
                    // no slot is filled, from the notes heading.
                    row9 = sheet.Table.Rows.Add();
                    row9.Cells.Add(new WorksheetCell("Note: Altri esami rilevanti eseguiti - Problemi aperti", "StilePagina2Bold"));
                    // This third row holds the notes box itself, right under its heading.
                    row9 = sheet.Table.Rows.Add();
                    // A fixed 150-point height leaves room for wrapped notes, since the row does
                    // not grow to fit its content. Longer text gets clipped on screen.
                    row9.Height = 150;
                    // Cells.Add with no arguments returns an empty cell object. It is used here
                    // because the merge span, the text and the style are then set through its
                    // properties one by one.
                    WorksheetCell wc1 = row9.Cells.Add();
                    // MergeAcross counts the extra columns to the right, so 7 makes the notes cell
                    // span 1 + 7 = 8 columns, the full width set by the eight column definitions.
                    // Changing the column count means changing this value and the one for the
                    // signature box.
                    wc1.MergeAcross = 7;
                    // The whole notes text goes into the single merged cell. Empty notes still
                    // leave a 150-point box that spans the full width, so the layout below does
                    // not move.
                    wc1.Data.Text = textBoxNote.Text;
                    // The style is set by ID after the cell is created. The same ID must stay
                    // registered in wb.Styles, or the box loses its wrapping and its top
                    // alignment.
                    wc1.StyleID = "StileNote";

                    // A blank spacer row comes before the clinic contact block. Each contact line
                    // puts its bold label in column 1 and the value in column 2.
                    WorksheetRow row10 = sheet.Table.Rows.Add();
                    // The second Add is the first contact row. Each of the four contact rows adds
                    // exactly two cells, so the value always lands in column 2.
                    row10 = sheet.Table.Rows.Add();
                    row10.Cells.Add(new WorksheetCell("Indirizzo:", "StilePagina2Bold"));
                    // An empty field still produces its row, with the label and an empty value
                    // cell, so the four contact lines always appear in the same order.
                    row10.Cells.Add(new WorksheetCell(textBoxIndirizzo.Text, "StileInformazioni"));
                    row10 = sheet.Table.Rows.Add();
                    row10.Cells.Add(new WorksheetCell("E-mail:", "StilePagina2Bold"));
                    row10.Cells.Add(new WorksheetCell(textBoxEmail.Text, "StileInformazioni"));
                    row10 = sheet.Table.Rows.Add();
                    row10.Cells.Add(new WorksheetCell("Telefono:", "StilePagina2Bold"));
                    row10.Cells.Add(new WorksheetCell(textBoxTelefono.Text, "StileInformazioni"));
                    row10 = sheet.Table.Rows.Add();
                    row10.Cells.Add(new WorksheetCell("Orario:", "StilePagina2Bold"));
                    row10.Cells.Add(new WorksheetCell(textBoxOrari.Text, "StileInformazioni"));

                    // Two blank rows come before the consent line. The third Add is the row that
                    // carries it.
                    row10 = sheet.Table.Rows.Add();
                    // Together with the Add just above, this is the second of the two blank rows
                    // that separate the contact block from the consent statements.
                    row10 = sheet.Table.Rows.Add();
                    // This third Add is the row that carries the consent statement.
                    row10 = sheet.Table.Rows.Add();
                    // The combo box text is placed inside the parentheses as the mark for the
                    // consent statement. Whatever the combo shows, including empty, is written as
                    // is.
                    row10.Cells.Add(new WorksheetCell("(" + comboBoxConsenso.Text + ")    HO RACCOLTO IL CONSENSO INFORMATO ALLA GESTIONE INTEGRATA", "StilePagina2Bold"));
                    // Here only one blank row comes before the data-treatment statement. The next
                    // Add is the row that carries it.
                    row10 = sheet.Table.Rows.Add();
                    row10 = sheet.Table.Rows.Add();
                    // The mark in the parentheses comes from comboBoxTrattamentoDati and follows
                    // the same rule as the consent line above: its text is written as shown, even
                    // when empty.
                    row10.Cells.Add(new WorksheetCell("(" + comboBoxTrattamentoDati.Text + ")    HO RACCOLTO L’AUTORIZZAZIONE AL TRATTAMENTO DEI DATI", "StilePagina2Bold"));
                    // Two blank rows come before the stamp label, leaving space after the
                    // data-treatment statement.
                    row10 = sheet.Table.Rows.Add();
                    row10 = sheet.Table.Rows.Add();
                    row10 = sheet.Table.Rows.Add();
                    row10.Cells.Add(new WorksheetCell("TIMBRO e Firma del medico", "StilePagina2Bold"));
                    // This row holds the signature box and directly follows the stamp label, with
                    // no blank row between them.
                    row10 = sheet.Table.Rows.Add();
                    // The last row is a blank 40-point box spanning all eight columns, left empty
                    // for the doctor's stamp and signature.
                    row10.Height = 40;
                    // No data is set on this cell, so the box is always empty. Only its height,
                    // its merge span and its style give it shape.
                    WorksheetCell wc2 = row10.Cells.Add();
                    // This span is the same as the notes cell, 1 + 7 = 8 columns. Both values must
                    // follow the number of column definitions made at the start.
                    wc2.MergeAcross = 7;
                    wc2.StyleID = "StileNote";

                    // The file is written only here, after every row has been added.
                    wb.Save(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                // The message joins a fixed Italian prefix with the exception text, uses the
                // window title as its caption and offers only OK. If the exception happened before
                // Save was called, no file has been written.
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
