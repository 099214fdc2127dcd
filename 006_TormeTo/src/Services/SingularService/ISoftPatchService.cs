/*
 * Declares create, update and lookups of SoftPatch records, and declares no delete member.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using AegisImplicitMail;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using System.Net.Http;
using System.Net.Http.Headers;
using FluentFTP;
using WinSCP;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public interface ISoftPatchService
    {
        /// <summary>
        /// Returns a long, unlike UpdateSoftPatch, which returns nothing.
        /// </summary>
        long CreateSoftPatch(SoftPatch model);
        void UpdateSoftPatch(SoftPatch model);
        IEnumerable<SoftPatch> GetAllSoftPatch();
        /// <summary>
        /// Takes an expression predicate, and GetSoftPatch takes the same kind for a single record.
        /// </summary>
        IEnumerable<SoftPatch> GetSoftPatchMany(Expression<Func<SoftPatch, bool>> where);
        SoftPatch GetSoftPatch(Expression<Func<SoftPatch, bool>> where);
    }
}
