/*
 * Exposes read, create, update and delete operations for area–camera links by passing them to the
 * repository. Every write is followed at once by a commit on the shared unit of work, so each call
 * is saved on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class AreaCameraLinkService : IAreaCameraLinkService
    {
        private readonly IAreaCameraLinkRepository AreaCameraLinkRepository;
        private readonly IUnitOfWork unitOfWork;

        public AreaCameraLinkService(IAreaCameraLinkRepository AreaCameraLinkRepository, IUnitOfWork unitOfWork)
        {
            this.AreaCameraLinkRepository = AreaCameraLinkRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<AreaCameraLink> GetAreaCameraLinks()
        {
            return AreaCameraLinkRepository.GetAll();
        }
        /// <summary>
        /// The predicate goes to the repository unchanged, so how it is evaluated depends on the
        /// repository.
        /// </summary>
        public IEnumerable<AreaCameraLink> GetMany(System.Linq.Expressions.Expression<System.Func<AreaCameraLink, bool>> where)
        {
            return AreaCameraLinkRepository.GetMany(where);
        }
        public AreaCameraLink Get(Expression<System.Func<AreaCameraLink, bool>> where)
        {
            return AreaCameraLinkRepository.Get(where);
        }
        public AreaCameraLink GetAreaCameraLink(long ID)
        {
            return AreaCameraLinkRepository.Get(w => w.ID == ID);
        }
        /// <summary>
        /// The ID is read after the commit, so any key assigned by the save is the one returned.
        /// </summary>
        public long CreateAreaCameraLink(AreaCameraLink AreaCameraLink)
        {
            AreaCameraLinkRepository.Add(AreaCameraLink);
            SaveAreaCameraLink();
            return AreaCameraLink.ID;
        }
        public void CreateAreaCameraLinkBulk(IEnumerable<AreaCameraLink> AreaCameraLink)
        {
            AreaCameraLinkRepository.BulkInsert(AreaCameraLink);
            SaveAreaCameraLink();
        }
        public void UpdateAreaCameraLink(AreaCameraLink AreaCameraLink)
        {
            AreaCameraLinkRepository.Update(AreaCameraLink);
            SaveAreaCameraLink();
        }
        /// <summary>
        /// The link is loaded by ID before being deleted, because the repository's Delete takes the
        /// entity rather than a key.
        /// </summary>
        public void DeleteAreaCameraLink(long ID)
        {
            var AreaCameraLink = AreaCameraLinkRepository.GetById(ID);
            AreaCameraLinkRepository.Delete(AreaCameraLink);
            SaveAreaCameraLink();
        }
        /// <summary>
        /// All matches of the predicate are gathered first and then removed in one bulk call,
        /// followed by a single commit.
        /// </summary>
        public void BulkDeleteAreaCameraLink(Expression<Func<AreaCameraLink, bool>> where)
        {
            IEnumerable<AreaCameraLink> AreaCameraLink = AreaCameraLinkRepository.GetMany(where);
            AreaCameraLinkRepository.BulkDelete(AreaCameraLink);
            SaveAreaCameraLink();
        }
        /// <summary>
        /// Used by every write method here, so a change here affects all of them.
        /// </summary>
        private void SaveAreaCameraLink()
        {
            unitOfWork.Commit();
        }
    }
}
