/*
 * Two enums whose explicit values start at 1, so the default zero value matches no member.
 */
namespace TormeTo.ViewModel
{
    public enum ExportCustomDashboardType
    {
        PDF = 1,
        Excel = 2
    }

    public enum CustomDashboardWidgetAction
    {
        Update = 1,
        Delete = 2
    }
}
