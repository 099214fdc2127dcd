/*
 * Finds the video rows attached to one verification study report and hands lists of videos to the
 * data context's bulk delete, using the entity set and context from the repository base.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFVerificationStudyReportVideoRepository : RepositoryBase<FFVerificationStudyReportVideo>, IFFVerificationStudyReportVideoRepository
    {
        public FFVerificationStudyReportVideoRepository(IDatabaseFactory databaseFactory)
           : base(databaseFactory)
        {

        }

        public List<FFVerificationStudyReportVideo> DeleteVerifyStudyReport(FFVerificationStudyReportViewModel model)
        {
            FFVerificationStudyReportViewModel vm = new FFVerificationStudyReportViewModel();
            // This method only reads and removes nothing: it returns each video whose report ID
            // equals the model's report ID. The new view model just holds the list on the way out.
            vm.VerificationStudyReportVideo = this.dbset.Where(m => m.FFVerificationStudyReportId == model.ffverificationstudyreport.ID).ToList();
            return vm.VerificationStudyReportVideo;
        }

        public void BulkDelete(List<FFVerificationStudyReportVideo> data)
        {
            this.DataContext.BulkDelete(data);
        }
    }
}
