/*
 * Builds a printable summary of the A1 register from a list of RegistroPatologiaA1 records and
 * shows it in the window's flow document. The constructor adds a paragraph of district, team,
 * doctor, patient total, prevalence and reference-centre values as given, then a table with one
 * bold header row and one row per record. Any exception while building is only shown in a message
 * box, so the window can still open with part of the content. The print menu item fits the
 * reader's document to the chosen printer's page and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Quick_Diabete_2
{
    public partial class StampaSchedaA1 : Window
    {
        /// <summary>
        /// The string values are printed exactly as passed; no formatting or checks are done here.
        /// </summary>
        public StampaSchedaA1(List<RegistroPatologiaA1> registro, string distretto, string equipe, string medico, string assistiti, string prevalenza, string cad)
        {
            InitializeComponent();

            try
            {
                //Aggiungo info varie allo schema                
                Paragraph paragraphInfo = new Paragraph();
                paragraphInfo.Inlines.Add("DISTRETTO: " + distretto + "\n");
                paragraphInfo.Inlines.Add("EQUIPE TERRITORIALE: " + equipe + "\n");
                paragraphInfo.Inlines.Add("MEDICO MMG: " + medico + "\n");
                paragraphInfo.Inlines.Add("TOTALE ASSISTITI: " + assistiti + "\n");
                paragraphInfo.Inlines.Add("PREVALENZA: " + prevalenza + "\n");
                paragraphInfo.Inlines.Add("CAD DI RIFERIMENTO: " + cad + "\n");
                // The info paragraph is added before the table, so it appears above the table in
                // the document.
                flowDocumentSource.Blocks.Add(paragraphInfo);

                //Genero la tabella dai risultati
                Table table = new Table();
                // Sets how many TableColumn objects are created; the header and data rows below
                // each add twelve cells.
                int totCol = 9;

                //Definisco le colonne
                for (int i = 0; i < totCol; i++)
                {
                    table.Columns.Add(new TableColumn());
                }

                //Definisco le righe
                table.RowGroups.Add(new TableRowGroup());
                // All rows, header included, go into a single TableRowGroup, so row index 0 is
                // always the header.
                table.RowGroups[0].Rows.Add(new TableRow());

                //Aggiungo una intestazione della tabella la grassetto
                TableRow tr = table.RowGroups[0].Rows[0];
                tr.FontWeight = FontWeights.Bold;
                tr.Cells.Add(new TableCell(new Paragraph(new Run("Pazienti Diabetici"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("Arruolato"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("HbA1c"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("HbA1c < 7.5%"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("C-LDL"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("C-LDL < 130"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("PA"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("PA < 130/80"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("BMI"))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("Circ. Add."))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("Microalbum."))));
                tr.Cells.Add(new TableCell(new Paragraph(new Run("Creatinin."))));

                //Aggiungo righe
                int i2 = 1;
                foreach (RegistroPatologiaA1 rec in registro)
                {
                    table.RowGroups[0].Rows.Add(new TableRow());
                    tr = table.RowGroups[0].Rows[i2];

                    // Stile righe
                    tr.FontWeight = FontWeights.Normal;
                    // The cells are added in the same order as the header cells, so each value
                    // lines up under its heading.
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.Cognome + " " + rec.Nome))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.DataArruolamentoString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.EmoglobinaGlicataString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.EmoglobinaGlicata7_5String))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.ColesteroloLDLString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.ColesteroloLDL130String))));
                    // The "PA" column joins the systolic and diastolic strings with a slash, for
                    // example "120/80".
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.PASAllString + "/" + rec.PADAllString))));
                    // The "PA < 130/80" column uses the first-measurement systolic and diastolic
                    // values.
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.PASistolicaPrimaMisurazioneString + "/" + rec.PADiastolicaPrimaMisurazioneString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.BMIString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.CirconferenzaAddomeString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.MicroalbuminuriaString))));
                    tr.Cells.Add(new TableCell(new Paragraph(new Run(rec.CreatininemiaString))));
                    i2++;
                }

                //Aggiungi tabella al documento
                flowDocumentSource.Blocks.Add(table);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The constructor then returns normally, and
                // anything added before the error stays in the document.
                MessageBox.Show(ex.Message);
            }
        }

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            //Stampa il reader contento nel FlowDocumentReader
            PrintDialog pd = new PrintDialog();

            //fix dimensioni foglio e margini
            if (pd.ShowDialog() == true)
            {
                // The document's size is changed only after the user confirms the print dialog.
                // Column width equal to the printable width gives one text column per page.
                flowDocRdr.Document.ColumnWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = pd.PrintableAreaHeight;
                // 50 device-independent units of padding on every side of each printed page.
                flowDocRdr.Document.PagePadding = new Thickness(50);
                // The document is printed through its paginator, using the page size set just
                // above.
                pd.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Registro Patologia Piemonte - Scheda A1");
                // The window is closed only after a confirmed print; cancelling the dialog leaves
                // it open.
                this.Close();
            }

        }
    }
}
