/*
 * Wraps a camera line setting repository and a unit of work. Only bulk insert, bulk update and
 * predicate reads are implemented. Single create, update and delete, and bulk delete, throw
 * NotSupportedException. Persistence goes through either Commit or BulkCommit on the unit of work.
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
    public class CameraLineSettingService : ICameraLineSettingService
    {
        private readonly ICameraLineSettingRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public CameraLineSettingService(ICameraLineSettingRepository repository,IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public void BulkCreateCameraLineSetting(List<CameraLineSetting> CameraLineSetting)
        {
            this.repository.BulkInsert(CameraLineSetting);
        }
        public void BulkDeleteCameraLineSetting(List<CameraLineSetting> CameraLineSetting)
        {
            // Callers must not rely on bulk deletion; it fails for every input.
            throw new NotSupportedException();
        }
        public void BulkUpdateCameraLineSetting(List<CameraLineSetting> CameraLineSetting)
        {
            this.repository.BulkUpdate(CameraLineSetting);
        }
        public void CreateCameraLineSetting(CameraLineSetting CameraLineSetting)
        {
            throw new NotSupportedException();
        }
        public void DeleteCameraLineSetting(CameraLineSetting CameraLineSetting)
        {
            throw new NotSupportedException();
        }
        public CameraLineSetting Get(Expression<Func<CameraLineSetting, bool>> where)
        {
            var zoneGroups = repository.Get(where);
            return zoneGroups;
        }
        public IEnumerable<CameraLineSetting> GetMany(Expression<Func<CameraLineSetting, bool>> where)
        {
            // ToList runs the query immediately, so the caller receives a list that is already
            // loaded rather than a deferred query.
            var zoneGroups = repository.GetMany(where).ToList();
            return zoneGroups;
        }
        public void Commit()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// This is a separate persistence path from Commit and delegates to the unit of work's own
        /// bulk commit.
        /// </summary>
        public void BulkCommit()
        {
            unitOfWork.BulkCommit();
        }
        public void UpdateCameraLineSetting(CameraLineSetting zone)
        {
            // Single-record updates are rejected; changes must go through
            // BulkUpdateCameraLineSetting instead.
            throw new NotSupportedException();
        }
    }
}
