/*
 * Holds the text for an account registration form, with each static property forwarding to one
 * member of Language.Resources.Language and nothing cached. The errors for an empty password,
 * username or email come from the ErrorMessage_ group. The empty-name and email-format messages
 * come from Message_ instead. Most field labels read the same Others_ keys as FFEdit, so the two
 * forms show identical text for those fields.
 */
using TormeTo.Models;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless; callers reference members as FFRegister.FFRegister_X.
    /// </summary>
    public static class FFRegister
    {
        public static string FFRegister_Register { get { return Language.Resources.Language.Others_Register; } }
        public static string FFRegister_DemoAccount { get { return Language.Resources.Language.Message_DemoAccount; } }
        public static string FFRegister_Message { get { return Language.Resources.Language.Others_Message; } }
        /// <summary>
        /// The three empty-input errors PasswordIsEmpty, UsernameIsEmpty and EmailIsEmpty map to
        /// ErrorMessage_ keys with the same suffix.
        /// </summary>
        public static string FFRegister_PasswordIsEmpty { get { return Language.Resources.Language.ErrorMessage_PasswordIsEmpty; } }
        public static string FFRegister_UsernameIsEmpty { get { return Language.Resources.Language.ErrorMessage_UsernameIsEmpty; } }
        public static string FFRegister_EmailIsEmpty { get { return Language.Resources.Language.ErrorMessage_EmailIsEmpty; } }
        public static string FFRegister_Pleaseenteravalidemailaddress { get { return Language.Resources.Language.Message_Pleaseenteravalidemailaddress; } }
        /// <summary>
        /// Unlike the three errors above, the empty-name text comes from the Message_ group.
        /// </summary>
        public static string FFRegister_Namecannotbeempty { get { return Language.Resources.Language.Message_Namecannotbeempty; } }
        public static string FFRegister_AccountType { get { return Language.Resources.Language.Others_AccountType; } }
        public static string FFRegister_Name { get { return Language.Resources.Language.Others_Name; } }
        public static string FFRegister_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string FFRegister_Login { get { return Language.Resources.Language.Others_Login; } }
        public static string FFRegister_Password { get { return Language.Resources.Language.Others_Password; } }
        public static string FFRegister_Company { get { return Language.Resources.Language.Others_Company; } }
        public static string FFRegister_Page { get { return Language.Resources.Language.Others_Page; } }
        public static string FFRegister_Branch { get { return Language.Resources.Language.Others_Branch; } }
        public static string FFRegister_Available { get { return Language.Resources.Language.Others_Available; } }
        public static string FFRegister_Accessiblebythisaccount { get { return Language.Resources.Language.Message_Accessiblebythisaccount; } }
        public static string FFRegister_PageAccess { get { return Language.Resources.Language.Message_PageAccess; } }
        public static string FFRegister_Save { get { return Language.Resources.Language.Others_Save; } }
        /// <summary>
        /// Success text after adding a user, from Message_UserAdded; FFEdit reads
        /// Message_Userupdated for the same step.
        /// </summary>
        public static string FFRegister_UserAdded { get { return Language.Resources.Language.Message_UserAdded; } }
        public static string FFRegister_AddNewAccount { get { return Language.Resources.Language.Message_AddNewAccount; } }
        public static string FFRegister_Alert { get { return Language.Resources.Language.Others_Alert; } }
        public static string FFRegister_SelectAtLeast1SiteToBeAccessByThisUser { get { return Language.Resources.Language.Message_SelectAtLeast1SiteToBeAccessByThisUser; } }
        public static string FFRegister_Okay { get { return Language.Resources.Language.Others_Okay; } }
        /// <summary>
        /// Among these helper classes only FFRegister reads Message_PleaseTryADifferentName.
        /// </summary>
        public static string FFRegister_PleaseTryADifferentName { get { return Language.Resources.Language.Message_PleaseTryADifferentName; } }
    }
}
