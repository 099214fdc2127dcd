/*
 * Manages MagicMirrorCompanyLink records, each of which pairs a MirrorId with a CompanyId. Lookups
 * go straight to the repository. Single creates, updates and deletes stage the change and commit
 * through SaveMagicMirrorCompanyLink, while list inserts commit with BulkCommit.
 * getMirrorIDsByCompanyIds builds on GetMagicMirrorCompanyLinks to turn company ids into mirror
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService {
    public class MagicMirrorCompanyLinkService : IMagicMirrorCompanyLinkService
    {
        private readonly IMagicMirrorCompanyLinkRepository MagicMirrorCompanyLinkRepository;
        private readonly IUnitOfWork unitOfWork;

        public MagicMirrorCompanyLinkService(IMagicMirrorCompanyLinkRepository MagicMirrorCompanyLinkRepository, IUnitOfWork unitOfWork)
        {
            this.MagicMirrorCompanyLinkRepository = MagicMirrorCompanyLinkRepository;
            this.unitOfWork = unitOfWork;
        }

        public MagicMirrorCompanyLink GetMagicMirrorCompanyLink(Expression<Func<MagicMirrorCompanyLink, bool>> where)
        {
            return MagicMirrorCompanyLinkRepository.Get(where);
        }

        public MagicMirrorCompanyLink GetMagicMirrorCompanyLink(long id)
        {
            return MagicMirrorCompanyLinkRepository.GetById(id);
        }

        public IEnumerable<MagicMirrorCompanyLink> GetAllMagicMirrorCompanyLinks()
        {
            return MagicMirrorCompanyLinkRepository.GetAll();
        }

        public IEnumerable<MagicMirrorCompanyLink> GetMagicMirrorCompanyLinks(Expression<Func<MagicMirrorCompanyLink, bool>> where)
        {
            // Not materialized, so the query runs when the caller enumerates the result.
            return MagicMirrorCompanyLinkRepository.GetMany(where);
        }

        public string CreateMagicMirrorCompanyLink(MagicMirrorCompanyLink model)
        {
            MagicMirrorCompanyLinkRepository.Add(model);
            SaveMagicMirrorCompanyLink();
            return "";
        }

        public void CreateMagicMirrorCompanyLinkList(List<MagicMirrorCompanyLink> model)
        {
            // BulkInsert is paired with BulkCommit, not with the Commit used by the single-row
            // methods.
            MagicMirrorCompanyLinkRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateMagicMirrorCompanyLink(MagicMirrorCompanyLink model)
        {
            MagicMirrorCompanyLinkRepository.Update(model);
            SaveMagicMirrorCompanyLink();
        }

        public void UpdateMagicMirrorCompanyLinkList(List<MagicMirrorCompanyLink> model)
        {
            // This bulk update is committed through SaveMagicMirrorCompanyLink, which calls
            // Commit, unlike the bulk insert above.
            MagicMirrorCompanyLinkRepository.BulkUpdate(model);
            SaveMagicMirrorCompanyLink();
        }

        public void DeleteMagicMirrorCompanyLink(MagicMirrorCompanyLink model)
        {
            MagicMirrorCompanyLinkRepository.Delete(model);
            SaveMagicMirrorCompanyLink();
        }

        public void SaveMagicMirrorCompanyLink()
        {
            unitOfWork.Commit();
        }
        public List<string> getMirrorIDsByCompanyIds(List<string> companyId)
        {
            // Company ids are compared as strings, so the list must hold CompanyId.ToString()
            // forms; for example, ["7"] matches links with CompanyId 7. An empty list returns no
            // ids. A mirror linked to two listed companies appears twice, because nothing removes
            // duplicates.
            return GetMagicMirrorCompanyLinks(w => companyId.Contains(w.CompanyId.ToString())).Select(s => s.MirrorId.ToString()).ToList();
        }

         public static string CentralServerActionController =  "http://localhost:11111/Api/Action/";
        
    }
}
