/*
 * Declares predicate reads for FFCorridor records, and create, update and delete each take a list,
 * so this contract has no single-record write.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCorridorService
    {
        IEnumerable<FFCorridor> GetMany(Expression<Func<FFCorridor, bool>> where);

        void CreateCorridor(List<FFCorridor> ffcorridor);

        void UpdateCorridor(List<FFCorridor> ffcorridor);
        void DeleteCorridor(List<FFCorridor> ffcorridor);

    }
}
