/*
 * Holds small types for page access control: a user's ID, name and role; one translation key with
 * a string per language code; page metadata arrays with database pages; an authentication result;
 * grouped pages; sort orders; and a page list stamped with a revision number. Only
 * PageAccessWithRevisionVM has logic, in its two Create overloads.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.ViewModel
{
    public class userAccess
    {
        public long userID { get; set; }
        public string Username { get; set; }
        public string Role { get; set; }
    }

    public class userLanguage
    {
        public string Key { get; set; }
        public string en { get; set; }  //English
        public string de { get; set; }  //Deutsch
        public string es { get; set; }  //Español
        public string fa { get; set; }  //پارسی
        public string fr { get; set; }  //Français
        public string ge { get; set; }  //irish
        public string it { get; set; }  //Italiano
        public string ms { get; set; }  //Melayu
        public string nl { get; set; }  //Nederlands
        public string TW { get; set; }  //繁體中文
        public string zh { get; set; }  //简体中文
        public string kr { get; set; }  //Korean

    }

    public class pageInfo
    {
        /// <summary>
        /// These arrays are independent, and nothing here ties one array's index to another's.
        /// </summary>
        public string[] ControllerName { get; set; }
        public string[] ReportGroup { get; set; }
        public string[] ReportSubGroup { get; set; }
        public string[] PageIDNext { get; set; }
        public string[] AccType { get; set; }

        public List<Pages> DBPages { get; set; }
    }

    public class pageAuthentication
    {
        public bool authentication { get; set; }
        public string accessiblePage { get; set; }
    }

    public class pageAccessControlresults
    {
        public List<Pages> allPage { get; set; }
        public List<string> allGroup { get; set; }
    }

    public class sortVM
    {
        /// <summary>
        /// The two lists are kept separately, and their lengths are not checked against each other.
        /// </summary>
        public List<int> sortOrder { get; set; }
        public List<string> sortGroup { get; set; }

    }

    public class PageAccessWithRevisionVM
    {
        public string RevisionNumber { get; set; }
        public List<Pages> Pages { get; set; }

        /// <summary>
        /// Materializes the sequence once with ToList, then delegates to the List overload, so a
        /// lazy query runs here rather than later.
        /// </summary>
        public static PageAccessWithRevisionVM Create(IEnumerable<Pages> pages) => Create(pages.ToList());

        /// <summary>
        /// Keeps the caller's list reference as Pages instead of a copy, and reads the revision
        /// number fresh on each call.
        /// </summary>
        public static PageAccessWithRevisionVM Create(List<Pages> pages) => new PageAccessWithRevisionVM()
        {
            RevisionNumber = Helper.Utility.GetLocalControlPanelBuildNumber(),
            Pages = pages
        };
    }
}
