// Stand-in for DevExpress.XtraPdfViewer, which no package registry serves: a read-only text box
// showing each page's text in page order, read by PdfPig.
using System.Linq;
using System.Windows.Forms;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace DevExpress.XtraPdfViewer;

public class PdfViewer : TextBox
{
    public PdfViewer()
    {
        Multiline = true;
        ReadOnly = true;
        ScrollBars = ScrollBars.Vertical;
        AllowDrop = true;
    }

    public void LoadDocument(string fileName)
    {
        using var document = PdfDocument.Open(fileName);
        Text = string.Join("\n\n", document.GetPages().Select(page => ContentOrderTextExtractor.GetText(page)));
        Select(0, 0);
    }
}
