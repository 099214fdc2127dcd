/*
 * Reads and writes software patch records, committing through the unit of work after each create
 * or update. GetAllSoftPatch lists patches with the newest release date first. GetSoftPatchMany
 * turns its matches into a list before returning them.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class SoftPatchService : ISoftPatchService
    {
        private readonly ISoftPatchRepository SoftPatchRepository;
        private readonly IUnitOfWork unitOfWork;

        public SoftPatchService(ISoftPatchRepository SoftPatchRepository, IUnitOfWork unitOfWork)
        {
            this.SoftPatchRepository = SoftPatchRepository;
            this.unitOfWork = unitOfWork;
        }

        public SoftPatch GetSoftPatch(Expression<Func<SoftPatch, bool>> where)
        {
            return SoftPatchRepository.Get(where);
        }
        /// <summary>
        /// The ID is read after SaveSoftPatch, so the caller gets the key as it stands once the
        /// commit has run.
        /// </summary>
        public long CreateSoftPatch(SoftPatch model)
        {
            SoftPatchRepository.Add(model);
            SaveSoftPatch();
            return model.ID;
        }

        public void UpdateSoftPatch(SoftPatch model)
        {
            SoftPatchRepository.Update(model);
            SaveSoftPatch();
        }
        public IEnumerable<SoftPatch> GetAllSoftPatch()
        {
            // OrderByDescending is deferred, so the sort runs again each time the result is
            // enumerated.
            return SoftPatchRepository.GetAll().OrderByDescending(w => w.ReleaseDate);
        }
      
        public IEnumerable<SoftPatch> GetSoftPatchMany(Expression<Func<SoftPatch, bool>> where)
        {
            return SoftPatchRepository.GetMany(where).ToList();
        }
        /// <summary>
        /// Public, unlike the save helpers in the other services here, so a caller can commit
        /// pending changes itself.
        /// </summary>
        public void SaveSoftPatch()
        {
            unitOfWork.Commit();
        }

    }
}
