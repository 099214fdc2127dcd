/*
 * Supplies the labels and messages for an account edit form as static properties that forward to
 * Language.Resources.Language. Nothing is stored, and each getter re-reads its resource member on
 * every call. Many members read the same keys as FFRegister and FFUserSettings, such as
 * Others_Save, Others_Email and Message_DemoAccount. Changing one of those resources therefore
 * changes the text in all of these classes at once.
 */
using Language.Resources;
using TormeTo.Models;
using System.Web;
using System.Web.UI;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless; callers reference members as FFEdit.FFEdit_X.
    /// </summary>
    public static class FFEdit
    {
        public static string FFEdit_Edit { get { return Language.Resources.Language.Others_Edit; } }
        public static string FFEdit_PageAccess { get { return Language.Resources.Language.Message_PageAccess; } }
        public static string FFEdit_Accessiblebythisaccount { get { return Language.Resources.Language.Message_Accessiblebythisaccount; } }
        public static string FFEdit_Available { get { return Language.Resources.Language.Others_Available; } }
        public static string FFEdit_Page { get { return Language.Resources.Language.Others_Page; } }
        /// <summary>
        /// After an update the confirmation text comes from Message_Userupdated, where FFRegister
        /// uses Message_UserAdded.
        /// </summary>
        public static string FFEdit_Userupdated { get { return Language.Resources.Language.Message_Userupdated; } }
        public static string FFEdit_EditAccount { get { return Language.Resources.Language.Others_EditAccount; } }
        public static string FFEdit_Save { get { return Language.Resources.Language.Others_Save; } }
        public static string FFEdit_Branch { get { return Language.Resources.Language.Others_Branch; } }
        public static string FFEdit_Company { get { return Language.Resources.Language.Others_Company; } }
        public static string FFEdit_LanguageSelector { get { return Language.Resources.Language.Message_LanguageSelector; } }
        public static string FFEdit_LanguageProfile { get { return Language.Resources.Language.Message_LanguageProfile; } }
        public static string FFEdit_ConfirmPassword { get { return Language.Resources.Language.Message_ConfirmPassword; } }
        public static string FFEdit_Password { get { return Language.Resources.Language.Others_Password; } }
        public static string FFEdit_Login { get { return Language.Resources.Language.Others_Login; } }
        public static string FFEdit_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string FFEdit_Name { get { return Language.Resources.Language.Others_Name; } }
        public static string FFEdit_AccountType { get { return Language.Resources.Language.Others_AccountType; } }
        public static string FFEdit_Message { get { return Language.Resources.Language.Others_Message; } }
        public static string FFEdit_DemoAccount { get { return Language.Resources.Language.Message_DemoAccount; } }
        /// <summary>
        /// Shares Message_Confirmpassworddidnotmatchwithpassword with FFUserSettings; the key must
        /// keep exactly this casing for the getter to compile.
        /// </summary>
        public static string FFEdit_Confirmpassworddidnotmatchwithpassword { get { return Language.Resources.Language.Message_Confirmpassworddidnotmatchwithpassword; } }
        public static string FFEdit_Alert { get { return Language.Resources.Language.Others_Alert; } }
        /// <summary>
        /// Validation text from the Message_ group, read through the same key that FFRegister uses.
        /// </summary>
        public static string FFEdit_SelectAtLeast1SiteToBeAccessByThisUser { get { return Language.Resources.Language.Message_SelectAtLeast1SiteToBeAccessByThisUser; } }
        public static string FFEdit_Okay { get { return Language.Resources.Language.Others_Okay; } }
        public static string FFEdit_PleaseSelectAPage { get { return Language.Resources.Language.Message_PleaseSelectAPage; } }
    }
}
