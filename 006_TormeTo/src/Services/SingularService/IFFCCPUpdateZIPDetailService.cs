/*
 * Declares create, read, update and delete operations for FFCCPUpdateZIPDetail, each in a
 * single-item form and a list form. Reads filter through an expression predicate, and one create
 * variant hands back a numeric result.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCCPUpdateZIPDetailService
    {
        FFCCPUpdateZIPDetail GetFFCCPUpdateZIPDetail(Expression<Func<FFCCPUpdateZIPDetail, bool>> where);

        IEnumerable<FFCCPUpdateZIPDetail> GetAllFFCCPUpdateZIPDetails();

        IEnumerable<FFCCPUpdateZIPDetail> GetFFCCPUpdateZIPDetails(Expression<Func<FFCCPUpdateZIPDetail, bool>> where);

        void CreateFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model);

        void CreateFFCCPUpdateZIPDetailList(List<FFCCPUpdateZIPDetail> model);

        void UpdateFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model);

        void UpdateFFCCPUpdateZIPDetailList(List<FFCCPUpdateZIPDetail> model);

        /// <summary>
        /// Unlike CreateFFCCPUpdateZIPDetail, which returns void, this takes the same model and
        /// returns a long.
        /// </summary>
        long CreateNewFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model);

        void DeleteFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model);

        void DeleteFFCCPUpdateZIPDetails(List<FFCCPUpdateZIPDetail> model);
    }
}
