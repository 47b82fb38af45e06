// Stand-in for the HexEditorControl hex viewer, which no package registry serves: a read-only,
// fixed-width text box showing bytes as a hex dump, one row each 16 bytes.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace HexEditorControl;

public class HexViewer : TextBox
{
    // "00000000  " + 16 x "00 " + " " + 16 characters + line break; every row but the last is this long.
    private const int RowLength = 10 + 16 * 3 + 1 + 16 + 1;

    public HexViewer(byte[] data, int offset, int length)
    {
        Multiline = true;
        ReadOnly = true;
        WordWrap = false;
        HideSelection = false;
        ScrollBars = ScrollBars.Both;
        Font = new Font(FontFamily.GenericMonospace, 9);
        AllowDrop = true;
        if (data != null)
        {
            UpdateRawBytes(data, offset, length);
        }
    }

    /// <summary>
    /// Shows data and selects the bytes from offset to offset + length; a length of 0 selects nothing.
    /// </summary>
    public void UpdateRawBytes(byte[] data, int offset, int length)
    {
        var text = new StringBuilder();
        for (var row = 0; row < data.Length; row += 16)
        {
            var count = Math.Min(16, data.Length - row);
            text.Append(row.ToString("X8")).Append("  ");
            for (var i = 0; i < 16; i++)
            {
                text.Append(i < count ? data[row + i].ToString("X2") + " " : "   ");
            }

            text.Append(' ');
            for (var i = 0; i < count; i++)
            {
                text.Append(data[row + i] is >= 32 and < 127 ? (char)data[row + i] : '.');
            }

            text.Append('\n');
        }

        Text = text.ToString();
        Select(0, 0);
        if (length > 0)
        {
            var last = offset + length - 1;
            var start = offset / 16 * RowLength + 10 + offset % 16 * 3;
            Select(start, last / 16 * RowLength + 10 + last % 16 * 3 + 2 - start);
        }
    }
}
