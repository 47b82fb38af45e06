using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EZViewer;

/// <summary>
/// The box of Help > About.
/// </summary>
public partial class About : XtraForm
{
    public About()
    {
        InitializeComponent();
        lblProduct.Text = $"{Application.ProductName} v{Application.ProductVersion.Split('+')[0]}";
    }
}
