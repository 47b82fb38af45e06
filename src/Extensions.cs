using System.Collections.Generic;

namespace EZViewer;

/// <summary>
/// The lists of extensions.yaml, by the viewer that shows them.
/// </summary>
public class Extensions
{
    public HashSet<string> Text { get; set; }
    public HashSet<string> Spreadsheet { get; set; }
    public HashSet<string> Pdf { get; set; }
    public HashSet<string> Image { get; set; }
}
