/*
 * Supplies the company registration texts as static get-only properties, each returning one
 * property of Language.Resources.Language on every read. The weekday entries are the same Day_
 * keys that CompanyOverview reads, so both classes return identical day names.
 */
namespace TormeTo.Helper
{
    public static class RegisterNewCompany
    {
        public static string RegisterNewCompany_LanguageProfile
        {
            get { return Language.Resources.Language.Message_LanguageProfile; }
        }

        public static string RegisterNewCompany_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }

        public static string RegisterNewCompany_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }

        public static string RegisterNewCompany_Saturday
        {
            get { return Language.Resources.Language.Day_Saturday; }
        }

        public static string RegisterNewCompany_Sunday
        {
            get { return Language.Resources.Language.Day_Sunday; }
        }

        public static string RegisterNewCompany_LanguageSelector
        {
            get { return Language.Resources.Language.Message_LanguageSelector; }
        }

        public static string RegisterNewCompany_DateFormat
        {
            get { return Language.Resources.Language.Others_DateFormat; }
        }

        /// <summary>
        /// Others_ddmmyyyy and Others_mmddyyyy are display texts fetched from resources. Nothing
        /// here passes them to date formatting or parses dates with them.
        /// </summary>
        public static string RegisterNewCompany_ddmmyyyy
        {
            get { return Language.Resources.Language.Others_ddmmyyyy; }
        }

        public static string RegisterNewCompany_mmddyyyy
        {
            get { return Language.Resources.Language.Others_mmddyyyy; }
        }

        public static string RegisterNewCompany_StartofFinancialWeek
        {
            // Message_StartofFinancialWeek is only a text; which weekday starts the week is not
            // stored or decided in this class.
            get { return Language.Resources.Language.Message_StartofFinancialWeek; }
        }
    }
}
