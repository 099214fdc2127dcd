/*
 * SmartbinData records get create, update and delete, with list forms of create and update, and a
 * Where query taking an expression predicate.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;
using RestSharp;

namespace TormeTo.Services.SingularService
{
    public interface ISmartbinDataService
    {
        void CreateSmartbinData(SmartbinData smartbinData);
        void BulkCreateSmartbinData(List<SmartbinData> smartbinData);
        void UpdateSmartbinData(SmartbinData smartbinData);
        void BulkUpdateSmartbinData(List<SmartbinData> smartbinData);
        /// <summary>
        /// Deletion has only a single-record form.
        /// </summary>
        void DeleteSmartbinData(SmartbinData smartbinData);
        IEnumerable<SmartbinData> Where(Expression<Func<SmartbinData, bool>> where);

    }
}
