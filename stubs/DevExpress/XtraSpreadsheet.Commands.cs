// Stand-in for DevExpress.XtraSpreadsheet.Commands, which no package registry serves.
namespace DevExpress.XtraSpreadsheet.Commands;

public enum SpreadsheetCommandId
{
    FormatClearContentsContextMenuItem,
    InsertSheetRows,
    RemoveSheetRows,
    CutSelection,
    PasteSelection,
    PasteCopiedRange,
    ReviewInsertCommentContextMenuItem,
    ReviewEditCommentContextMenuItem,
    EditHyperlinkContextMenuItem,
    InsertHyperlinkContextMenuItem,
    InsertSheetColumnsContextMenuItem,
    InsertSheetContextMenuItem,
    InsertSheetRowsContextMenuItem,
    RemoveSheetColumnsContextMenuItem,
    RemoveSheetContextMenuItem,
    RemoveSheetRowsContextMenuItem,
    MoveOrCopySheetContextMenuItem
}
