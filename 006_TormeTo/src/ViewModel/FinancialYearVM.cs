/*
 * Holds start and end date pairs for the current and previous financial year and month. Nothing
 * here checks that a start comes before its end.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace TormeTo.ViewModel
{
    public class FinancialYearVM
    {
        public FinancialStartEnd LastYear { get; set; }
        public FinancialStartEnd ThisYear { get; set; }
        public MonthStartEnd ThisMonth { get; set; }
        public MonthStartEnd LastMonth { get; set; }
    }

    public class FinancialStartEnd
    {
        public DateTime FinancialStartDate { get; set; }
        public DateTime FinancialEndDate { get; set; }

    }
}
