using System.Data;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One worksheet of an Excel export: the table, its sheet name, and where it is written (rows
    /// and columns skipped from the top left, and whether the column names go in a header row).
    /// </summary>
    public class DataTableViewModel
    {
        public DataTable Table { get; set; }
        public string SheetName { get; set; }
        public int StartRow { get; set; }
        public int StartColumn { get; set; }
        public bool ShowHeader { get; set; }

        public DataTableViewModel() { }

        public DataTableViewModel(DataTable table, string sheetName, int startRow = 0, int startColumn = 0, bool showHeader = true)
        {
            Table = table;
            SheetName = sheetName;
            StartRow = startRow;
            StartColumn = startColumn;
            ShowHeader = showHeader;
        }
    }
}
