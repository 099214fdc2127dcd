/*
 * Describes fields: a property's type, name, display name, option list and priority. It also holds
 * a filterable field with selector options, and a pairing of a field name with an integer index.
 */
using TormeTo.Models;
using System.Web;

namespace TormeTo.ViewModel
{
    public class PropertyViewModel
    {
        public string strPropertyType { get; set; }
        public string strField { get; set; }
        public string strDisplayField { get; set; }
        public string OptionList { get; set; }
        public int Priority { get; set; }
    }

    public class FilterableField
    {
        public string strField { get; set; }
        public string strDisplayField { get; set; }
        public string SelectorOptions { get; set; }
        public int Priority { get; set; }
    }

    public class FieldandIndexViewModel
    {
        public string strField { get; set; }
        public int intIndex { get; set; }
    }
}
