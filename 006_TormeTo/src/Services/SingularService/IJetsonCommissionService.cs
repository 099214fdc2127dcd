/*
 * Declares the contract for JetsonCommission records. Records are read by predicate, in full, by
 * company serial or by serial, then inserted or updated.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonCommissionService
    {
        JetsonCommission GetJetsonCommission(Expression<Func<JetsonCommission, Boolean>> where);
        List<JetsonCommission> GetMultipleJetsonCommission(Expression<Func<JetsonCommission, Boolean>> where);
        IEnumerable<JetsonCommission> GetAllJetsonCommission();
        /// <summary>
        /// Keyed by a company serial string and returns one record.
        /// </summary>
        JetsonCommission GetJetsonCommissionByCompanySerial(string companySerial);
        /// <summary>
        /// Takes a serial and returns a JetsonCommission rather than a bool.
        /// </summary>
        JetsonCommission CheckAvailableByJetsonSerial(string serial);
        /// <summary>
        /// Also looks up by serial and returns one record.
        /// </summary>
        JetsonCommission getIsRMAJetsonCommission(string serial);
        void InsertJetsonCommission(JetsonCommission model);
        void UpdateJetsonCommission(JetsonCommission model);
    }
}
