using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview
    {
        
    }
}
