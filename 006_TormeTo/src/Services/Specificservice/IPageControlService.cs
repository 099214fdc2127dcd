/*
 * Contract for page access. It assigns page ids, sorts page access, and returns company or user
 * page lists, with custom pages excluded by default.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface IPageControlService
    {
        int GetAvailablePageID(Pages pageToAssign);
        /// <summary>
        /// Takes the page by ref, so an implementation can replace the caller's Pages reference,
        /// not only change its contents.
        /// </summary>
        void SetPageAccessSorting(ref Pages page);
        List<Pages> GetAndSetPageAccess(User user);
        List<Pages> GetCompanyPageAccess(User user, bool WithCustomPage = false);
        List<Pages> GetUserPageAccess(User user, bool WithCustomPage = false);

    }
}
