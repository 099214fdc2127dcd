/*
 * Declares predicate lookups, create, update and delete for AutoExportFileCustomisation records.
 * Updates take one record or a List.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAutoExportFileCustomisationService
    {
        AutoExportFileCustomisation GetAutoExportFileCustomisation(Expression<Func<AutoExportFileCustomisation, bool>> where);

        List<AutoExportFileCustomisation> GetMultipleAutoExportFileCustomisation(Expression<Func<AutoExportFileCustomisation, bool>> where);

        void CreateAutoExportFileCustomisation(AutoExportFileCustomisation model);

        void UpdateAutoExportFileCustomisation(AutoExportFileCustomisation model);

        /// <summary>
        /// Update is overloaded to take either one record or a List.
        /// </summary>
        void UpdateAutoExportFileCustomisation(List<AutoExportFileCustomisation> model);

        /// <summary>
        /// Delete is overloaded on int and long. An int argument binds to the int version; a long
        /// argument needs the long one.
        /// </summary>
        void DeleteAutoExportFileCustomisation(int id);
        void DeleteAutoExportFileCustomisation(long id);
    }
}
