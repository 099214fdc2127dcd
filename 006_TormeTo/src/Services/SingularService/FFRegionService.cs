/*
 * Reads and writes region records through a repository and commits the injected unit of work after
 * each add, update or delete. The full listing is returned sorted by Name.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFRegionService : IFFRegionService
    {
        private readonly IFFRegionRepository FFRegionRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFRegionService(IFFRegionRepository FFRegionRepository, IUnitOfWork unitOfWork)
        {
            this.FFRegionRepository = FFRegionRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFRegion GetFFRegion(System.Linq.Expressions.Expression<Func<FFRegion, bool>> where)
        {
            return FFRegionRepository.Get(where);
        }

        public void CreateFFRegion(FFRegion model)
        {
            FFRegionRepository.Add(model);
            SaveFFRegion();
        }

        public void UpdateFFRegion(FFRegion model)
        {
            FFRegionRepository.Update(model);
            SaveFFRegion();
        }

        /// <summary>
        /// Takes the region's key, loads the row with GetById, then deletes that row and commits.
        /// </summary>
        public void DeleteFFRegion(int id)
        {
            var company = FFRegionRepository.GetById(id);
            FFRegionRepository.Delete(company);
            SaveFFRegion();
        }

        public IEnumerable<FFRegion> GetAllFFRegions()
        {
            // The ordering is applied to whatever GetAll returns, so callers always get the
            // regions sorted alphabetically by Name.
            return FFRegionRepository.GetAll().OrderBy(o => o.Name);
        }

        public void SaveFFRegion()
        {
            unitOfWork.Commit();
        }

    }
}
