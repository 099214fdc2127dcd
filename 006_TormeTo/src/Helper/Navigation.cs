/*
 * Gives the step labels for a setup navigation flow, from registering a company to creating a
 * branch, as static properties that re-read Language.Resources.Language on each access.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, with no state of its own.
    /// </summary>
    public static class Navigation
    {
        public static string Navigation_RegisterNewCompany { get { return Language.Resources.Language.Message_RegisterNewCompany; } }
        public static string Navigation_CreateaNewAccount { get { return Language.Resources.Language.Message_CreateaNewAccount; } }
        public static string Navigation_ValidateAccount { get { return Language.Resources.Language.Message_ValidateAccount; } }
        public static string Navigation_CreateNewBranch { get { return Language.Resources.Language.Message_CreateNewBranch; } }
        public static string Navigation_Completed { get { return Language.Resources.Language.Others_Completed; } }
        public static string Navigation_In { get { return Language.Resources.Language.Others_In; } }
    }
}
