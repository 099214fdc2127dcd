/*
 * Declares reads of FFZoneRelation lists for a given date, scoped to either one branch id or one
 * company id.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFZoneRelationService
    {
        List<FFZoneRelation> GetManyByBranchId(long branchId, DateTime date);
        List<FFZoneRelation> GetManyByCompanyId(long companyId, DateTime date);
    }
}
