namespace EZViewer;

partial class Main
{
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar2;
    private DevExpress.XtraBars.Bar bar3;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarSubItem barSubItem2;
    private DevExpress.XtraBars.BarStaticItem txtOpenFile;
    private DevExpress.XtraBars.BarButtonItem btnOpen;
    private DevExpress.XtraBars.BarButtonItem btnExit;
    private DevExpress.XtraEditors.PanelControl panel;
    private DevExpress.XtraBars.BarButtonItem btnAbout;
    private DevExpress.Utils.SharedImageCollection sharedImageCollection1;
    private DevExpress.XtraBars.BarSubItem barSubItem3;
    private DevExpress.XtraBars.SkinBarSubItem skinBarSubItem1;
    private DevExpress.XtraBars.BarButtonItem btnFormats;
    private DevExpress.XtraBars.BarButtonItem btnHexView;
    private DevExpress.XtraBars.BarButtonItem btnAddContext;
    private DevExpress.XtraBars.BarSubItem barSubItem4;
    private DevExpress.XtraBars.BarButtonItem btnRemoveContext;
    private DevExpress.XtraBars.BarButtonItem btnQuickHelp;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var superToolTip1 = new DevExpress.Utils.SuperToolTip();
        var toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
        var toolTipItem1 = new DevExpress.Utils.ToolTipItem();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
        barManager1 = new DevExpress.XtraBars.BarManager();
        bar2 = new DevExpress.XtraBars.Bar();
        barSubItem1 = new DevExpress.XtraBars.BarSubItem();
        btnOpen = new DevExpress.XtraBars.BarButtonItem();
        btnExit = new DevExpress.XtraBars.BarButtonItem();
        barSubItem3 = new DevExpress.XtraBars.BarSubItem();
        skinBarSubItem1 = new DevExpress.XtraBars.SkinBarSubItem();
        barSubItem4 = new DevExpress.XtraBars.BarSubItem();
        btnAddContext = new DevExpress.XtraBars.BarButtonItem();
        btnRemoveContext = new DevExpress.XtraBars.BarButtonItem();
        barSubItem2 = new DevExpress.XtraBars.BarSubItem();
        btnQuickHelp = new DevExpress.XtraBars.BarButtonItem();
        btnFormats = new DevExpress.XtraBars.BarButtonItem();
        btnAbout = new DevExpress.XtraBars.BarButtonItem();
        bar3 = new DevExpress.XtraBars.Bar();
        txtOpenFile = new DevExpress.XtraBars.BarStaticItem();
        btnHexView = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        sharedImageCollection1 = new DevExpress.Utils.SharedImageCollection();
        panel = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sharedImageCollection1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sharedImageCollection1.ImageSource).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panel).BeginInit();
        SuspendLayout();
        // 
        // barManager1
        // 
        barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2, bar3 });
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Images = sharedImageCollection1;
        barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barSubItem1, barSubItem2, txtOpenFile, btnOpen, btnExit, btnAbout, barSubItem3, skinBarSubItem1, btnFormats, btnHexView, btnAddContext, barSubItem4, btnRemoveContext, btnQuickHelp });
        barManager1.MainMenu = bar2;
        barManager1.MaxItemId = 14;
        barManager1.StatusBar = bar3;
        // 
        // bar2
        // 
        bar2.BarName = "Main menu";
        bar2.DockCol = 0;
        bar2.DockRow = 0;
        bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barSubItem1), new DevExpress.XtraBars.LinkPersistInfo(barSubItem3), new DevExpress.XtraBars.LinkPersistInfo(barSubItem2) });
        bar2.OptionsBar.AllowQuickCustomization = false;
        bar2.OptionsBar.DisableClose = true;
        bar2.OptionsBar.DisableCustomization = true;
        bar2.OptionsBar.DrawDragBorder = false;
        bar2.OptionsBar.MultiLine = true;
        bar2.OptionsBar.UseWholeRow = true;
        bar2.Text = "Main menu";
        // 
        // barSubItem1
        // 
        barSubItem1.Caption = "File";
        barSubItem1.Id = 0;
        barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnOpen), new DevExpress.XtraBars.LinkPersistInfo(btnExit) });
        barSubItem1.Name = "barSubItem1";
        // 
        // btnOpen
        // 
        btnOpen.Caption = "Open";
        btnOpen.Id = 3;
        btnOpen.ImageOptions.ImageIndex = 0;
        btnOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
        btnOpen.Name = "btnOpen";
        // 
        // btnExit
        // 
        btnExit.Caption = "Exit";
        btnExit.Id = 4;
        btnExit.ImageOptions.ImageIndex = 1;
        btnExit.Name = "btnExit";
        // 
        // barSubItem3
        // 
        barSubItem3.Caption = "Tools";
        barSubItem3.Id = 6;
        barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(skinBarSubItem1), new DevExpress.XtraBars.LinkPersistInfo(barSubItem4) });
        barSubItem3.Name = "barSubItem3";
        // 
        // skinBarSubItem1
        // 
        skinBarSubItem1.Caption = "Skins";
        skinBarSubItem1.Id = 7;
        skinBarSubItem1.ImageOptions.ImageIndex = 3;
        skinBarSubItem1.Name = "skinBarSubItem1";
        // 
        // barSubItem4
        // 
        barSubItem4.Caption = "Context menu shortcut";
        barSubItem4.Id = 11;
        barSubItem4.ImageOptions.ImageIndex = 7;
        barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnAddContext), new DevExpress.XtraBars.LinkPersistInfo(btnRemoveContext) });
        barSubItem4.Name = "barSubItem4";
        // 
        // btnAddContext
        // 
        btnAddContext.Caption = "Add \"Open with EZViewer\"";
        btnAddContext.Id = 10;
        btnAddContext.ImageOptions.ImageIndex = 5;
        btnAddContext.Name = "btnAddContext";
        // 
        // btnRemoveContext
        // 
        btnRemoveContext.Caption = "Remove \"Open with EZViewer\"";
        btnRemoveContext.Id = 12;
        btnRemoveContext.ImageOptions.ImageIndex = 6;
        btnRemoveContext.Name = "btnRemoveContext";
        // 
        // barSubItem2
        // 
        barSubItem2.Caption = "Help";
        barSubItem2.Id = 1;
        barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnQuickHelp), new DevExpress.XtraBars.LinkPersistInfo(btnFormats), new DevExpress.XtraBars.LinkPersistInfo(btnAbout) });
        barSubItem2.Name = "barSubItem2";
        // 
        // btnQuickHelp
        // 
        btnQuickHelp.Caption = "Quick help";
        btnQuickHelp.Id = 13;
        btnQuickHelp.ImageOptions.ImageIndex = 8;
        btnQuickHelp.Name = "btnQuickHelp";
        // 
        // btnFormats
        // 
        btnFormats.Caption = "Supported formats";
        btnFormats.Id = 8;
        btnFormats.ImageOptions.ImageIndex = 4;
        btnFormats.Name = "btnFormats";
        // 
        // btnAbout
        // 
        btnAbout.Caption = "About";
        btnAbout.Id = 5;
        btnAbout.ImageOptions.ImageIndex = 2;
        btnAbout.Name = "btnAbout";
        // 
        // bar3
        // 
        bar3.BarName = "Status bar";
        bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        bar3.DockCol = 0;
        bar3.DockRow = 0;
        bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(txtOpenFile), new DevExpress.XtraBars.LinkPersistInfo(btnHexView) });
        bar3.OptionsBar.AllowQuickCustomization = false;
        bar3.OptionsBar.DrawDragBorder = false;
        bar3.OptionsBar.DrawSizeGrip = true;
        bar3.OptionsBar.UseWholeRow = true;
        bar3.Text = "Status bar";
        // 
        // txtOpenFile
        // 
        txtOpenFile.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
        txtOpenFile.Caption = "Drag and drop a file or use the File menu to load a file";
        txtOpenFile.Id = 2;
        txtOpenFile.Name = "txtOpenFile";
        // 
        // btnHexView
        // 
        btnHexView.Caption = "Hex view";
        btnHexView.Enabled = false;
        btnHexView.Id = 9;
        btnHexView.Name = "btnHexView";
        toolTipTitleItem1.Text = "Hex view";
        toolTipItem1.LeftIndent = 6;
        toolTipItem1.Text = "Click to show current file in a hex viewer";
        superToolTip1.Items.Add(toolTipTitleItem1);
        superToolTip1.Items.Add(toolTipItem1);
        btnHexView.SuperTip = superToolTip1;
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Size = new System.Drawing.Size(790, 22);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 544);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Size = new System.Drawing.Size(790, 24);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 22);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Size = new System.Drawing.Size(0, 522);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(790, 22);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Size = new System.Drawing.Size(0, 522);
        // 
        // sharedImageCollection1
        // 
        sharedImageCollection1.ImageSource.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("sharedImageCollection1.ImageSource.ImageStream");
        sharedImageCollection1.ImageSource.Images.SetKeyName(0, "loadfrom_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(1, "close_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(2, "info_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(3, "palette_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(4, "knowledgebasearticle_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(5, "addfooter_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(6, "deletegroupfooter_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(7, "listbox_16x16.png");
        sharedImageCollection1.ImageSource.Images.SetKeyName(8, "question_16x16.png");
        sharedImageCollection1.ParentControl = this;
        // 
        // panel
        // 
        panel.Dock = System.Windows.Forms.DockStyle.Fill;
        panel.Location = new System.Drawing.Point(0, 22);
        panel.Name = "panel";
        panel.Size = new System.Drawing.Size(790, 522);
        panel.TabIndex = 4;
        // 
        // Main
        // 
        AllowDrop = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(790, 568);
        Controls.Add(panel);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MinimumSize = new System.Drawing.Size(600, 400);
        Name = "Main";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "EZViewer";
        Load += Main_Load;
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ((System.ComponentModel.ISupportInitialize)sharedImageCollection1.ImageSource).EndInit();
        ((System.ComponentModel.ISupportInitialize)sharedImageCollection1).EndInit();
        ((System.ComponentModel.ISupportInitialize)panel).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
