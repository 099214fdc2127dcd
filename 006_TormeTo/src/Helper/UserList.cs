/*
 * Exposes UserList_ string properties that each forward to one Language.Resources.Language
 * property on every read, with no caching, state or call order. Others_Warning, Others_Cancel,
 * Others_Company and Others_Email are also read by the other helper classes.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    public static class UserList
    {
        public static string UserList_Warning => Language.Resources.Language.Others_Warning;
        public static string UserList_DemoAccount => Language.Resources.Language.Message_DemoAccount;
        /// <summary>
        /// ConfirmDelete and Confirmdeleteuser below are separate properties, reading
        /// Message_ConfirmDelete and Message_Confirmdeleteuser respectively.
        /// </summary>
        public static string UserList_ConfirmDelete => Language.Resources.Language.Message_ConfirmDelete;
        public static string UserList_Cancel => Language.Resources.Language.Others_Cancel;
        public static string UserList_Company => Language.Resources.Language.Others_Company;
        public static string UserList_Users => Language.Resources.Language.Others_Users;
        public static string UserList_AccountType => Language.Resources.Language.Others_AccountType;
        public static string UserList_Email => Language.Resources.Language.Others_Email;
        public static string UserList_PleasecontactFensatixSupport => Language.Resources.Language.Message_PleasecontactFensatixSupport;
        public static string UserList_Cannotdeleteuser => Language.Resources.Language.Message_Cannotdeleteuser;
        public static string UserList_Thisactioncannotbeundone => Language.Resources.Language.Message_Thisactioncannotbeundone;
        /// <summary>
        /// The property is spelled Adduser, while its source is Message_AddUser.
        /// </summary>
        public static string UserList_Adduser => Language.Resources.Language.Message_AddUser;
        public static string UserList_UserAccounts => Language.Resources.Language.Message_UserAccounts;
        public static string UserList_Configureyouruseraccessright => Language.Resources.Language.Tooltips_Configureyouruseraccessright;
        public static string UserList_Confirmdeleteuser => Language.Resources.Language.Message_Confirmdeleteuser;
        public static string UserList_DeleteUser => Language.Resources.Language.Message_DeleteUser;
        public static string UserList_LastLogin => Language.Resources.Language.Message_LastLogin;
    }
}
