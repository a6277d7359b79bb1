// Stands in for AxAcroPDFLib.AxAcroPDF, the Windows Forms wrapper of the Adobe Acrobat reader ActiveX
// (a PDF renderer that can't be had here). A plain control: LoadFile keeps the document's path and the
// control shows it in place of the rendered pages.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control
    {
        public AxAcroPDF()
        {
            BackColor = SystemColors.AppWorkspace;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Opens the PDF document; false when there is no such file.</summary>
        public bool LoadFile(string fileName)
        {
            Text = fileName;
            Invalidate();
            return File.Exists(fileName);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
