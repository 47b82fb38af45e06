/*
 * xUnit tests that drive the main form in this process: files are opened through its protected
 * drag-drop handler, menu items are found by name or text and clicked, and modal boxes are
 * answered from a timer. Two tests instead start the program under mono and find its windows with
 * xdotool, so they need an X display. Each test gets a new temp work folder, and Dispose removes
 * it and the settings file beside the assembly. Parallel runs are off, which matters because every
 * test shares that settings file, the open-forms list, the registry key and the static
 * look-and-feel default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using HexEditorControl;
using Microsoft.Win32;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EZViewer.Tests;

// Each test drives Main as Program creates it; modal boxes are answered by a timer.
public class MainTests : IDisposable
{
    /// <summary>
    /// Folder of Main's assembly; Start writes EZViewer.settings here and checks that Main's bounds
    /// follow it.
    /// </summary>
    private static readonly string Dir = Path.GetDirectoryName(typeof(Main).Assembly.Location);
    private readonly string _settings = Path.Combine(Dir, "EZViewer.settings");
    /// <summary>
    /// xUnit builds a new instance for each test, so every test has its own random temp folder and
    /// no file carries over.
    /// </summary>
    private readonly string _work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    /// <summary>
    /// Processes started through Mono; Dispose kills any still running.
    /// </summary>
    private readonly List<Process> _processes = new();
    private Main _main;

    public void Dispose()
    {
        // Only processes still alive are killed, since Kill on one that has exited throws.
        foreach (var process in _processes.Where(process => !process.HasExited))
        {
            process.Kill();
        }

        // ToList takes a copy because disposing a form removes it from OpenForms while the loop
        // runs; this also disposes a HexView that was hidden, not closed.
        foreach (var form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }

        Application.DoEvents();

        // File.Delete does nothing when the file is absent, so tests that never save settings get
        // through here as well.
        File.Delete(_settings);
        Directory.Delete(_work, true);
    }

    [Fact]
    public void Start()
    {
        Run();
        Assert.Equal(new[] { "File", "Tools", "Help" }, _main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
        Assert.Equal("Drag and drop a file or use the File menu to load a file", Item("txtOpenFile").Text);
        Assert.False(Item("btnHexView").Enabled);
        Assert.Matches(@"^EZViewer v[0-9.]+$", _main.Text);

        _main.Dispose();
        // With saved width, height and location the restarted window must take exactly these
        // bounds.
        File.WriteAllLines(_settings, new[] { "MainWidth=700", "MainHeight=500", "locationX=10", "locationY=20" });
        Run();
        Assert.Equal(new Rectangle(10, 20, 700, 500), _main.Bounds);

        _main.Dispose();
        // With a negative saved X, and no saved size, the window must come up at 800 by 600.
        File.WriteAllLines(_settings, new[] { "locationX=-1", "locationY=20" });
        Run();
        Assert.Equal(new Size(800, 600), _main.Size);
    }

    [Fact]
    public void ExtensionsFileMissingShowsErrorAndExits()
    {
        var dir = Directory.CreateDirectory(Path.Combine(_work, "app")).FullName;
        // Copies every build file except extensions.yaml, so the copy of EZViewer.exe starts
        // without its extensions list.
        foreach (var file in Directory.GetFiles(Dir).Where(file => !file.EndsWith("extensions.yaml")))
        {
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        }

        var process = Mono(Path.Combine(dir, "EZViewer.exe"));
        var box = WaitForWindow("Error loading extentions file");
        // No main window may be visible while the error box is up.
        Assert.Equal("", Xdotool("search --onlyvisible --name \"^EZViewer v\""));
        Xdotool($"windowfocus --sync {box} key Return");
        Assert.True(process.WaitForExit(10000));
        // After the box is closed with Return, the process must end within 10 seconds with exit
        // code 255.
        Assert.Equal(255, process.ExitCode);
    }

    [Fact]
    public void OpenFromFileMenu()
    {
        var file = Write("open.bin", "abc");
        Run();
        // The timer ticks on the UI thread inside the file dialog's modal loop; it types the path
        // into the dialog's focused ComboBox and clicks its accept button, and later ticks find no
        // modal form and do nothing.
        using var timer = new System.Windows.Forms.Timer { Interval = 200, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (dialog?.ActiveControl is ComboBox name)
            {
                name.Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            }
        };
        Item("btnOpen").PerformClick();
        Assert.Equal(file, Item("txtOpenFile").Text);
        Assert.EndsWith(" - open.bin", _main.Text);
        // A .bin file must open in exactly one hex viewer.
        Assert.Single(All(_main).OfType<HexViewer>());
    }

    [Fact]
    public void OpenFromCommandLine()
    {
        var file = Write("argument.bin", "abc");
        // The program gets the file as its real command-line argument, and its window title must
        // end with the file name.
        Mono($"{Path.Combine(Dir, "EZViewer.exe")} {file}");
        WaitForWindow("^EZViewer v[0-9.]+ - argument.bin$");
    }

    [Fact]
    public void DropOnWindowAndOnViewer()
    {
        Run();
        Drop(_main, Write("first.txt", "first"));
        var first = All(_main).OfType<RichEditControl>().Single();
        // Two paths dropped on the viewer itself: only the first opens, the old viewer is disposed
        // and a hex viewer replaces it.
        Drop(first, Write("second.bin", "second"), "third.txt");
        Assert.EndsWith("second.bin", Item("txtOpenFile").Text);
        Assert.True(first.IsDisposed);
        var viewer = All(_main).OfType<HexViewer>().Single();

        // Text with no file paths, dropped on the form or on the viewer, must leave the open file
        // unchanged.
        Drop(_main, new DataObject(DataFormats.Text, "words"));
        Drop(viewer, new DataObject(DataFormats.Text, "words"));
        Assert.EndsWith("second.bin", Item("txtOpenFile").Text);
    }

    [Fact]
    public void Exit()
    {
        Run();
        // Answered No, the exit question leaves the window shown, yet the settings file already
        // holds the hex window's width.
        Assert.Contains("Are you sure you want to exit?", Answer(Item("btnExit").PerformClick, DialogResult.No));
        Assert.True(_main.Visible);
        Assert.Contains("HexWidth=", File.ReadAllText(_settings));
        Answer(Item("btnExit").PerformClick, DialogResult.Yes);
        Assert.False(_main.Visible);
    }

    [Fact]
    public void TextDocuments()
    {
        var docx = Path.Combine(_work, "text.docx");
        // A minimal DOCX holding only word/document.xml, the one part RichEditControl reads; the
        // second paragraph is split over two runs, which must join into Second.
        using (var zip = ZipFile.Open(docx, ZipArchiveMode.Create))
        using (var part = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
        {
            part.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>" +
                       "<w:p><w:r><w:t>First</w:t></w:r></w:p><w:p><w:r><w:t>Sec</w:t></w:r><w:r><w:t>ond</w:t></w:r></w:p></w:body></w:document>");
        }

        Run();
        Drop(_main, docx);
        var document = All(_main).OfType<RichEditControl>().Single();
        Assert.True(document.ReadOnly);
        // Paragraphs are joined with a single newline, and the control must be read-only.
        Assert.Equal("First\nSecond", document.Text);

        Drop(_main, Write("text.rtf", @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 plain {\b bold}\par}"));
        document = All(_main).OfType<RichEditControl>().Single();
        Assert.StartsWith("plain bold", document.Text);
        // "plain " is 6 characters, so offset 6 with length 4 selects exactly "bold", which must
        // keep its bold font.
        document.Select(6, 4);
        Assert.True(document.SelectionFont.Bold);
    }

    [Fact]
    public void SpreadsheetEditsAreRefused()
    {
        Run();
        Drop(_main, Write("sheet.csv", "name,qty\napple,3\npear,5\n"));
        var sheet = All(_main).OfType<SpreadsheetControl>().Single();
        // The CSV header line is row 0 as ordinary cells, so apple,3 is row 1, and its values come
        // as strings.
        Assert.Equal(new object[] { "apple", "3" }, sheet.Rows[1].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));

        sheet.CurrentCell = sheet[0, 1];
        // BeginEdit returning false shows that the cell can't enter edit mode.
        Assert.False(sheet.BeginEdit(true));
        sheet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        sheet.Rows[1].Selected = true;
        // Delete goes through the protected OnKeyDown like a real key press; afterwards header,
        // apple and pear must all remain, so the removal was refused.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new object[] { new KeyEventArgs(Keys.Delete) });
        Assert.Equal(3, sheet.Rows.Count);
    }

    [Fact]
    public void PdfPagesText()
    {
        var builder = new PdfDocumentBuilder();
        var font = builder.AddStandard14Font(Standard14Font.Helvetica);
        // Builds a two-page PDF with PdfPig's writer, one line of Helvetica text on each page.
        builder.AddPage(PageSize.A4).AddText("First page", 12, new PdfPoint(50, 700), font);
        builder.AddPage(PageSize.A4).AddText("Second page", 12, new PdfPoint(50, 700), font);
        var pdf = Path.Combine(_work, "pages.pdf");
        File.WriteAllBytes(pdf, builder.Build());

        Run();
        Drop(_main, pdf);
        // Newlines are replaced because pages are joined with blank lines and the regex dot
        // doesn't match a newline by default.
        Assert.Matches("First page.*Second page", All(_main).OfType<PdfViewer>().Single().Text.Replace("\n", " "));
    }

    [Fact]
    public void ImageIsSqueezedToFit()
    {
        var png = Path.Combine(_work, "wide.png");
        // A 4000 by 1000 all-red PNG, four times wider than it is high.
        using (var bitmap = new Bitmap(4000, 1000))
        {
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Red);
            }

            bitmap.Save(png, ImageFormat.Png);
        }

        Run();
        Drop(_main, png);
        var picture = All(_main).OfType<PictureEdit>().Single();
        using var shown = new Bitmap(picture.Width, picture.Height);
        picture.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
        // Squeeze scales by the smallest of 1, width ratio and height ratio; in an 800 by 400
        // control that is min(1, 0.2, 0.4) = 0.2, a 800 by 200 band from y 100 to 300, so the
        // centre is red and y 2 is not.
        Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(shown.Width / 2, shown.Height / 2).ToArgb());
        Assert.NotEqual(Color.Red.ToArgb(), shown.GetPixel(shown.Width / 2, 2).ToArgb());
    }

    [Fact]
    public void HexFallback()
    {
        Run();
        Drop(_main, Write("data.bin", "AB"));
        Assert.StartsWith("00000000  41 42 ", All(_main).OfType<HexViewer>().Single().Text);
        // The Hex view button stays disabled while the file is already shown in the hex viewer.
        Assert.False(Item("btnHexView").Enabled);

        // A .pdf that fails to parse shows an error box and falls back to the hex viewer showing
        // its raw bytes.
        var seen = Answer(() => Drop(_main, Write("broken.pdf", "AB")));
        Assert.Contains("Error loading file: ", seen);
        Assert.StartsWith("00000000  41 42 ", All(_main).OfType<HexViewer>().Single().Text);
        Assert.False(Item("btnHexView").Enabled);

        // A folder can't be read either: after the error the hex viewer is left empty and the
        // cursor must be back to default.
        Assert.Contains("Error loading file: ", Answer(() => Drop(_main, _work)));
        Assert.Equal("", All(_main).OfType<HexViewer>().Single().Text);
        Assert.Equal(Cursors.Default, _main.Cursor);
    }

    [Fact]
    public void HexWindowIsReusedWithItsBounds()
    {
        // HexView's constructor applies these saved bounds; because closing only hides it, Single
        // proves the second click reuses that window with new bytes and unchanged bounds.
        File.WriteAllLines(_settings, new[] { "HexWidth=500", "HexHeight=300", "HexLocationX=30", "HexLocationY=40" });
        Run();
        Drop(_main, Write("first.txt", "AB"));
        Item("btnHexView").PerformClick();
        Application.OpenForms.OfType<HexView>().Single().Close();
        Drop(_main, Write("second.txt", "CD"));
        Item("btnHexView").PerformClick();

        var window = Application.OpenForms.OfType<HexView>().Single();
        Assert.Equal("Hex view - second.txt", window.Text);
        Assert.StartsWith("00000000  43 44 ", All(window).OfType<HexViewer>().Single().Text);
        Assert.Equal(new Rectangle(30, 40, 500, 300), window.Bounds);
    }

    [Fact]
    public void SkinIsKeptForNextStart()
    {
        Run();
        Item("Office 2016 Dark").PerformClick();
        Assert.Equal("Office 2016 Dark", UserLookAndFeel.Default.ActiveSkinName);
        // Close raises the same exit question as the menu; once it is answered Yes the skin name
        // must be saved.
        Answer(_main.Close, DialogResult.Yes);

        // Resets the static skin so that the restart must restore it from the settings file, not
        // from memory.
        UserLookAndFeel.Default.SetSkinStyle("Basic");
        Run();
        Assert.Equal("Office 2016 Dark", UserLookAndFeel.Default.ActiveSkinName);
    }

    [Fact]
    public void ContextMenuAddAndRemove()
    {
        Run();
        var seen = Answer(Item("btnAddContext").PerformClick);
        // Adding must write the shell entry under the current user's classes for every file type,
        // quoting both the program path and the %1 file argument.
        using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\*\shell\EZViewer"))
        {
            Assert.Equal("Open with &EZViewer", key.GetValue(""));
            Assert.Equal($"\"{Path.Combine(Dir, "EZViewer.exe")}\" \"%1\"", key.OpenSubKey("command").GetValue(""));
        }

        seen += Answer(Item("btnRemoveContext").PerformClick);
        Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\Classes\*\shell\EZViewer"));
        seen += Answer(Item("btnRemoveContext").PerformClick);
        // The boxes' captions and texts in order; the second removal finds nothing and reports a
        // notice instead.
        Assert.Equal("Success: Context menu option added!\nSuccess: Context menu option removed!\nNotice: Context menu option does not exist!\n", seen);
    }

    [Fact]
    public void HelpBoxes()
    {
        Run();
        Assert.Contains("Zoom: Hold CTRL key and use the mouse wheel", Answer(Item("btnQuickHelp").PerformClick));
        Assert.Contains("All other formats will be displayed in a hex editor", Answer(Item("btnFormats").PerformClick));
        // About is a form, not a message box, so its text is its label's and its button's texts
        // joined by spaces.
        Assert.Matches("^About: EZViewer v[0-9.]+ OK", Answer(Item("btnAbout").PerformClick));
    }

    private string Write(string name, string text)
    {
        var path = Path.Combine(_work, name);
        File.WriteAllText(path, text);
        return path;
    }

    private static void Drop(Control target, params string[] paths)
    {
        // Packs the paths as a file-drop list, as Explorer gives them.
        Drop(target, new DataObject(DataFormats.FileDrop, paths));
    }

    private static void Drop(Control target, DataObject data)
    {
        // Calls the protected OnDragDrop by reflection, which raises DragDrop as a real drop
        // would, with no drag-enter step before it.
        var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
        typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { drop });
    }

    private Process Mono(string arguments)
    {
        // Needs mono on the PATH; the process is kept for Dispose to kill.
        var process = Process.Start("mono", arguments);
        _processes.Add(process);
        return process;
    }

    private static string Xdotool(string arguments)
    {
        // Standard output can be redirected only when UseShellExecute is false.
        using var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true, UseShellExecute = false });
        // For a search this is the matching window ids, or "" when no window matches.
        var output = process.StandardOutput.ReadToEnd().Trim();
        process.WaitForExit();
        return output;
    }

    private static string WaitForWindow(string title)
    {
        // Polls up to 100 times at 200 ms, about 20 seconds, before giving up with a
        // TimeoutException naming the title.
        for (var tries = 0; tries < 100; tries++)
        {
            var window = Xdotool($"search --onlyvisible --name \"{title}\"");
            if (window != "")
            {
                return window;
            }

            Thread.Sleep(200);
        }

        throw new TimeoutException(title);
    }

    private void Run()
    {
        _main = new Main();
        // Shown would open the test host's own arguments; OpenFromCommandLine runs the real
        // command line.
        typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(_main, true);
        _main.Show();
        // Lets the messages queued by Show run before the test goes on.
        Application.DoEvents();
    }

    private ToolStripItem Item(string nameOrText)
    {
        // Walks every ToolStrip in the form and its nested drop-down items, taking the first whose
        // Name or Text matches, so skin names work as well as item names; First throws if none
        // matches.
        return All(_main).OfType<ToolStrip>().SelectMany(strip => All(strip.Items))
            .First(item => item.Name == nameOrText || item.Text == nameOrText);
    }

    private static IEnumerable<Control> All(Control control)
    {
        // Depth first: each child comes before its own children.
        return control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));
    }

    private static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
    {
        // Only ToolStripMenuItem drop-downs are walked; other items give themselves alone.
        return items.Cast<ToolStripItem>().SelectMany(item => item is ToolStripMenuItem menu ? All(menu.DropDownItems).Prepend(item) : new[] { item });
    }

    // Runs act, answering each modal box it opens; returns the boxes' captions and texts.
    private static string Answer(Action act, DialogResult answer = DialogResult.OK)
    {
        // Ticks fire inside the modal loop of each box that act opens, since a modal box pumps
        // messages on this thread.
        var seen = "";
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
            {
                // A message box keeps its text in the private msgbox_text field; for any other
                // modal form the lookup gives null and its controls' texts are used.
                var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                seen += $"{box.Text}: {text ?? string.Join(" ", All(box).Select(control => control.Text))}\n";
                // Setting DialogResult on a modal form closes it, so act can go on.
                box.DialogResult = answer;
            }
        };
        timer.Start();
        // act runs synchronously, and boxes are answered only while it waits in them; the using
        // disposes the timer once act returns.
        act();
        return seen;
    }
}
