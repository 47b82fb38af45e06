// Stand-in for DevExpress.XtraRichEdit, which no package registry serves: a RichTextBox that shows
// RTF with its formatting, the paragraphs of DOCX and ODT, and other files' text as it stands.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.XtraRichEdit;

public enum RichEditRulerVisibility
{
    Auto,
    Visible,
    Hidden
}

public class RichEditControl : RichTextBox
{
    public RichEditControl()
    {
        AllowDrop = true;
    }

    public RichEditControlOptions Options { get; } = new();

    public void LoadDocument(string fileName)
    {
        switch (Path.GetExtension(fileName).ToUpperInvariant())
        {
            case ".RTF":
                LoadFile(fileName, RichTextBoxStreamType.RichText);
                break;
            case ".DOCX":
                Text = ReadParagraphs(fileName, "word/document.xml", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                break;
            case ".ODT":
                Text = ReadParagraphs(fileName, "content.xml", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                break;
            case ".DOC":
                throw new NotSupportedException("Binary Word documents can't be read");
            default:
                Text = File.ReadAllText(fileName);
                break;
        }
    }

    // The text of each paragraph of a zipped document's main part.
    private static string ReadParagraphs(string fileName, string part, XNamespace ns)
    {
        using var zip = ZipFile.OpenRead(fileName);
        using var stream = zip.GetEntry(part).Open();
        return string.Join("\n", XDocument.Load(stream).Descendants(ns + "p").Select(paragraph => paragraph.Value));
    }
}

public class RichEditControlOptions
{
    public RulerOptions HorizontalRuler { get; } = new();
    public RulerOptions VerticalRuler { get; } = new();
}

public class RulerOptions
{
    public RichEditRulerVisibility Visibility { get; set; }
}
