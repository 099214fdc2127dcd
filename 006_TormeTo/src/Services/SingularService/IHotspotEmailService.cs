/*
 * Declares the contract for HotspotEmail records. Records are read in full, by predicate or by
 * company id, created singly or from a list, updated, and deleted by company id.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IHotspotEmailService
    {
        IEnumerable<HotspotEmail> GetHotspotEmails();
        IEnumerable<HotspotEmail> GetMany(Expression<Func<HotspotEmail, bool>> where);
        HotspotEmail Get(Expression<Func<HotspotEmail, bool>> where);
        HotspotEmail GetHotspotEmail(long companyid);
        void CreateHotspotEmail(HotspotEmail HotspotEmail);
        /// <summary>
        /// This overload of the create call takes a list, so several records go in one call.
        /// </summary>
        void CreateHotspotEmail(List<HotspotEmail> HotspotEmail);
        void UpdateHotspotEmail(HotspotEmail HotspotEmail);
        void DeleteHotspotEmail(long companyid);

    }
}
