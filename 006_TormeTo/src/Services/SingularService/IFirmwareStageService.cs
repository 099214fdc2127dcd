/*
 * Declares the contract for FirmwareStage records, covering insert and update.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFirmwareStageService
    {
        /// <summary>
        /// The predicate is an expression tree; this call yields one record, while the next yields
        /// a list.
        /// </summary>
        FirmwareStage GetFirmwareStage(System.Linq.Expressions.Expression<Func<FirmwareStage, Boolean>> where);
        List<FirmwareStage> GetMultipleFirmwareStage(System.Linq.Expressions.Expression<Func<FirmwareStage, Boolean>> where);
        IEnumerable<FirmwareStage> GetAllFirmwareStage();
        void InsertFirmwareStage(FirmwareStage model);
        void UpdateFirmwareStage(FirmwareStage model);
    }
}
