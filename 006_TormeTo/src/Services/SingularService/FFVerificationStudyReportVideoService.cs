/*
 * Reads, links and deletes FFVerificationStudyReportVideo rows, which join a verification study
 * report (FFVerificationStudyReportId) to a video schedule (FFVideoScheduleId). Every call goes
 * through the injected repository. Single-row changes are committed with unitOfWork.Commit, and
 * bulk deletes with BulkCommit. SaveReport creates the links, and VerifyStudyReport reads them
 * back with their schedules, newest first.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFVerificationStudyReportVideoService : IFFVerificationStudyReportVideoService
    {
        private readonly IFFVerificationStudyReportVideoRepository ffVerificationStudyReportVideoRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFVerificationStudyReportVideoService(IFFVerificationStudyReportVideoRepository ffVerificationStudyReportVideoRepository,
            IUnitOfWork unitOfWork)
        {
            this.ffVerificationStudyReportVideoRepository = ffVerificationStudyReportVideoRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideo()
        {
            return ffVerificationStudyReportVideoRepository.GetAll();
        }

        public IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideo(long verificationReportId)
        {
            // Materialised with ToList, so the query runs here and not when the caller enumerates;
            // getByReportID does the same lookup.
            return ffVerificationStudyReportVideoRepository.GetMany(w => w.FFVerificationStudyReportId == verificationReportId).ToList();
        }

        public List<FFVerificationStudyReportVideo> getByReportID(long ID)
        {
            var finalList = ffVerificationStudyReportVideoRepository.GetMany(w => w.FFVerificationStudyReportId == ID).ToList();

            return finalList;
        }

        /// <summary>
        /// Removes every row matching the predicate and commits at once, using the regular Commit
        /// and not BulkCommit.
        /// </summary>
        public void DeleteAction(System.Linq.Expressions.Expression<Func<FFVerificationStudyReportVideo, bool>> where)
        {
            ffVerificationStudyReportVideoRepository.Delete(where);
            unitOfWork.Commit();
        }
        public IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideos(System.Linq.Expressions.Expression<Func<FFVerificationStudyReportVideo, bool>> where)
        {
            return ffVerificationStudyReportVideoRepository.GetMany(where);
        }
        /// <summary>
        /// Bulk removal must be followed by BulkCommit, which SaveVerificationStudyReportVideo
        /// supplies.
        /// </summary>
        public void DeleteVerificationStudyReportVideos(List<FFVerificationStudyReportVideo> model)
        {
            ffVerificationStudyReportVideoRepository.BulkDelete(model);
            SaveVerificationStudyReportVideo();
        }
        public void SaveVerificationStudyReportVideo()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// The view model only carries the repository's returned list. Nothing is committed here,
        /// so any persistence depends on the repository call.
        /// </summary>
        public List<FFVerificationStudyReportVideo> DeleteVerifyStudyReport(FFVerificationStudyReportViewModel model)
        {
            var vm = new FFVerificationStudyReportViewModel();
            vm.VerificationStudyReportVideo = ffVerificationStudyReportVideoRepository.DeleteVerifyStudyReport(model);
            return vm.VerificationStudyReportVideo;
        }
        public void DeleteVerifyStudyReport(FFVerificationStudyReportVideo model)
        {
            ffVerificationStudyReportVideoRepository.Delete(model);
            SaveVerificationStudyReportVideo();
        }

        public List<FFVerificationStudyReportVideo> VerifyStudyReport(long? VerifyStudyReportId)
        {
            List<FFVerificationStudyReportVideo> reportVersionQuery = new List<FFVerificationStudyReportVideo>();
            // A null report id becomes 0, so only rows whose FFVerificationStudyReportId is 0
            // match.
            reportVersionQuery = ffVerificationStudyReportVideoRepository.GetMany(m => m.FFVerificationStudyReportId == (VerifyStudyReportId ?? 0)).ToList();


            if (reportVersionQuery.Count != 0)
            {
                // Drops links whose FFVideoSchedule is null (it would otherwise throw in the sort)
                // and orders by the schedule's Timestamp, newest first.
                reportVersionQuery = reportVersionQuery
                    .Where(w => w.FFVideoSchedule != null)
                    .OrderByDescending(m => m.FFVideoSchedule.Timestamp)
                    .ToList();
            }

            return reportVersionQuery;

        }
        /// <summary>
        /// Each string in arrid is a schedule id parsed with Convert.ToInt64. For example,
        /// ["12","15"] with num 7 adds two links, 12→7 and 15→7. A non-numeric entry throws
        /// FormatException after the earlier entries have already been committed.
        /// </summary>
        public void SaveReport(List<string> arrid, long num)
        {
            for (int i = 0; i < arrid.Count(); i++)
            {
                var fFVerificationReportVideo = new FFVerificationStudyReportVideo();
                fFVerificationReportVideo.FFVideoScheduleId = Convert.ToInt64(arrid[i]);
                fFVerificationReportVideo.FFVerificationStudyReportId = num;
                ffVerificationStudyReportVideoRepository.Add(fFVerificationReportVideo);
                // Commits inside the loop, so each link is saved one at a time.
                unitOfWork.Commit();
            }


        }
    }
}
