/*
 * Passes corridor queries to a repository and saves corridor lists in bulk. Each of the insert,
 * update and delete methods stages the whole list and then commits it with the unit of work's
 * Commit in the same call, so one call saves one list.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
   public class FFCorridorService : IFFCorridorService
    {
        private readonly IFFCorridorRepository corridorRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCorridorService(IFFCorridorRepository corridorRepository, IUnitOfWork unitOfWork)
        {
            this.corridorRepository = corridorRepository;
            this.unitOfWork = unitOfWork;

        }
        /// <summary>
        /// Returns the repository's GetMany result as it is, without forcing it into a list.
        /// </summary>
        public IEnumerable<FFCorridor> GetMany(Expression<Func<FFCorridor, bool>> where)
        {
            var corridor = corridorRepository.GetMany(where);
            return corridor;

        }
        public void CreateCorridor(List<FFCorridor> ffcorridor)
        {
            corridorRepository.BulkInsert(ffcorridor);
            unitOfWork.Commit();
        }
       
        public void UpdateCorridor(List<FFCorridor> ffcorridor)
        {
            corridorRepository.BulkUpdate(ffcorridor);
            unitOfWork.Commit();
        }

        public void DeleteCorridor(List<FFCorridor> ffcorridor)
        {
            corridorRepository.BulkDelete(ffcorridor);
            unitOfWork.Commit();
        }
    }
}
