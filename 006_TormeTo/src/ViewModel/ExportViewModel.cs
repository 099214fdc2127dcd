using System.Text.RegularExpressions;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One exported column (DBColumnName read AS DisplayColumnName), and the outcome of an export
    /// (the written file's path, or the error).
    /// </summary>
    public class ExportViewModel
    {
        public string DBColumnName { get; set; }
        public string DisplayColumnName { get; set; }
        public bool IsSuccessful { get; set; }
        public string ExportedPath { get; set; }
        public string ErrorMessage { get; set; }

        public ExportViewModel() { }

        public ExportViewModel(string dbColumnName, string displayColumnName)
        {
            DBColumnName = dbColumnName;
            DisplayColumnName = displayColumnName;
        }

        public static ExportViewModel Create(string dbColumnName, string displayColumnName = null)
        {
            return new ExportViewModel(dbColumnName, displayColumnName ?? dbColumnName);
        }

        /// <summary>The display name is the property name split before each capital: "SiteName" gives "Site Name".</summary>
        public static ExportViewModel CreateWithSpace(string dbColumnName)
        {
            return new ExportViewModel(dbColumnName, Regex.Replace(dbColumnName, "(?<=[a-z0-9])(?=[A-Z])", " "));
        }
    }
}
