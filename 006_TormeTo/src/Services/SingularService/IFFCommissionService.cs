/*
 * Declares lookups for FFCommission records by serial, company serial or predicate, along with
 * create, update, delete, list, bulk update and availability checks.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCommissionService
    {
        FFCommission GetFFCommission(string serial);
        FFCommission GetFFCommissionByCompanySerial(string companySerial);
        FFCommission GetFFCommission(Expression<Func<FFCommission, bool>> where);
        IEnumerable<FFCommission> GetFFCommissions(Expression<Func<FFCommission, bool>> where);
        void CreateFFCommission(FFCommission model);
        void UpdateFFCommission(FFCommission model);
        List<FFCommission> GetFFCommissionData(long id);
        void DeleteFFCommission(int id);
        IEnumerable<FFCommission> GetAllFFCommissions();
        /// <summary>
        /// The two availability checks have different shapes: the company serial check returns a
        /// bool, and the serial check returns an FFCommission.
        /// </summary>
        bool CheckAvailable(string companySerial);
         FFCommission CheckAvailableBySerial(string serial);

        FFCommission getisRMACommission(string serial);
        void BulkUpdateFFCommissions(List<FFCommission> commissions);

    }
}
