// Stand-in for DevExpress.XtraSpreadsheet, which no package registry serves: a DataGridView showing
// the first worksheet's cells, read by ExcelDataReader. The grid has no insert, no column removal
// and no context menu, so only RowsRemoving (Delete on a selected row) is ever raised.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet.Commands;
using ExcelDataReader;

namespace DevExpress.XtraSpreadsheet;

public enum DocumentCapability
{
    Default,
    Disabled,
    Enabled,
    Hidden
}

public class SpreadsheetControl : DataGridView
{
    public SpreadsheetControl()
    {
        AllowDrop = true;
        AllowUserToAddRows = false;
    }

    /// <summary>
    /// These behavior options are only stored and nothing in the grid reads them, while in
    /// DevExpress a Disabled capability blocks that action.
    /// </summary>
    public SpreadsheetControlOptions Options { get; } = new();

    public event CancelEventHandler ColumnsRemoving;
    public event CancelEventHandler ColumnsInserting;
    public event CancelEventHandler RowsRemoving;
    public event CancelEventHandler RowsInserting;
    public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

    public void LoadDocument(string fileName)
    {
        using var stream = File.OpenRead(fileName);
        using var reader = Path.GetExtension(fileName).Equals(".CSV", StringComparison.OrdinalIgnoreCase)
            ? ExcelReaderFactory.CreateCsvReader(stream)
            : ExcelReaderFactory.CreateReader(stream);
        ColumnCount = reader.FieldCount;
        for (var column = 0; column < ColumnCount; column++)
        {
            Columns[column].HeaderText = ColumnName(column);
        }

        while (reader.Read())
        {
            var values = new object[reader.FieldCount];
            for (var column = 0; column < values.Length; column++)
            {
                values[column] = reader.GetValue(column);
            }

            Rows.Add(values);
        }
    }

    protected override bool ProcessDataGridViewKey(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete && SelectedRows.Count > 0)
        {
            var removing = new CancelEventArgs();
            RowsRemoving?.Invoke(this, removing);
            if (removing.Cancel)
            {
                return true;
            }
        }

        return base.ProcessDataGridViewKey(e);
    }

    // A, B, ... Z, AA, AB, ...
    private static string ColumnName(int column)
    {
        return (column < 26 ? "" : ColumnName(column / 26 - 1)) + (char)('A' + column % 26);
    }
}

public class SpreadsheetControlOptions
{
    public SpreadsheetBehaviorOptions Behavior { get; } = new();
}

public class SpreadsheetBehaviorOptions
{
    public WorksheetBehaviorOptions Worksheet { get; } = new();
    public ProtectionBehaviorOptions Protection { get; } = new();
    public RowColumnBehaviorOptions Column { get; } = new();
    public RowColumnBehaviorOptions Row { get; } = new();
    public DocumentCapability Cut { get; set; }
    public DocumentCapability Paste { get; set; }
}

public class WorksheetBehaviorOptions
{
    public DocumentCapability Delete { get; set; }
    public DocumentCapability Insert { get; set; }
    public DocumentCapability Rename { get; set; }
    public DocumentCapability Hide { get; set; }
}

public class ProtectionBehaviorOptions
{
    public DocumentCapability ProtectSheet { get; set; }
}

public class RowColumnBehaviorOptions
{
    public DocumentCapability Delete { get; set; }
    public DocumentCapability Insert { get; set; }
}

public class PopupMenuShowingEventArgs : EventArgs
{
    public SpreadsheetPopupMenu Menu { get; } = new();
}

public class SpreadsheetPopupMenu
{
    // The grid shows no context menu, so there is nothing to remove.
    public void RemoveMenuItem(SpreadsheetCommandId commandId)
    {
    }
}
