/*
 * Exposes FAQ texts as static get-only properties whose names match their FAQ_ resource keys one
 * for one. Each getter returns the Language.Resources.Language property again on every read, with
 * nothing cached.
 */
namespace TormeTo.Helper
{
    public static class LanguageFAQ
    {
        public static string FAQ_AddCounter
        {
            get { return Language.Resources.Language.FAQ_AddCounter; }
        }

        public static string FAQ_ChangeCounterName
        {
            get { return Language.Resources.Language.FAQ_ChangeCounterName; }
        }

        public static string FAQ_UpgradeFirmware
        {
            get { return Language.Resources.Language.FAQ_UpgradeFirmware; }
        }

        public static string FAQ_CounterRelocation
        {
            get { return Language.Resources.Language.FAQ_CounterRelocation; }
        }
    }
}
