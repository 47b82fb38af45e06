namespace EZViewer;

partial class HexView
{
    private HexEditorControl.HexViewer hexViewer;

    private void InitializeComponent()
    {
        hexViewer = new HexEditorControl.HexViewer(null, 0, 0);
        SuspendLayout();
        // 
        // hexViewer
        // 
        hexViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        hexViewer.Name = "hexViewer";
        // 
        // HexView
        // 
        ClientSize = new System.Drawing.Size(640, 480);
        Controls.Add(hexViewer);
        Name = "HexView";
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Text = "Hex view";
        ResumeLayout(false);
    }
}
