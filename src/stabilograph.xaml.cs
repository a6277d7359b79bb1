/*
 * Downloads blood-pressure readings from a Stabil-O-Graph device over a serial link, shows them in
 * a list, three charts and a summary tab, and stores and reloads them in the local SQLite file
 * Dati\quick.db under the patient code CF. All of these share the measurements held by the single
 * comm object made in the constructor. The download buttons and the history button refill those
 * measurements, and the charts and summary read them when their tab is selected. Each device
 * operation first reads the device serial and proceeds only when EsisteCodice finds it in the
 * SerialiStabilo table. On closing, the port is released and, unless the expiration setting has
 * passed, every held reading is written to the Pressioni table.
 */
using CarlosAg.ExcelXmlWriter;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ZedGraph;
using Colors = System.Drawing.Color;

namespace Quick_Diabete_2
{
    public partial class StabilOGraph : Window
    {
        /// <summary>
        /// The single serial link for the window's lifetime, built in the constructor and closed in
        /// the Closing handler; the readings it holds are the shared state that the list view,
        /// charts, summary, database writes and deletes all read.
        /// </summary>
        private SerialCommunication comm;
        /// <summary>
        /// CF is the value written to and matched against the idpaziente column in every insert,
        /// select and delete here, so the same reading stored for two different CF values gives two
        /// separate rows; NOME and COGNOME appear only in the summary header.
        /// </summary>
        public string CF = "", NOME = "", COGNOME = "";

        public StabilOGraph(string CodiceFiscale, string nome, string cognome)
        {
            InitializeComponent();
            // Registers the Closing handler, which is what saves the downloaded readings; without
            // this call readings reach the database only through the history-save button.
            Attach();
            
            // The link is built with the values 9600, None, One and 8, an empty fifth argument,
            // the rtbDisplay control and null; rtbDisplay is the control this window hands to the
            // link.
            comm = new SerialCommunication("9600", "None", "One", "8", "", rtbDisplay, null);

            // The patient data is stored after the link exists; nothing touches the database until
            // a button is pressed or the window closes, so the order here is free.
            CF = CodiceFiscale;
            NOME = nome;
            COGNOME = cognome;
        }
        private void Attach()
        {
            this.Closing += StabilOGraph_Closing;
        }
        /// <summary>
        /// The port is closed first so it is released even when the save below is skipped. The
        /// expiration setting is compared with the local clock: if the difference is negative the
        /// license flag is cleared and the method returns, so readings still in memory are not
        /// written.
        /// </summary>
        void StabilOGraph_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            comm.ClosePort();

            DateTime d = DateTime.Now;

            if (Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(d).TotalDays < 0)
            {
                App.LicenzaAttiva = false;
                return;
            }

            string appStartPath = string.Empty;
            appStartPath = AppDomain.CurrentDomain.BaseDirectory;
            // The database path is relative to the application folder, so the Dati subfolder must
            // sit next to the executable; the same string is built by every database method in
            // this window.
            string conn = "Data Source = " + appStartPath + "Dati\\quick.db";

            SQLiteConnection cn = new SQLiteConnection(conn);
            cn.Open();
            SQLiteCommand cm = new SQLiteCommand(cn);

