/*
 * Provides the text for a user settings page covering profile details, password change, company
 * logo upload and reseller ID validation. Each static property forwards to one member of
 * Language.Resources.Language. Every getter reads its resource on each access, and the class keeps
 * no state. Related messages sit side by side: the wait, saving and validating texts, then the
 * success and error captions with their detail lines.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Declared as a non-static class, unlike the other helpers, but every member is static. An
    /// instance adds nothing, and callers use FFUserSettings.FFUserSettings_X.
    /// </summary>
    public class FFUserSettings
    {
        public static string FFUserSettings_Company { get { return Language.Resources.Language.Others_Company; } }
        public static string FFUserSettings_Edit { get { return Language.Resources.Language.Others_Edit; } }
        public static string FFUserSettings_DemoAccount { get { return Language.Resources.Language.Message_DemoAccount; } }
        public static string FFUserSettings_Confirmpassworddidnotmatchwithpassword { get { return Language.Resources.Language.Message_Confirmpassworddidnotmatchwithpassword; } }
        public static string FFUserSettings_CompanyName { get { return Language.Resources.Language.Message_CompanyName; } }
        public static string FFUserSettings_Done { get { return Language.Resources.Language.Others_Done; } }
        public static string FFUserSettings_AccessibleStores { get { return Language.Resources.Language.Message_AccessibleStores; } }
        public static string FFUserSettings_Change { get { return Language.Resources.Language.Others_Change; } }
        public static string FFUserSettings_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string FFUserSettings_Password { get { return Language.Resources.Language.Others_Password; } }
        public static string FFUserSettings_SaveProfile { get { return Language.Resources.Language.Message_SaveProfile; } }
        public static string FFUserSettings_LanguageSelector { get { return Language.Resources.Language.Message_LanguageSelector; } }
        /// <summary>
        /// This tooltip comes from the Tooltips_ group, while the two PNG messages further down
        /// come from Message_.
        /// </summary>
        public static string FFUserSettings_PNGfileformat { get { return Language.Resources.Language.Tooltips_PNGfileformat; } }
        public static string FFUserSettings_ResellerID { get { return Language.Resources.Language.Message_ResellerID; } }
        public static string FFUserSettings_Name { get { return Language.Resources.Language.Others_Name; } }
        public static string FFUserSettings_MyProfile { get { return Language.Resources.Language.Message_MyProfile; } }
        public static string FFUserSettings_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string FFUserSettings_Branch { get { return Language.Resources.Language.Others_Branch; } }
        public static string FFUserSettings_ConfirmPassword { get { return Language.Resources.Language.Message_ConfirmPassword; } }
        /// <summary>
        /// Reads Message_ProfileInfo on each access like its neighbours.
        /// </summary>
        public static string FFUserSettings_ProfileInfo { get {return Language.Resources.Language.Message_ProfileInfo; } }
        public static string FFUserSettings_PleaseselectonlyPNGimage { get { return Language.Resources.Language.Message_PleaseselectonlyPNGimage; } }
        public static string FFUserSettings_PleaseuploadaPNGfile { get { return Language.Resources.Language.Message_PleaseuploadaPNGfile; } }
        public static string FFUserSettings_Login { get { return Language.Resources.Language.Others_Login; } }
        public static string FFUserSettings_EdityourcompanyinfoandcompanyLogo { get { return Language.Resources.Language.Message_EdityourcompanyinfoandcompanyLogo; } }
        public static string FFUserSettings_ChangePassword { get { return Language.Resources.Language.Message_ChangePassword; } }
        public static string FFUserSettings_CompanyLogo { get { return Language.Resources.Language.Message_CompanyLogo; } }
        /// <summary>
        /// The property name starts in lower case, accessibletoallstores, matching the casing of
        /// the resource key exactly.
        /// </summary>
        public static string FFUserSettings_accessibletoallstores { get { return Language.Resources.Language.Message_accessibletoallstores; } }
        public static string FFUserSettings_Companylogouploaded { get { return Language.Resources.Language.Message_Companylogouploaded; } }
        /// <summary>
        /// The progress texts Message_PleaseWait, Message_SavingChanges and
        /// Message_ValidatingResellerID sit together here.
        /// </summary>
        public static string FFUserSettings_PleaseWait { get { return Language.Resources.Language.Message_PleaseWait; } }
        public static string FFUserSettings_SavingChanges { get { return Language.Resources.Language.Message_SavingChanges; } }
        public static string FFUserSettings_ValidatingResellerID { get { return Language.Resources.Language.Message_ValidatingResellerID; } }
        /// <summary>
        /// Others_Success is a generic caption, while Message_ResellerIDValid on the next line
        /// carries the detail.
        /// </summary>
        public static string FFUserSettings_Success { get { return Language.Resources.Language.Others_Success; } }
        public static string FFUserSettings_ResellerIDValid { get { return Language.Resources.Language.Message_ResellerIDValid; } }
        public static string FFUserSettings_Close { get { return Language.Resources.Language.Others_Close; } }
        /// <summary>
        /// Error caption from Others_Error, the same key that Statistics_Error reads.
        /// </summary>
        public static string FFUserSettings_Error { get { return Language.Resources.Language.Others_Error; } }
        /// <summary>
        /// Both the property and the key are spelled InvalildResellerID, so any reference to either
        /// must use that spelling.
        /// </summary>
        public static string FFUserSettings_InvalildResellerID { get { return Language.Resources.Language.Message_InvalildResellerID; } }
        public static string FFUserSettings_PleaseTryAgain { get { return Language.Resources.Language.Message_PleaseTryAgain; } }
        public static string FFUserSettings_ImageNotFound { get { return Language.Resources.Language.Message_ImageNotFound; } }
        /// <summary>
        /// The credential labels come from the Others_ group.
        /// </summary>
        public static string FFUserSettings_UserCredentials { get { return Language.Resources.Language.Others_UserCredentials; } }
        public static string FFUserSettings_CopyUserCredentials { get { return Language.Resources.Language.Others_CopyUserCredentials; } }
    }
}
