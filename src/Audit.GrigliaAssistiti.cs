/*
 * Handles part of the Audit window's interaction: edits in two text boxes recompute the
 * performance figures, clicks on list view column headers sort the rows, filter buttons swap which
 * list of assistiti the list view shows, and a menu item writes the patient XML to a file. The
 * header click handler and RenderSort share lastColumnSorted and lastDirection to track the
 * current sort. The filter buttons use a Teal background as their on/off state, so at most one of
 * them is active at a time.
 */
#pragma warning disable 1591

namespace Quick_Diabete_2
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Xml.Linq;
    using System.Xml.Schema;

    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {

        #region Private Methods

        /// <summary>
        /// Both text box handlers recompute through CalcolaPerformanceSIMG and ignore any exception
        /// it throws.
        /// </summary>
        private void textBoxTotalePazientiDiabeteSIMG_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalcolaPerformanceSIMG();
            }
            catch
            {
                // do nothing, the exception is that txt control is not ready yet
            }
        }

        private void textBoxTotaleAssistitiSIMG_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalcolaPerformanceSIMG();
            }
            catch
            {
                // do nothing, the exception is that txt control is not ready yet
            }
        }

        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                if (e.OriginalSource is GridViewColumnHeader)
                {
                    // Direction flips on every click whichever column is clicked, so after an
                    // ascending sort on one column, clicking a different column sorts it
                    // descending.
                    ListSortDirection direction;
                    GridViewColumn column = (e.OriginalSource as GridViewColumnHeader).Column;

                    // Removes any header template from the previously sorted column before the new
                    // sort is applied.
                    if (lastColumnSorted != null)
                        lastColumnSorted.HeaderTemplate = null;
                    SortDescriptionCollection sorts = listView.Items.SortDescriptions;

                    // If last direction was ascending, switch direction
                    if (lastDirection == ListSortDirection.Ascending)
                        direction = ListSortDirection.Descending;
                    else
                        direction = ListSortDirection.Ascending;

                    RenderSort(sorts, column, direction);

                    // Saved even when RenderSort added no sort, so the next click still flips
                    // direction.
                    lastDirection = direction;
                }
            }
            catch (Exception)
            {
                // niente
            }
        }

        private void RenderSort(SortDescriptionCollection sorts, GridViewColumn column, ListSortDirection direction)
        {
            try
            {
                var binding = column.DisplayMemberBinding as Binding;
                // Only columns whose DisplayMemberBinding is a Binding can be sorted. The property
                // name comes from the header text with spaces removed, so a header "Codice
                // Fiscale" sorts by "CodiceFiscale".
                if (binding != null)
                {
                    sorts.Clear();
                    sorts.Add(new SortDescription(Convert.ToString(column.Header).Replace(" ", string.Empty), direction));
                    lastColumnSorted = column;
                }
            }
            catch (Exception)
            {
                // niente
            }
        }

        private void Sort(string sortBy, ListSortDirection direction)
        {
            var dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(listView.ItemsSource);

            // Clearing first keeps a single sort key active. Refresh then reorders the view.
            dataView.SortDescriptions.Clear();

            var sortDescription = new SortDescription(sortBy, direction);

            dataView.SortDescriptions.Add(sortDescription);

            dataView.Refresh();
        }

        /// <summary>
        /// Refreshes the grid assistiti.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="listOfAssistiti">The list of assistiti.</param>
        private void RefreshGridAssistiti(object sender, List<Assistito> listOfAssistiti)
        {
            try
            {
                // click sul tasto
                if (((Button)sender).Background == Brushes.Teal)
                {
                    ((Button)sender).Background = SystemColors.ControlLightLightBrush;

                    // disattiva filtro: tutti gli assistiti gestiti
                    listView.ItemsSource = listAssistitiGestitiConQuick;
                }
                else
                {
                    ((Button)sender).Background = Brushes.Teal;

                    // filtra assistiti
                    listView.ItemsSource = listOfAssistiti;
                }

                // Resets every other button so that only the clicked one can stay Teal.
                foreach (Button button in listOfAllButtons)
                    if (!button.Equals(sender))
                        button.Background = SystemColors.ControlLightLightBrush;
            }
            catch
            {
            }
        }

        private void menuItemSalvaAuditXML_Click(object sender, RoutedEventArgs e)
        {
            XDocument xDoc = new XDocument();

            // The new XDocument is discarded. xDoc now refers to elencoPazienti itself, so the
            // version attribute below is added to that shared document.
            xDoc = elencoPazienti;

            // The version is added only when the root has no attributes at all, so a root with any
            // other attribute gets none.
            if (!xDoc.Root.HasAttributes)
                xDoc.Root.Add(new XAttribute("versione", "1.0"));

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Schede Audit Diabete (*.xml)|*.xml";
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dlg.FileName = "SchedeDiabeteAudit.xml";
            Nullable<bool> result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true saves.
            if (result == true)
            {
                try
                {
                    xDoc.Save(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion Private Methods
    }
}
