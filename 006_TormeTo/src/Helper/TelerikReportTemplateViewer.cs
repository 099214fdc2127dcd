/*
 * Supplies the report template's main title by reading Title_TelerikReportTemplate on every
 * access.
 */
namespace TormeTo.Helper
{
    public static class TelerikReportTemplateViewer
    {
        public static string TelerikReportTemplate_MainTitle
        {
            get
            {
                return Language.Resources.Language.Title_TelerikReportTemplate;
            }
        }
    }
}
