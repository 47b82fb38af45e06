namespace EZViewer;

partial class About
{
    private System.Windows.Forms.Label lblProduct;
    private System.Windows.Forms.Button btnOk;

    private void InitializeComponent()
    {
        lblProduct = new System.Windows.Forms.Label();
        btnOk = new System.Windows.Forms.Button();
        SuspendLayout();
        // 
        // lblProduct
        // 
        lblProduct.Location = new System.Drawing.Point(12, 20);
        lblProduct.Name = "lblProduct";
        lblProduct.Size = new System.Drawing.Size(256, 23);
        lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // btnOk
        // 
        btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnOk.Location = new System.Drawing.Point(102, 60);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(75, 23);
        btnOk.Text = "OK";
        // 
        // About
        // 
        AcceptButton = btnOk;
        ClientSize = new System.Drawing.Size(280, 100);
        Controls.Add(lblProduct);
        Controls.Add(btnOk);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "About";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "About";
        ResumeLayout(false);
    }
}
