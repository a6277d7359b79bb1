// Replaces CarlosAg.ExcelXmlWriter's WorksheetStyle and its Font, Alignment, Interior and Borders parts,
// with their enums (outside library, not served by any registry): only the members Quick Diabete 2's
// Excel exports call, written as a SpreadsheetML <Style>. Each enum's NotSet is the unset state.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public enum StylePosition { Top, Bottom, Left, Right }

    public enum LineStyleOption { NotSet, Continuous }

    /// <summary>
    /// The library's StyleHorizontalAlignment has more values than these, Right among them; this
    /// stub defines only the ones listed here.
    /// </summary>
    public enum StyleHorizontalAlignment { NotSet, Left, Center, JustifyDistributed }

    public enum StyleVerticalAlignment { NotSet, Top }

    public enum StyleInteriorPattern { NotSet, Solid }

    public class WorksheetStyle
    {
        private readonly string id;
        private readonly WorksheetStyleFont font = new WorksheetStyleFont();
        private readonly WorksheetStyleAlignment alignment = new WorksheetStyleAlignment();
        private readonly WorksheetStyleInterior interior = new WorksheetStyleInterior();
        private readonly WorksheetStyleBorderCollection borders = new WorksheetStyleBorderCollection();

        internal WorksheetStyle(string id)
        {
            this.id = id;
        }

        public WorksheetStyleFont Font
        {
            get { return font; }
        }

        public WorksheetStyleAlignment Alignment
        {
            get { return alignment; }
        }

        public WorksheetStyleInterior Interior
        {
            get { return interior; }
        }

        public WorksheetStyleBorderCollection Borders
        {
            get { return borders; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("", "Style", Workbook.SS);
            w.WriteAttributeString("ss", "ID", Workbook.SS, id);
            if (id == "Default")
                w.WriteAttributeString("ss", "Name", Workbook.SS, "Normal");

            w.WriteStartElement("", "Alignment", Workbook.SS);
            if (alignment.Horizontal != StyleHorizontalAlignment.NotSet)
                w.WriteAttributeString("ss", "Horizontal", Workbook.SS, alignment.Horizontal.ToString());
            if (alignment.Vertical != StyleVerticalAlignment.NotSet)
                w.WriteAttributeString("ss", "Vertical", Workbook.SS, alignment.Vertical.ToString());
            if (alignment.WrapText)
                w.WriteAttributeString("ss", "WrapText", Workbook.SS, "1");
            w.WriteEndElement();

            w.WriteStartElement("", "Borders", Workbook.SS);
            foreach (KeyValuePair<StylePosition, LineStyleOption> border in borders.Items)
            {
                if (border.Value == LineStyleOption.NotSet)
                    continue;
                w.WriteStartElement("", "Border", Workbook.SS);
                w.WriteAttributeString("ss", "Position", Workbook.SS, border.Key.ToString());
                w.WriteAttributeString("ss", "LineStyle", Workbook.SS, border.Value.ToString());
                // Every border is written with weight 1, and nothing here can set another weight.
                // The library's border carries its own Weight value instead.
                w.WriteAttributeString("ss", "Weight", Workbook.SS, "1");
                w.WriteEndElement();
            }
            w.WriteEndElement();

            w.WriteStartElement("", "Font", Workbook.SS);
            if (!string.IsNullOrEmpty(font.FontName))
                w.WriteAttributeString("ss", "FontName", Workbook.SS, font.FontName);
            if (font.Size > 0)
                w.WriteAttributeString("ss", "Size", Workbook.SS, font.Size.ToString(CultureInfo.InvariantCulture));
            if (font.Bold)
                w.WriteAttributeString("ss", "Bold", Workbook.SS, "1");
            if (font.Italic)
                w.WriteAttributeString("ss", "Italic", Workbook.SS, "1");
            if (!string.IsNullOrEmpty(font.Color))
                w.WriteAttributeString("ss", "Color", Workbook.SS, ToHex(font.Color));
            w.WriteEndElement();

            w.WriteStartElement("", "Interior", Workbook.SS);
            if (!string.IsNullOrEmpty(interior.Color))
                w.WriteAttributeString("ss", "Color", Workbook.SS, ToHex(interior.Color));
            if (interior.Pattern != StyleInteriorPattern.NotSet)
                w.WriteAttributeString("ss", "Pattern", Workbook.SS, interior.Pattern.ToString());
            w.WriteEndElement();

            w.WriteEndElement();
        }

        // SpreadsheetML takes colours as #RRGGBB; the callers give HTML colour names ("White", "Black").
        private static string ToHex(string color)
        {
            Color c = ColorTranslator.FromHtml(color);
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
    }

    public class WorksheetStyleFont
    {
        public string FontName { get; set; }
        public int Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public string Color { get; set; }
    }

    public class WorksheetStyleAlignment
    {
        public StyleHorizontalAlignment Horizontal { get; set; }
        public StyleVerticalAlignment Vertical { get; set; }
        public bool WrapText { get; set; }
    }

    public class WorksheetStyleInterior
    {
        public string Color { get; set; }
        public StyleInteriorPattern Pattern { get; set; }
    }

    public class WorksheetStyleBorderCollection
    {
        internal readonly List<KeyValuePair<StylePosition, LineStyleOption>> Items = new List<KeyValuePair<StylePosition, LineStyleOption>>();

        public void Add(StylePosition position, LineStyleOption lineStyle)
        {
            Items.Add(new KeyValuePair<StylePosition, LineStyleOption>(position, lineStyle));
        }
    }
}
