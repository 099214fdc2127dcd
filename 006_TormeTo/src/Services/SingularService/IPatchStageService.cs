using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Service contract for patch stages.
    /// </summary>
    public interface IPatchStageService
    {
        PatchStage GetPatchStage(Expression<Func<PatchStage, bool>> where);
        /// <summary>
        /// Returns all matching stages, while GetPatchStage returns one.
        /// </summary>
        List<PatchStage> GetMultiplePatchStage(Expression<Func<PatchStage, bool>> where);
        IEnumerable<PatchStage> GetAllPatchStage();
        /// <summary>
        /// There is no delete; stages are only inserted and updated.
        /// </summary>
        void InsertPatchStage(PatchStage model);
        void UpdatePatchStage(PatchStage model);
    }
}
