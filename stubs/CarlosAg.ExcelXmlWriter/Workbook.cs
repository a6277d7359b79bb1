// Replaces CarlosAg.ExcelXmlWriter.Workbook (outside library, not served by any registry): only what
// Quick Diabete 2's Excel exports call. Holds styles and worksheets in memory and writes them as an
// Excel 2003 XML workbook (SpreadsheetML) on Save.
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public class Workbook
    {
        internal const string SS = "urn:schemas-microsoft-com:office:spreadsheet";

        private readonly WorksheetStyleCollection styles = new WorksheetStyleCollection();
        private readonly WorksheetCollection worksheets = new WorksheetCollection();

        public WorksheetStyleCollection Styles
        {
            get { return styles; }
        }

        public WorksheetCollection Worksheets
        {
            get { return worksheets; }
        }

        public void Save(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", SS);
                w.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                w.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
                w.WriteAttributeString("xmlns", "ss", null, SS);
                w.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");
                if (styles.Items.Count > 0)
                {
                    w.WriteStartElement("", "Styles", SS);
                    foreach (WorksheetStyle style in styles.Items)
                        style.Write(w);
                    w.WriteEndElement();
                }
                foreach (Worksheet sheet in worksheets.Items)
                    sheet.Write(w);
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }
    }

    public class WorksheetCollection
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            Items.Add(sheet);
            return sheet;
        }
    }

    public class WorksheetStyleCollection
    {
        internal readonly List<WorksheetStyle> Items = new List<WorksheetStyle>();

        public WorksheetStyle Add(string id)
        {
            WorksheetStyle style = new WorksheetStyle(id);
            Items.Add(style);
            return style;
        }
    }
}
