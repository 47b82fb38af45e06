using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EZViewer;

/// <summary>
/// The window of the Hex view button. Main creates it once; closing it only hides it, so it is reused.
/// </summary>
public partial class HexView : XtraForm
{
    public HexView()
    {
        InitializeComponent();

        // Main's Closing saves these bounds.
        Width = int.Parse(Main.GeneralSettings.GetSetting("HexWidth", Width.ToString()));
        Height = int.Parse(Main.GeneralSettings.GetSetting("HexHeight", Height.ToString()));
        Location = new Point(int.Parse(Main.GeneralSettings.GetSetting("HexLocationX", Location.X.ToString())),
            int.Parse(Main.GeneralSettings.GetSetting("HexLocationY", Location.Y.ToString())));

        FormClosing += (ss, ee) =>
        {
            if (ee.CloseReason == CloseReason.UserClosing)
            {
                ee.Cancel = true;
                Hide();
            }
        };
    }

    public void LoadFile(string fileName)
    {
        Text = $"Hex view - {Path.GetFileName(fileName)}";
        hexViewer.UpdateRawBytes(File.ReadAllBytes(fileName), 0, 0);
    }
}