            // Each held reading becomes one insert with tipo fixed to 'D'; the numbers are bound
            // in the string forms the PAMeas type gives (PASString, PADString, PulseString,
            // MeasString).
            foreach (PAMeas p in comm.listPAMeas)
            {
                // The format yields a 17-character text: characters 0 to 7 are the day/month/year
                // part, character 8 is the space, and characters 9 to 16 are the time, which is
                // why the two Substring calls split it at those offsets.
                string dataGG = p.DateMeas.ToString("dd/MM/yy HH:mm:ss");
                string data = dataGG.Substring(0, 8);
                string ora = dataGG.Substring(9, 8);

                cm.CommandText = "INSERT INTO Pressioni (data, ora, sistolica, diastolica, frequenza, idpaziente, tipo, progressivo) VALUES (@data, @ora, @sistolica, @diastolica, @frequenza, @idpaziente, 'D', @progressivo)";
                // The same command object is reused for every reading, so its parameters must be
                // cleared each time; otherwise AddWithValue would add a second set of names on the
                // next pass.
                cm.Parameters.Clear();
                cm.Parameters.AddWithValue("@data", data);
                cm.Parameters.AddWithValue("@ora", ora);
                cm.Parameters.AddWithValue("@sistolica", p.PASString);
                cm.Parameters.AddWithValue("@diastolica", p.PADString);
                cm.Parameters.AddWithValue("@frequenza", p.PulseString);
                cm.Parameters.AddWithValue("@idpaziente", CF);
                cm.Parameters.AddWithValue("@progressivo", p.MeasString);

                try
                {
                    // Each row is committed in its own transaction. A row that fails is skipped by
                    // the catch, which resets the command, and the loop goes on with the next reading.
                    using (SQLiteTransaction transaction = cn.BeginTransaction())
                    {
                        cm.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                catch { cm.Reset(); }
            }

            // The command and connection are released only after the loop, because every insert
            // shares them; an exception that escapes the loop would leave them open.
            cm.Dispose();
            cn.Close();
        }

        /// <summary>
        /// Hands the systolic and diastolic values of the first selected reading to the main window
        /// and closes this one. A reading where either value is zero is ignored with no message,
        /// and the window stays open; with nothing selected a warning is shown instead.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            if (listView.SelectedItems.Count > 0)
            {
                PAMeas p = listView.SelectedItems[0] as PAMeas;

                // Both values must be non-zero for the import to happen; PAS and PAD are doubles,
                // so the test is against exactly 0.
                if (p.PAS != 0 && p.PAD != 0)
                {
                    App.MainWindow.UpdateFromStabilOGraph(p.PAS, p.PAD);
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Si prega di selezionare la misurazione da importare.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            comm.FindComPort();
        }
        /// <summary>
        /// Reads the serial first; an empty serial makes the handler do nothing at all, and an
        /// unregistered serial only prints a red message. Only a registered device is asked for its
        /// last reading.
        /// </summary>
        private void btnGetLastMeas_Click(object sender, RoutedEventArgs e)
        {
            string serial = comm.GetSerial();

            if (serial != "")
            {
                if (EsisteCodice(serial))
                {
                    bool _return = false;
                    // The binding is cleared before the download so the list never shows the
                    // previous result while comm refills its measurements, and rebinding
                    // afterwards forces the view to pick up the new items.
                    listView.ItemsSource = null;
                    // GetLastMeas is called with false; its boolean result decides whether the
                    // list is rebound and whether Import is enabled.
                    _return = comm.GetLastMeas(false);

                    if (_return)
                    {
                        btnImport.IsEnabled = true;
                        // Unlike the download-all path, the list is bound to ListPAMeas directly,
                        // in the order comm holds it, with no sorting.
                        listView.ItemsSource = comm.ListPAMeas;
                    }
                    else
                    {
                        btnImport.IsEnabled = false;
                    }

                    listView.UpdateLayout();
                }
                else
                {
                    comm.DisplayData("Lo strumento Stabil-O-Graph utilizzato non risulta registrato nei nostri sistemi. Contattare belraRio per maggiori informazioni.", Brushes.Red);
                }
            }
        }
        /// <summary>
        /// Same serial and registration check as the last-reading handler, but asks the device for
        /// every stored reading and shows them sorted by date.
        /// </summary>
        private void btnGetAllMeas_Click(object sender, RoutedEventArgs e)
        {
            string serial = comm.GetSerial();

            if (serial != "")
            {
                if (EsisteCodice(serial))
                {
                    bool _return = false;
                    listView.ItemsSource = null;
                    _return = comm.GetAllMeas();

                    if (_return)
                    {
                        btnImport.IsEnabled = true;
                        // OrderBy gives a deferred query that the list view enumerates when bound;
                        // the held list itself keeps the device's order, which matters for code
                        // that reads it by position.
                        listView.ItemsSource = comm.ListPAMeas.OrderBy(p => p.DateMeas);
                    }
                    else
                    {
                        btnImport.IsEnabled = false;
                    }
                    
                    listView.UpdateLayout();
                }
                else
                {
                    comm.DisplayData("Lo strumento Stabil-O-Graph utilizzato non risulta registrato nei nostri sistemi. Contattare belraRio per maggiori informazioni.", Brushes.Red);
                }
            }
        }
        /// <summary>
        /// Clearing the device memory needs a Yes answer first; only then is the serial read and
        /// checked, so a No never contacts the device.
        /// </summary>
        private void btnInitialize_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Vuoi cancellare tutte le misurazioni presenti sul dispositivo?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                string serial = comm.GetSerial();

                if (serial != "")
                {
                    if (EsisteCodice(serial))
                    {
                        comm.ClrMeas();
                    }
                    else
                    {
                        comm.DisplayData("Lo strumento Stabil-O-Graph utilizzato non risulta registrato nei nostri sistemi. Contattare belraRio per maggiori informazioni.", Brushes.Red);
                    }
                }
            }
        }
        /// <summary>
        /// Draws diastolic, systolic and pulse as three lines against measurement day. Four arrays
        /// are built by sorting by DateMeas separately, and OrderBy is stable, so entry i of each
        /// array belongs to the same reading. A fixed shaded band marks a target range. Scroll
        /// limits come from the x values, so the held list must not be empty (Min and Max throw on
        /// an empty array); the tab handler checks this before calling.
        /// </summary>
        public void CreateChartAndamento(ZedGraphControl zgc)
        {
            zgc.GraphPane.CurveList.Clear();

            // crea un oggetto GraphPane (rappresenta il grafico vero e proprio)
            GraphPane myPane = zgc.GraphPane;

            // imposta il titolo del grafico
            myPane.Title.Text = "Andamento Pressione Arteriosa";
            // imposta il titolo per l'asse delle x
            myPane.XAxis.Title.Text = "Data";
            // imposta il titolo per l'asse delle y
            myPane.YAxis.Title.Text = "Pressione";
            // imposta il tipo di asse x come data
            myPane.XAxis.Type = AxisType.Date;

            // imposta array di tipo double per l'asse y per i valori delle pressioni
            double[] yPADArray = comm.ListPAMeas.OrderBy(p => p.DateMeas).Select(p => p.PAD).ToArray();
            // Each array repeats the same sort on the same list, so the x and y arrays stay the
            // same length and index-aligned as long as the list is not changed between these
            // calls.
            double[] yPASArray = comm.ListPAMeas.OrderBy(p => p.DateMeas).Select(p => p.PAS).ToArray();
            double[] yPulseArray = comm.ListPAMeas.OrderBy(p => p.DateMeas).Select(p => p.Pulse).ToArray();
            // imposta array di tipo datetime per l'asse x delle date
            DateTime[] xDateTimeArray = comm.ListPAMeas.OrderBy(p => p.DateMeas).Select(p => p.DateMeas).ToArray();

            // crea un array di tipo double
            List<double> xDoubleArray = new List<double>();

            // converte le date in array tipo xdate (compatibile con il grafico)
            double xXLS;
            // Only year, month and day go into each XDate, so the time of day is dropped and
            // several readings from the same day share one x position, while the axis label format
            // below still prints hours and minutes.
            foreach (DateTime d in xDateTimeArray)
            {
                // The XDate is turned into the double day value that ZedGraph plots on an axis
                // whose type is Date.
                xXLS = (XDate)new XDate(d.Year, d.Month, d.Day);
                xDoubleArray.Add(xXLS);
            }
            double[] xArray = xDoubleArray.ToArray();
            myPane.Chart.Fill = new Fill(Colors.FromArgb(255, 255, 245), Colors.FromArgb(255, 255, 190), 90f);

            // The three curves share xArray; the pulse curve below keeps the default line width
            // and uses circle symbols so it can be told apart from the two pressure lines.
            LineItem myCurve = myPane.AddCurve("Pressione Diast.", xArray, yPADArray, Colors.Red);
            myCurve.Symbol.Fill = new Fill(Colors.White);
            myCurve.Line.Width = 3.0f;

            myCurve = myPane.AddCurve("Pressione Sist.", xArray, yPASArray, Colors.Blue);
            myCurve.Symbol.Fill = new Fill(Colors.White);
            myCurve.Line.Width = 3.0f;

            myCurve = myPane.AddCurve("Freq. Cardiaca", xArray, yPulseArray, Colors.Black);
            myCurve.Symbol.Fill = new Fill(Colors.White);
            myCurve.Symbol.Type = SymbolType.Circle;

            // Formatta la visualizzazione della data nell'asse x
            myPane.XAxis.Scale.Format = "dd-MM-yy HH:mm";

            // The y range is fixed at 0 to 200 instead of being scaled to the data, so values
            // above 200 fall outside the visible area.
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = 200;

            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MinorGrid.IsVisible = true;


            // visualizza dei rettangoli con le aree ottimali
            BoxObj box = new BoxObj(0, 130, 1, 50, Colors.Empty, Colors.FromArgb(200, Colors.LightGreen));
            // The box built above spans the whole chart width (x from 0 to 1 as a fraction of the
            // chart once the frame below is set) and starts at 130 on the pressure scale with a
            // height of 50, so it shades the band from 80 to 130; drawn behind the curves and
            // clipped to the chart area.
            box.Fill = new Fill(Colors.White, Colors.FromArgb(200, Colors.LightGreen), 45F);
            box.ZOrder = ZOrder.E_BehindCurves;
            box.IsClippedToChartRect = true;
            box.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            myPane.GraphObjList.Add(box);

            // The label sits at 95 percent of the chart width, right aligned, and at 110 on the
            // pressure scale, which is inside the shaded 80 to 130 band.
            TextObj text = new TextObj("Range Ottimale (PA)", 0.95, 110, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
            text.FontSpec.Fill.IsVisible = false;
            text.FontSpec.Border.IsVisible = false;
            text.FontSpec.IsBold = true;
            text.FontSpec.IsItalic = true;
            text.FontSpec.Size = 10;
            text.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            text.IsClippedToChartRect = true;
            myPane.GraphObjList.Add(text);

            // Fill the pane background with a color gradient
            myPane.Fill = new Fill(Colors.WhiteSmoke, Colors.Lavender, 0.0f);
            // Wheel zoom is horizontal only, since vertical zoom is turned off, and the scrollbar
            // is limited to the first and last plotted day.
            zgc.IsEnableWheelZoom = true;
            zgc.IsShowPointValues = true;
            zgc.IsEnableVZoom = false;
            zgc.IsShowHScrollBar = true;
            // With one reading, or with all readings on the same day, Min and Max are equal and
            // the scroll range collapses to a single day.
            zgc.ScrollMinX = xArray.Min();
            zgc.ScrollMaxX = xArray.Max();

            // Calculate the Axis Scale Ranges
            zgc.AxisChange();
        }
        /// <summary>
        /// Draws a histogram of diastolic and systolic values in twenty bins of width 10: each bin
        /// counts readings with value at least its lower edge and below the next, and the last bin
        /// also takes exactly 200. The count is cast to double before dividing, so it gives a
        /// percentage rather than integer division; for example 3 of 12 readings between 80 and
        /// 89.9 gives 3/12*100 = 25. Values below 0 or above 200 fall in no bin, and an empty list
        /// would divide by zero, which the tab handler prevents.
        /// </summary>
        public void CreateChartPrevalenzaPA(ZedGraphControl zgc)
        {
            zgc.GraphPane.CurveList.Clear();

            // crea un oggetto GraphPane (rappresenta il grafico vero e proprio)
            GraphPane myPane = zgc.GraphPane;

            // imposta il titolo del grafico
            myPane.Title.Text = "Distribuzione Pressione Arteriosa";
            // imposta il titolo per l'asse delle x
            myPane.XAxis.Title.Text = "Valori";
            // imposta il titolo per l'asse delle y
            myPane.YAxis.Title.Text = "Percentuale";

            // crea dei range per il calcolo delle percentuali per le pressioni diastoliche
            double[] yPADPercentArray = new double[]
            {
                (double) comm.ListPAMeas.Where(p => p.PAD >= 0 && p.PAD < 10).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 10 && p.PAD < 20).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 20 && p.PAD < 30).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 30 && p.PAD < 40).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 40 && p.PAD < 50).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 50 && p.PAD < 60).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 60 && p.PAD < 70).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 70 && p.PAD < 80).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 80 && p.PAD < 90).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 90 && p.PAD < 100).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 100 && p.PAD < 110).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 110 && p.PAD < 120).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 120 && p.PAD < 130).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 130 && p.PAD < 140).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 140 && p.PAD < 150).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 150 && p.PAD < 160).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 160 && p.PAD < 170).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 170 && p.PAD < 180).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 180 && p.PAD < 190).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAD >= 190 && p.PAD <= 200).Count() / comm.ListPAMeas.Count * 100
            };

            // crea dei range per il calcolo delle percentuali per le pressioni sistoliche
            double[] yPASPercentArray = new double[]
            {
                (double) comm.ListPAMeas.Where(p => p.PAS >= 0 && p.PAS < 10).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 10 && p.PAS < 20).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 20 && p.PAS < 30).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 30 && p.PAS < 40).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 40 && p.PAS < 50).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 50 && p.PAS < 60).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 60 && p.PAS < 70).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 70 && p.PAS < 80).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 80 && p.PAS < 90).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 90 && p.PAS < 100).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 100 && p.PAS < 110).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 110 && p.PAS < 120).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 120 && p.PAS < 130).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 130 && p.PAS < 140).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 140 && p.PAS < 150).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 150 && p.PAS < 160).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 160 && p.PAS < 170).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 170 && p.PAS < 180).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 180 && p.PAS < 190).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.PAS >= 190 && p.PAS <= 200).Count() / comm.ListPAMeas.Count * 100
            };

            // imposta gli array di valori per l'asse x
            double[] xDoubleArray = new double[]
            {
                0,
                10,
                20,
                30,
                40,
                50,
                60,
                70,
                80,
                90,
                100,
                110,
                120,
                130,
                140,
                150,
                160,
                170,
                180,
                190,
                200
            };

            // imposta delle proprietà per il grafico ed assegna gli array di double creati precedentemente
            myPane.Chart.Fill = new Fill(Colors.FromArgb(255, 255, 245), Colors.FromArgb(255, 255, 190), 90f);

            // Both bar series use the same x positions, so ZedGraph draws the diastolic and
            // systolic bars side by side at each bin; the result of AddBar is reassigned but not
            // used further.
            BarItem myBar = myPane.AddBar("Pressione Diast.", xDoubleArray, yPADPercentArray, Colors.Red);
            myBar = myPane.AddBar("Pressione Sist.", xDoubleArray, yPASPercentArray, Colors.Blue);

            myPane.YAxis.Scale.Min = 0;
            // The y axis is fixed at 0 to 100 because the bar heights are percentages of all
            // readings.
            myPane.YAxis.Scale.Max = 100;
            myPane.YAxis.MinorGrid.IsVisible = false;

            // Only values from 20 to 200 are shown, with a tick every 10, so bars for the 0 and 10
            // bins are outside the visible range; turning the automatic steps off keeps ZedGraph
            // from choosing its own spacing.
            myPane.XAxis.Scale.Min = 20;
            myPane.XAxis.Scale.Max = 200;
            myPane.XAxis.Scale.MajorStepAuto = false;
            myPane.XAxis.Scale.MinorStepAuto = false;
            myPane.XAxis.Scale.MajorStep = 10;

            // Minor tics are hidden so only the 10-unit marks appear under the bars.
            myPane.XAxis.MinorTic.Size = 0;
            myPane.XAxis.MinorGrid.IsVisible = false;

            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MinorGrid.IsVisible = true;

            // Hovering a bar shows its value, that is the percentage of readings in that bin.
            zgc.IsShowPointValues = true;

            // Fill the pane background with a color gradient
            myPane.Fill = new Fill(Colors.WhiteSmoke, Colors.Lavender, 0.0f);

            zgc.AxisChange();
        }
        /// <summary>
        /// Same histogram method as the pressure chart, applied to pulse, with one green series and
        /// the same twenty bins of width 10 (last bin 190 to 200 inclusive); it relies on the tab
        /// handler to avoid an empty list.
        /// </summary>
        public void CreateChartPrevalenzaFreq(ZedGraphControl zgc)
        {
            zgc.GraphPane.CurveList.Clear();

            // crea un oggetto GraphPane (rappresenta il grafico vero e proprio)
            GraphPane myPane = zgc.GraphPane;

            // imposta il titolo del grafico
            myPane.Title.Text = "Distribuzione Frequenza Cardiaca";
            // imposta il titolo per l'asse delle x
            myPane.XAxis.Title.Text = "Valori";
            // imposta il titolo per l'asse delle y
            myPane.YAxis.Title.Text = "Percentuale";

            // crea dei range per il calcolo delle percentuali per la frequenza cardiaca
            double[] yPulsePercentArray = new double[]
            {
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 0 && p.Pulse < 10).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 10 && p.Pulse < 20).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 20 && p.Pulse < 30).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 30 && p.Pulse < 40).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 40 && p.Pulse < 50).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 50 && p.Pulse < 60).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 60 && p.Pulse < 70).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 70 && p.Pulse < 80).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 80 && p.Pulse < 90).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 90 && p.Pulse < 100).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 100 && p.Pulse < 110).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 110 && p.Pulse < 120).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 120 && p.Pulse < 130).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 130 && p.Pulse < 140).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 140 && p.Pulse < 150).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 150 && p.Pulse < 160).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 160 && p.Pulse < 170).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 170 && p.Pulse < 180).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 180 && p.Pulse < 190).Count() / comm.ListPAMeas.Count * 100,
                (double) comm.ListPAMeas.Where(p => p.Pulse >= 190 && p.Pulse <= 200).Count() / comm.ListPAMeas.Count * 100
            };

            // imposta gli array di valori per l'asse x
            double[] xIntArray = new double[]
            {
                0,
                10,
                20,
                30,
                40,
                50,
                60,
                70,
                80,
                90,
                100,
                110,
                120,
                130,
                140,
                150,
                160,
                170,
                180,
                190,
                200
            };

            // imposta delle proprietà per il grafico ed assegna gli array di double creati precedentemente
            myPane.Chart.Fill = new Fill(Colors.FromArgb(255, 255, 245), Colors.FromArgb(255, 255, 190), 90f);

            // A single series, so each bin draws one bar.
            BarItem myBar = myPane.AddBar("Freq. Cardiaca", xIntArray, yPulsePercentArray, Colors.Green);

            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = 100;
            myPane.YAxis.MinorGrid.IsVisible = false;

            // The visible range is narrowed to 20 to 120, so pulse bins from 120 upward are not
            // shown even when they hold readings.
            myPane.XAxis.Scale.Min = 20;
            myPane.XAxis.Scale.Max = 120;
            myPane.XAxis.Scale.MajorStepAuto = false;
            myPane.XAxis.Scale.MinorStepAuto = false;
            myPane.XAxis.Scale.MajorStep = 10;

            myPane.XAxis.MinorTic.Size = 0;
            myPane.XAxis.MinorGrid.IsVisible = false;

            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MinorGrid.IsVisible = true;

            zgc.IsShowPointValues = true;

            // Fill the pane background with a color gradient
            myPane.Fill = new Fill(Colors.WhiteSmoke, Colors.Lavender, 0.0f);

            zgc.AxisChange();
        }
        /// <summary>
        /// Fills the summary tab from the held readings: patient header, first and last date,
        /// count, latest values, overall averages and extremes. Min, Max, First and Average all
        /// throw on an empty list, so it must only be called with readings present, as the tab
        /// handler does.
        /// </summary>
        private void UpdateResoconto()
        {
            txtPaziente.Text = NOME + " " + COGNOME + " (" + CF + ")";
            txtInizio.Text = comm.listPAMeas.Min(x => x.DateMeas).ToString();
            txtFine.Text = comm.listPAMeas.Max(x => x.DateMeas).ToString();
            txtTotale.Text = comm.listPAMeas.Count.ToString();
            // The latest reading is found by sorting newest first and taking the first; each of
            // the three lines sorts again, and all three pick the same reading.
            txtUltimaPAS.Text = comm.listPAMeas.OrderByDescending(x => x.DateMeas).First().PASString;
            txtUltimaPAD.Text = comm.listPAMeas.OrderByDescending(x => x.DateMeas).First().PADString;
            txtUltimaFC.Text = comm.listPAMeas.OrderByDescending(x => x.DateMeas).First().PulseString;

            // The two-reading average needs at least two readings; with only one, those three
            // fields keep whatever text they had.
            if (comm.listPAMeas.Count > 1)
            {
                PAMeas ultima = comm.listPAMeas.OrderByDescending(x => x.DateMeas).ElementAt(0);
                PAMeas penultima = comm.listPAMeas.OrderByDescending(x => x.DateMeas).ElementAt(1);

                // The average of the two newest readings is shown only when the second newest is
                // at most 10 minutes older; for example readings taken at times 10:20 and 10:12
                // are averaged, while 10:20 and 10:05 are not, and the fields then keep their
                // earlier text.
                if (penultima.DateMeas >= ultima.DateMeas.AddMinutes(-10))
                {
                    // The values are doubles, so the halving keeps fractions, and N1 shows one
                    // decimal: systolic 130 and 125 gives 127.5.
                    txtMedia2PAS.Text = ((ultima.PAS + penultima.PAS) / 2).ToString("N1");
                    txtMedia2PAD.Text = ((ultima.PAD + penultima.PAD) / 2).ToString("N1");
                    txtMedia2FC.Text = ((ultima.Pulse + penultima.Pulse) / 2).ToString("N1");
                }
            }

            // The overall averages use every held reading, with one decimal shown; the maxima and
            // minima below use the default number format.
            txtMediaPAS.Text = comm.listPAMeas.Average(x => x.PAS).ToString("N1");
            txtMediaPAD.Text = comm.listPAMeas.Average(x => x.PAD).ToString("N1");
            txtMediaFC.Text = comm.listPAMeas.Average(x => x.Pulse).ToString("N1");

            txtMaxPAS.Text = comm.listPAMeas.Max(x => x.PAS).ToString();
            txtMaxPAD.Text = comm.listPAMeas.Max(x => x.PAD).ToString();

            txtMinPAS.Text = comm.listPAMeas.Min(x => x.PAS).ToString();
            txtMinPAD.Text = comm.listPAMeas.Min(x => x.PAD).ToString();
        }
        /// <summary>
        /// Tab indexes 1 to 4 map to the trend chart, the pressure histogram, the pulse histogram
        /// and the summary. Each selection rebuilds its tab from scratch, and nothing is drawn
        /// while the list is empty, which is what keeps the chart and summary methods from dividing
        /// by zero or calling Min on an empty sequence.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControlPA.SelectedIndex == 1 && comm.ListPAMeas.Count > 0)
            {
                CreateChartAndamento(zgcAndamento);
            }
            else if (tabControlPA.SelectedIndex == 2 && comm.ListPAMeas.Count > 0)
            {
                CreateChartPrevalenzaPA(zgcPrevalenzaPA);
            }
            else if (tabControlPA.SelectedIndex == 3 && comm.ListPAMeas.Count > 0)
            {
                CreateChartPrevalenzaFreq(zgcPrevalenzaFreq);
            }
            else if (tabControlPA.SelectedIndex == 4 && comm.ListPAMeas.Count > 0)
            {
                UpdateResoconto();
            }
        }

        /// <summary>
        /// Saves the held readings to the database on demand. The time for the license check comes
        /// from a network time server, and any exception there falls back to the local clock. An
        /// expired license shows an error, clears the flag and stops before any write; otherwise
        /// each reading is inserted in the same way as on closing.
        /// </summary>
        private void btnSetStorico_Click(object sender, RoutedEventArgs e)
        {
            NTPClient n;

            DateTime d;

            try
            {
                // The reply's receive timestamp is used as the current time for the check below.
                n = new NTPClient("time.nist.gov");
                n.Connect();
                d = n.ReceiveTimestamp;
            }
            catch (Exception)
            {
                d = DateTime.Now;
            }

            // TotalDays is negative once the expiration setting lies before the obtained time.
            if (Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(d).TotalDays < 0)
            {
                MessageBox.Show("La licenza è scaduta. Si prega di contattare belraRio srl per il rinnovo.", "Licenza scaduta", MessageBoxButton.OK, MessageBoxImage.Error);
                App.LicenzaAttiva = false;
                return;
            }

            string appStartPath = string.Empty;
            appStartPath = AppDomain.CurrentDomain.BaseDirectory;
            string conn = "Data Source = " + appStartPath + "Dati\\quick.db";

            SQLiteConnection cn = new SQLiteConnection(conn);
            cn.Open();
            SQLiteCommand cm = new SQLiteCommand(cn);

            // Rows already stored are refused by the unique index, and the command is reset for
            // the next row. Only SQLite errors are swallowed per row, while other exceptions end
            // the loop.
            foreach (PAMeas p in comm.listPAMeas)
            {
                string dataGG = p.DateMeas.ToString("dd/MM/yy HH:mm:ss");
                string data = dataGG.Substring(0, 8);
                string ora = dataGG.Substring(9, 8);

                cm.CommandText = "INSERT INTO Pressioni (data, ora, sistolica, diastolica, frequenza, idpaziente, tipo, progressivo) VALUES (@data, @ora, @sistolica, @diastolica, @frequenza, @idpaziente, 'D', @progressivo)";
                cm.Parameters.Clear();
                cm.Parameters.AddWithValue("@data", data);
                cm.Parameters.AddWithValue("@ora", ora);
                cm.Parameters.AddWithValue("@sistolica", p.PASString);
                cm.Parameters.AddWithValue("@diastolica", p.PADString);
                cm.Parameters.AddWithValue("@frequenza", p.PulseString);
                cm.Parameters.AddWithValue("@idpaziente", CF);
                cm.Parameters.AddWithValue("@progressivo", p.MeasString);

                try
                {
                    using (SQLiteTransaction transaction = cn.BeginTransaction())
                    {
                        cm.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                catch (SQLiteException) { cm.Reset(); }
            }

            cm.Dispose();
            cn.Close();

            // This message is shown after the loop whatever the number of rows actually inserted,
            // since refused rows are skipped silently.
            comm.DisplayData("Trasferimento dati eseguito.", Brushes.Green);
        }
        /// <summary>
        /// Loads every stored row for CF and replaces the held readings with them. The held list is
        /// cleared only when rows exist, so a patient with no stored rows keeps the current
        /// readings and just gets a warning. Any exception is swallowed with no message; one thrown
        /// while reading rows leaves the rows read so far in the list.
        /// </summary>
        private void btnGetStorico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string appStartPath = string.Empty;
                appStartPath = AppDomain.CurrentDomain.BaseDirectory;
                string conn = "Data Source = " + appStartPath + "Dati\\quick.db";

                SQLiteConnection cn = new SQLiteConnection(conn);
                cn.Open();
                SQLiteCommand cm = new SQLiteCommand(cn);
                // Columns are read by position below, so the select order here (data, ora, then
                // the three values and progressivo) must match the GetString, GetDouble and
                // GetInt32 indexes.
                cm.CommandText = "SELECT data, ora, sistolica, diastolica, frequenza, progressivo FROM Pressioni WHERE idpaziente=@idpaziente";
                cm.Parameters.AddWithValue("@idpaziente", CF);
                SQLiteDataReader dr = cm.ExecuteReader();

                if (dr.HasRows)
                {
                    comm.ListPAMeas.Clear();

                    while (dr.Read())
                    {
                        PAMeas p = new PAMeas();
                        p.PAS = dr.GetDouble(2);
                        p.PAD = dr.GetDouble(3);
                        p.Pulse = dr.GetDouble(4);
                        p.Meas = dr.GetInt32(5);
                        // The stored date and time parts are joined back with a space, giving the
                        // same layout written on insert, and Convert.ToDateTime parses it with the
                        // current culture.
                        string dataGG = dr.GetString(0) + " " + dr.GetString(1);

                        p.DateMeas = Convert.ToDateTime(dataGG);

                        comm.ListPAMeas.Add(p);
                    }

                    dr.Close();

                    btnImport.IsEnabled = true;
                    listView.ItemsSource = null;
                    // The view is rebound to a date-sorted query over the refilled list, and
                    // Import is enabled because there is now at least one reading.
                    listView.ItemsSource = comm.ListPAMeas.OrderBy(p => p.DateMeas);
                    listView.UpdateLayout();

                    comm.DisplayData("Trasferimento dati eseguito.", Brushes.Green);
                }
                else
                {
                    MessageBox.Show("Non sono stati trovati record relativi a " + CF, "ATTENZIONE !", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // The connection is closed only on this path; an exception before it leaves it for
                // the catch to skip.
                cn.Close();
            }
            catch { }
        }
        /// <summary>
        /// Deletes one selected reading from the database and from the held list. The WHERE clause
        /// matches all seven stored columns, built with the same string forms and date split used
        /// on insert, so the row written for this reading is matched exactly. A reading never saved
        /// matches zero rows without error.
        /// </summary>
        private void btnDeleteMeas_Click(object sender, RoutedEventArgs e)
        {
            if (listView.SelectedItems.Count == 1)
            {
                PAMeas p = listView.SelectedItems[0] as PAMeas;

                string appStartPath = string.Empty;
                appStartPath = AppDomain.CurrentDomain.BaseDirectory;
                string conn = "Data Source = " + appStartPath + "Dati\\quick.db";

                SQLiteConnection cn = new SQLiteConnection(conn);
                cn.Open();
                SQLiteCommand cm = new SQLiteCommand(cn);

                string dataGG = p.DateMeas.ToString("dd/MM/yy HH:mm:ss");
                string data = dataGG.Substring(0, 8);
                string ora = dataGG.Substring(9, 8);

                cm.CommandText = "DELETE FROM Pressioni WHERE data=@data AND ora=@ora AND sistolica=@sistolica AND diastolica=@diastolica AND frequenza=@frequenza AND idpaziente=@idpaziente AND progressivo=@progressivo";
                cm.Parameters.AddWithValue("@data", data);
                cm.Parameters.AddWithValue("@ora", ora);
                cm.Parameters.AddWithValue("@sistolica", p.PASString);
                cm.Parameters.AddWithValue("@diastolica", p.PADString);
                cm.Parameters.AddWithValue("@frequenza", p.PulseString);
                cm.Parameters.AddWithValue("@idpaziente", CF);
                cm.Parameters.AddWithValue("@progressivo", p.MeasString);

                try
                {
                    using (SQLiteTransaction transaction = cn.BeginTransaction())
                    {
                        cm.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                catch (SQLiteException)
                {
                    // A failed delete only prints a message; the reading is still removed from the
                    // list below.
                    comm.DisplayData("Impossibile eliminare la misurazione.", Brushes.Black);
                }

                cm.Dispose();
                cn.Close();

                // The list is rebound to a fresh sorted query so the removed reading disappears
                // from the view.
                comm.listPAMeas.Remove(p);
                listView.ItemsSource = null;
                listView.ItemsSource = comm.listPAMeas.OrderBy(m => m.DateMeas);
                listView.UpdateLayout();
            }
            else
            {
                // The delete needs exactly one selected row; zero or several selected only show
                // this message.
                MessageBox.Show("Selezionare una ed una sola misurazione.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Returns true only when SerialiStabilo has at least one row whose codice equals the given
        /// serial. Any exception, such as a missing database file or table, returns false, so the
        /// device is then treated as unregistered.
        /// </summary>
        private bool EsisteCodice(string DaCercare)
        {
            bool _return = false;

            try
            {
                string appStartPath = string.Empty;
                appStartPath = AppDomain.CurrentDomain.BaseDirectory;
                string conn = "Data Source = " + appStartPath + "Dati\\quick.db";

                SQLiteConnection cn = new SQLiteConnection(conn);
                cn.Open();
                SQLiteCommand cm = new SQLiteCommand(cn);
                cm.CommandText = "SELECT * FROM SerialiStabilo WHERE codice=@codice";
                cm.Parameters.AddWithValue("@codice", DaCercare);
                SQLiteDataReader dr = cm.ExecuteReader();

                // Only the presence of rows is checked; the column values are never read.
                if (dr.HasRows)
                {
                    _return = true;
                }

                cn.Close();

                return _return;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prints the flow document shown in the summary reader and then closes the window. Nothing
        /// happens when the dialog is cancelled, since GetValueOrDefault turns a null result into
        /// false.
        /// </summary>
        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            if ((bool)printDialog.ShowDialog().GetValueOrDefault())
            {
                flowDocRdr.Document.ColumnWidth = printDialog.PrintableAreaWidth;
                // The column width and the page size come from the printable area.
                flowDocRdr.Document.PageWidth = printDialog.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = printDialog.PrintableAreaHeight;
                // A fixed 50-unit margin is applied on every side of each printed page.
                flowDocRdr.Document.PagePadding = new Thickness(50);
                // The paginator of the flow document is printed under this job name; the window
                // closes right after, which also runs the save on close.
                printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Resoconto Pressione Arteriosa (domiciliare)");
                Close();
            }
        }
    }
}
