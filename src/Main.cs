/*
 * A file viewer form. Main_Load reads a settings file, restores the window's size, position and
 * skin, and parses extensions.yaml into four case-insensitive extension sets. It then attaches the
 * menu, drag-and-drop, closing and startup handlers. LoadFile takes a path from the Open dialog, a
 * drop or the command line and places one viewer control in the panel: a rich-text editor, a
 * locked-down spreadsheet, a PDF viewer, a picture box, or a hex viewer for anything else or for
 * any load that throws. The path is kept in activeFile for the separate Hex view window, and on
 * closing the window geometry and skin go back to the settings file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using Microsoft.Win32;
using YamlDotNet.Serialization;
using Commands = DevExpress.XtraSpreadsheet.Commands;


namespace EZViewer;

public partial class Main : XtraForm
{
    /// <summary>
    /// Set in Main_Load and read from Closing.
    /// </summary>
    internal static Settings GeneralSettings;
    /// <summary>
    /// Folder of the running assembly; the settings file, extensions.yaml and the executable path
    /// written into the context-menu command are all resolved against it.
    /// </summary>
    private readonly string _baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
    /// <summary>
    /// Created once in Main_Load and reused by every Hex view click; its size and position are
    /// saved on closing.
    /// </summary>
    private HexView hexViewer;
    /// <summary>
    /// After Main_Load each category holds an OrdinalIgnoreCase HashSet. LoadFile looks up the
    /// extension with its dot removed, so "report.xlsx" is looked up as "XLSX" and matches an entry
    /// written as "xlsx", but not one written as ".xlsx".
    /// </summary>
    private Extensions _extensions;
    /// <summary>
    /// Last path given to LoadFile, and empty until then; the designer starts the Hex view button
    /// disabled, so it cannot be read before a file loads.
    /// </summary>
    private string activeFile = String.Empty;

    public Main()
    {
        // Builds the menus and status bar and subscribes Main_Load to Load; every other handler is
        // attached inside Main_Load.
        InitializeComponent();
    }


    private void Main_Load(object sender, EventArgs e)
    {
        // Each GetSetting call below passes the form's current value, or a skin name, as its
        // second argument.
        GeneralSettings = new Settings(Path.Combine(_baseDirectory, @"EZViewer.settings"));

        UserLookAndFeel.Default.SetSkinStyle(GeneralSettings.GetSetting("ActiveSkinName", "Office 2016 Colorful"));

        // A stored size or position that is not an integer makes int.Parse throw here, outside the
        // try block below.
        Width = int.Parse(GeneralSettings.GetSetting("MainWidth", Width.ToString()));
        Height = int.Parse(GeneralSettings.GetSetting("MainHeight", Height.ToString()));
        var locationX = int.Parse(GeneralSettings.GetSetting("locationX", Location.X.ToString()));
        var locationY = int.Parse(GeneralSettings.GetSetting("locationY", Location.Y.ToString()));

        // A negative coordinate on either axis resets the form to an 800x600 window centred on the
        // primary screen.
        if (locationX < 0 || locationY < 0)
        {

            // Example: on a 1920x1080 primary screen this gives (560, 240).
            locationX = Screen.PrimaryScreen.Bounds.Width / 2 - 400;
            locationY = Screen.PrimaryScreen.Bounds.Height / 2 - 300;

            // The size is forced to match the 400 and 300 half-sizes used in the centring
            // arithmetic above.
            Width = 800;
            Height = 600;


        }

        Location = new Point(locationX, locationY);
        // Created here but only shown when the Hex view button is clicked.
        hexViewer = new HexView();


        // verify extensions.yaml exists, if not shut down
        // if exists, parse the file
        IDeserializer deserializer = new DeserializerBuilder().Build();
        // A missing file and a YAML parse error both end in the same message box and process exit.
        try
        {
            var file = Path.Combine(_baseDirectory, @"extensions.yaml");
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("Extensions.yaml is missing from the EZViewer directory. It is required. Exiting!");
            }

            _extensions = deserializer.Deserialize<Extensions>(File.ReadAllText(file));
            // Duplicate entries that differ only in case collapse into one, so "PDF" and "pdf"
            // count once.
            var uniqueSetText = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var str in _extensions.Text)
            {
                uniqueSetText.Add(str);
            }

            _extensions.Text = uniqueSetText;  // for faster lookups

            var uniqueSetSpreadsheet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var str in _extensions.Spreadsheet)
            {
                uniqueSetSpreadsheet.Add(str);
            }

            _extensions.Spreadsheet = uniqueSetSpreadsheet;  // for faster lookups

            var uniqueSetPdf = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var str in _extensions.Pdf)
            {
                uniqueSetPdf.Add(str);
            }

            _extensions.Pdf = uniqueSetPdf;  // for faster lookups

            var uniqueSetImage = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var str in _extensions.Image)
            {
                uniqueSetImage.Add(str);
            }

            _extensions.Image = uniqueSetImage;  // for faster lookups

        }
        catch (Exception ex)
        {
            XtraMessageBox.Show($"There was an error loading the extensions file: {ex.Message}\r\n\r\nThis " +
                                $"usually indicates invalid YAML. Check the formatting and try again ({ex.Message}). Exiting", "Error loading extentions file",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The process ends inside Load, so none of the handlers below are ever attached.
            Environment.Exit(-1);


        }





    // DoEvents lets the wait cursor paint before a possibly slow load. Because the same HexView
    // instance is reused, BringToFront raises a window that is already open.
    btnHexView.ItemClick += (ss, ee) =>
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            hexViewer.LoadFile(activeFile);
        hexViewer.Show();
            hexViewer.BringToFront();
            Cursor = Cursors.Default;

        };

        // Drops any build metadata after '+', so a version of "1.2.0+abc123" shows as "EZViewer
        // v1.2.0".
        Text = $"{Application.ProductName} v{Application.ProductVersion.Split('+')[0]}";



        // Handles drops on the form itself; each viewer that LoadFile creates attaches DragDropEvt
        // for drops on the viewer.
        DragDrop += (ss, ee) =>
        {
            // Data that is not a file list gives null and is ignored; otherwise only the first
            // dropped path loads.
            var filePaths = (string[])ee.Data.GetData(DataFormats.FileDrop);
            if (filePaths == null)
            {
                return;
            }

            LoadFile(filePaths.First());
        };

        DragOver += (ss, ee) =>
        {
            // Accepts any drag; the DragDrop handler filters out data that is not a file list.
            ee.Effect = DragDropEffects.Move;
        };

        // The settings are written even when the user answers No, because the save runs after the
        // cancel check.
        Closing += (ss, ee) =>
            {
                if (XtraMessageBox.Show("Are you sure you want to exit?", "Please confirm", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    ee.Cancel = true;
                }

                GeneralSettings.SetSetting("MainWidth", Width.ToString());
                GeneralSettings.SetSetting("MainHeight", Height.ToString());
                GeneralSettings.SetSetting("locationX", Location.X.ToString());
                GeneralSettings.SetSetting("locationY", Location.Y.ToString());
                GeneralSettings.SetSetting("ActiveSkinName", UserLookAndFeel.Default.ActiveSkinName);
                // The hex window's geometry is saved whether or not it was ever shown.
                GeneralSettings.SetSetting("HexWidth", hexViewer.Width.ToString());
                GeneralSettings.SetSetting("HexHeight", hexViewer.Height.ToString());
                GeneralSettings.SetSetting("HexLocationX", hexViewer.Location.X.ToString());
                GeneralSettings.SetSetting("HexLocationY", hexViewer.Location.Y.ToString());
                try
                {
                    // A failed save is swallowed so that it never blocks the close.
                    GeneralSettings.SaveSettings();
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        ;

        btnQuickHelp.ItemClick += (ss, ee) =>
        {
            var str = new StringBuilder();
            str.AppendLine("Quick help");
            str.AppendLine("");
            str.AppendLine("Zoom: Hold CTRL key and use the mouse wheel to zoom in and out");
            str.AppendLine("");
            str.AppendLine("");
            XtraMessageBox.Show(str.ToString(), "Quick help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        };

        // The list is fixed text and does not follow extensions.yaml, so editing that file does
        // not change this box.
        btnFormats.ItemClick += (ss, ee) =>
        {
            var str = new StringBuilder();
            str.AppendLine("Supported formats");
            str.AppendLine("");
            str.AppendLine(".doc/.docx, .xls/.xlsx/.xlsm, .txt/.log, .csv, .rtf, .otd, .htm/.html, .mht, .pdf");
            str.AppendLine("");
            str.AppendLine("");
            str.AppendLine("All other formats will be displayed in a hex editor");
            XtraMessageBox.Show(str.ToString(), "Supported formats", MessageBoxButtons.OK, MessageBoxIcon.Information);
        };

        // Picks a single file, starting in the user's Desktop folder.
        btnOpen.ItemClick += (ss, ee) =>
        {
            using var od = new OpenFileDialog();
            od.Multiselect = false;
            od.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (od.ShowDialog() == DialogResult.OK)
            {
                LoadFile(od.FileName);
            }
        };

        btnExit.ItemClick += (ss, ee) =>
        {
            Close();
        };

        // Writes HKCU\Software\Classes\*\shell\EZViewer, which needs no administrator rights and
        // applies to every file type. The default value of that key is the menu caption, and the
        // '&' makes E its access key.
        btnAddContext.ItemClick += (ss, ee) =>
        {
            var currentUser = Registry.CurrentUser.CreateSubKey(@"Software\Classes\*", true);
            var shell = currentUser.OpenSubKey("shell", true);
            // makesure shell exists
            if (shell == null)
            {
                // The key is opened again with write access, so the CreateSubKey call below can
                // run on it.
                currentUser.CreateSubKey("shell");
                shell = currentUser.OpenSubKey("shell", true);
            }

            var ezViewer = shell.OpenSubKey("EZViewer", true);
            if (ezViewer == null)
            {
                ezViewer = shell.CreateSubKey("EZViewer");
            }

            ezViewer.SetValue("", "Open with &EZViewer", RegistryValueKind.String);

            // CreateSubKey also opens an existing "command" key, so running this again overwrites
            // the command rather than failing.
            var command = ezViewer.CreateSubKey("command");

            // Explorer puts the clicked file's path in place of %1. For an executable in
            // C:\Apps\EZViewer this gives "C:\Apps\EZViewer\EZViewer.exe" "%1", and Shown then
            // receives that path as args[1].
            var cmd = "\"" + Path.Combine(_baseDirectory, "EZViewer.exe") + "\" \"%1\"";


            command.SetValue("", cmd, RegistryValueKind.String);



            command.Close();
            ezViewer.Close();
            shell.Close();
            currentUser.Close();

            XtraMessageBox.Show("Context menu option added!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

        };

        // Classes\* is opened read-only; only "shell" and "EZViewer" need write access, because
        // the deletes run on them.
        btnRemoveContext.ItemClick += (ss, ee) =>
        {
            var currentUser = Registry.CurrentUser.OpenSubKey(@"Software\Classes\*");
            var shell = currentUser?.OpenSubKey("shell", true);
            var ezViewer = shell?.OpenSubKey("EZViewer", true);
            if (ezViewer == null)
            {
                XtraMessageBox.Show("Context menu option does not exist!", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ezViewer.GetSubKeyNames().Any(t => t.Equals("command")))
            {
                // The "command" child has to go first, since RegistryKey.DeleteSubKey throws on a
                // key that still has subkeys.
                ezViewer.DeleteSubKey("command");
            }

            ezViewer.Close();

            if (shell.GetSubKeyNames().Any(t => t.Equals("EZViewer", StringComparison.OrdinalIgnoreCase)))
            {
                // With its only child gone, the EZViewer key itself can now be deleted.
                shell.DeleteSubKey("EZViewer");
            }


            shell.Close();
            currentUser.Close();

            XtraMessageBox.Show("Context menu option removed!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

        };

        btnAbout.ItemClick += (ss, ee) =>
        {
            var about = new About();
            // Modal, so the main form waits until the About box closes.
            about.ShowDialog();
        };

        Shown += (ss, ee) =>
        {
            // args[0] is the executable path, and args[1] is the file passed in, for example by
            // the context-menu command. Shown fires after Load, so _extensions is ready before
            // this load.
            var args = Environment.GetCommandLineArgs();
            if (args.Length <= 1)
            {
                return;
            }

            LoadFile(args[1]);

        };


    }


    /// <summary>
    /// Clears the panel, picks a viewer from the extension sets in the order text, spreadsheet,
    /// PDF, image, and otherwise falls back to raw hex. If any step in the try block throws, the
    /// catch block disposes whatever was added and shows the file in hex instead.
    /// </summary>
    private void LoadFile(string fileName)
    {
        activeFile = fileName;
        Text =$"{Application.ProductName} v{Application.ProductVersion.Split('+')[0]} - {Path.GetFileName(activeFile)}";
        panel.UseWaitCursor = true;
        Cursor = Cursors.WaitCursor;
        // "C:\docs\Notes.TXT" gives "TXT". A name without an extension gives an empty string,
        // which falls through to the hex view unless a category lists an empty entry.
        var ext = Path.GetExtension(fileName)?.ToUpperInvariant().Replace(".", "");
        txtOpenFile.Caption = fileName;
        // Removes and disposes the previous viewer. With the DoEvents below, the empty panel and
        // wait cursor paint before a slow load.
        foreach (var viewer in panel.Controls.Cast<Control>().ToArray())
        {
            viewer.Dispose();
        }

        panel.Controls.Clear();
        Application.DoEvents();
        // Enabled for the rich, PDF and image viewers; both hex paths disable it again, since the
        // file is already shown as hex.
        btnHexView.Enabled = true;
        try
        {
            if (_extensions.Text.Contains(ext))
            {
                var rtf = new RichEditControl();
                rtf.ReadOnly = true;

                rtf.DragOver += (ss, ee) =>
                {
                    ee.Effect = DragDropEffects.Move;
                };
                rtf.DragDrop += DragDropEvt;

                rtf.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
                rtf.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
                rtf.Dock = DockStyle.Fill;
                // The control is added to the panel before LoadDocument, so a load that throws
                // leaves it in the panel, where the catch block disposes it.
                panel.Controls.Add(rtf);
                rtf.LoadDocument(fileName);
            }
            else if (_extensions.Spreadsheet.Contains(ext))
            {
                var xlsx = new SpreadsheetControl();
                xlsx.Dock = DockStyle.Fill;

                // The spreadsheet is kept read-only in three ways: these capability flags, the
                // cancelled events below, and the trimmed context menu.
                xlsx.Options.Behavior.Worksheet.Delete = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Worksheet.Insert = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Worksheet.Rename = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Worksheet.Hide = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Protection.ProtectSheet = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Column.Delete = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Column.Insert = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Cut = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Paste = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Row.Delete = DocumentCapability.Disabled;
                xlsx.Options.Behavior.Row.Insert = DocumentCapability.Disabled;

                xlsx.DragOver += (ss, ee) =>
                {
                    ee.Effect = DragDropEffects.Move;
                };
                xlsx.DragDrop += DragDropEvt;
                // Cancelling CellBeginEdit stops any in-place editing, including typing into a
                // cell.
                xlsx.CellBeginEdit += (ss, ee) =>
                {
                    ee.Cancel = true;
                };

                xlsx.ColumnsRemoving += (ss, ee) =>
                {
                    ee.Cancel = true;
                };

                xlsx.ColumnsInserting += (ss, ee) =>
                {
                    ee.Cancel = true;
                };

                xlsx.RowsRemoving += (ss, ee) =>
                {
                    ee.Cancel = true;
                };

                xlsx.RowsInserting += (ss, ee) =>
                {
                    ee.Cancel = true;
                };

                xlsx.PopupMenuShowing += (ss, ee) =>
                {
                    // Removes the context-menu entries that would change cells, rows, columns,
                    // sheets, comments or hyperlinks.
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.FormatClearContentsContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.InsertSheetRows);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.RemoveSheetRows);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.CutSelection);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.PasteSelection);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.PasteCopiedRange);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.ReviewInsertCommentContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.ReviewEditCommentContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.EditHyperlinkContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.InsertHyperlinkContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.InsertSheetColumnsContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.InsertSheetContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.InsertSheetRowsContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.RemoveSheetColumnsContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.RemoveSheetContextMenuItem);
                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.RemoveSheetRowsContextMenuItem);

                    ee.Menu.RemoveMenuItem(Commands.SpreadsheetCommandId.MoveOrCopySheetContextMenuItem);
                };

                panel.Controls.Add(xlsx);
                xlsx.LoadDocument(fileName);

            }
            else if (_extensions.Pdf.Contains(ext))
            {
                var pdf = new PdfViewer();
                pdf.Dock = DockStyle.Fill;
                pdf.DragOver += (ss, ee) =>
                {
                    ee.Effect = DragDropEffects.Move;
                };
                pdf.DragDrop += DragDropEvt;
                panel.Controls.Add(pdf);
                pdf.LoadDocument(fileName);
            }
            else
            {
                if (_extensions.Image.Contains(ext))
                {
                    // Squeeze shrinks images larger than the panel to fit and keeps smaller ones
                    // at their own size; Ctrl plus the mouse wheel zooms, as Quick help says.
                    var pict = new DevExpress.XtraEditors.PictureEdit();
                    pict.Properties.AllowZoomOnMouseWheel = DefaultBoolean.True;
                    pict.Properties.ReadOnly = true;
                    pict.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;

                    pict.Dock = DockStyle.Fill;
                    pict.DragOver += (ss, ee) =>
                    {
                        ee.Effect = DragDropEffects.Move;
                    };
                    pict.DragDrop += DragDropEvt;
                    panel.Controls.Add(pict);
                    // GDI+ reads the stream for the image's lifetime, so it is a copy left open.
                    var bmpTemp = new MemoryStream(File.ReadAllBytes(fileName));
                    pict.Image = System.Drawing.Image.FromStream(bmpTemp);
                }
                else
                {
                    btnHexView.Enabled = false;
                    var rawHexViewer = new HexEditorControl.HexViewer(null, 0, 0);
                    rawHexViewer.Dock = DockStyle.Fill;
                    rawHexViewer.DragOver += (ss, ee) =>
                    {
                        ee.Effect = DragDropEffects.Move;
                    };
                    rawHexViewer.DragDrop += DragDropEvt;
                    panel.Controls.Add(rawHexViewer);

                    // The whole file is read into memory at once and handed to the viewer.
                    rawHexViewer.UpdateRawBytes(File.ReadAllBytes(fileName), 0, 0);


                }

            }




        }
        catch (Exception ex)
        {
            // A viewer added before the exception may be partly loaded, so it is disposed before
            // the hex fallback takes its place.
            foreach (var viewer in panel.Controls.Cast<Control>().ToArray())
            {
                viewer.Dispose();
            }

            panel.Controls.Clear();
            XtraMessageBox.Show("Error loading file: " + ex.Message + "\r\n\r\nDefaulting to Hex view", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            btnHexView.Enabled = false;
            // Builds the same hex viewer as the unknown-extension branch, with its own drag
            // handlers.
            var rawHexViewer = new HexEditorControl.HexViewer(null, 0, 0);
            rawHexViewer.Dock = DockStyle.Fill;
            rawHexViewer.DragOver += (ss, ee) =>
            {
                ee.Effect = DragDropEffects.Move;
            };
            rawHexViewer.DragDrop += DragDropEvt;
            panel.Controls.Add(rawHexViewer);

            try
            {
                // A path that cannot be read at all, such as a folder, leaves the hex view empty.
                rawHexViewer.UpdateRawBytes(File.ReadAllBytes(fileName), 0, 0);
            }
            catch (Exception)
            {
                // ignored; the box above showed why
            }
        }

        // Reached on both the success and error paths, so the wait cursor is always cleared.
        panel.UseWaitCursor = false;
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Shared drop handler for every viewer control LoadFile creates, so a drop on the current
    /// viewer replaces it with the new file.
    /// </summary>
    private void DragDropEvt(object sender, DragEventArgs e)
    {
        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
        // Data without files, or an empty drop list, is ignored; otherwise only the first path
        // loads.
        if (files == null || files.Length == 0)
        {
            return;
        }

        LoadFile(files.First());


    }
}
