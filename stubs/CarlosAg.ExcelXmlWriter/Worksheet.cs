// Replaces CarlosAg.ExcelXmlWriter's Worksheet, WorksheetTable, WorksheetColumn, WorksheetRow,
// WorksheetCell and WorksheetCellData (outside library, not served by any registry): only the members
// Quick Diabete 2's Excel exports call, written as SpreadsheetML <Worksheet>/<Table>/<Column>/<Row>/<Cell>.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public class Worksheet
    {
        private readonly string name;
        private readonly WorksheetTable table = new WorksheetTable();

        internal Worksheet(string name)
        {
            this.name = name;
        }

        public WorksheetTable Table
        {
            get { return table; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("", "Worksheet", Workbook.SS);
            w.WriteAttributeString("ss", "Name", Workbook.SS, name);
            w.WriteStartElement("", "Table", Workbook.SS);
            foreach (WorksheetColumn column in table.Columns.Items)
            {
                w.WriteStartElement("", "Column", Workbook.SS);
                w.WriteAttributeString("ss", "Width", Workbook.SS, column.Width.ToString(CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            foreach (WorksheetRow row in table.Rows.Items)
                row.Write(w);
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }

    public class WorksheetTable
    {
        private readonly WorksheetColumnCollection columns = new WorksheetColumnCollection();
        private readonly WorksheetRowCollection rows = new WorksheetRowCollection();

        public WorksheetColumnCollection Columns
        {
            get { return columns; }
        }

        public WorksheetRowCollection Rows
        {
            get { return rows; }
        }
    }

    public class WorksheetColumn
    {
        internal readonly int Width;

        public WorksheetColumn(int width)
        {
            Width = width;
        }
    }

    public class WorksheetColumnCollection
    {
        internal readonly List<WorksheetColumn> Items = new List<WorksheetColumn>();

        public WorksheetColumn Add(WorksheetColumn column)
        {
            Items.Add(column);
            return column;
        }
    }

    public class WorksheetRowCollection
    {
        internal readonly List<WorksheetRow> Items = new List<WorksheetRow>();

        public WorksheetRow Add()
        {
            WorksheetRow row = new WorksheetRow();
            Items.Add(row);
            return row;
        }
    }

    public class WorksheetRow
    {
        private readonly WorksheetCellCollection cells = new WorksheetCellCollection();

        /// <summary>Row height in points; 0 leaves it to Excel.</summary>
        public int Height { get; set; }

        public WorksheetCellCollection Cells
        {
            get { return cells; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("", "Row", Workbook.SS);
            if (Height > 0)
            {
                w.WriteAttributeString("ss", "AutoFitHeight", Workbook.SS, "0");
                w.WriteAttributeString("ss", "Height", Workbook.SS, Height.ToString(CultureInfo.InvariantCulture));
            }
            foreach (WorksheetCell cell in cells.Items)
                cell.Write(w);
            w.WriteEndElement();
        }
    }

    public class WorksheetCellCollection
    {
        internal readonly List<WorksheetCell> Items = new List<WorksheetCell>();

        public WorksheetCell Add()
        {
            return Add(new WorksheetCell());
        }

        public WorksheetCell Add(WorksheetCell cell)
        {
            Items.Add(cell);
            return cell;
        }
    }

    public class WorksheetCell
    {
        private readonly WorksheetCellData data = new WorksheetCellData();

        public WorksheetCell()
        {
        }

        public WorksheetCell(string text, string styleID)
        {
            data.Text = text;
            StyleID = styleID;
        }

        /// <summary>How many more cells to the right this one spans.</summary>
        public int MergeAcross { get; set; }

        public string StyleID { get; set; }

        public WorksheetCellData Data
        {
            get { return data; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("", "Cell", Workbook.SS);
            if (!string.IsNullOrEmpty(StyleID))
                w.WriteAttributeString("ss", "StyleID", Workbook.SS, StyleID);
            if (MergeAcross > 0)
                w.WriteAttributeString("ss", "MergeAcross", Workbook.SS, MergeAcross.ToString(CultureInfo.InvariantCulture));
            if (data.Text != null)
            {
                w.WriteStartElement("", "Data", Workbook.SS);
                // This stub writes every cell as type String. The library writes whatever type is
                // set on the cell's data, such as Number or DateTime.
                w.WriteAttributeString("ss", "Type", Workbook.SS, "String");
                w.WriteString(data.Text);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }

    public class WorksheetCellData
    {
        public string Text { get; set; }
    }
}
