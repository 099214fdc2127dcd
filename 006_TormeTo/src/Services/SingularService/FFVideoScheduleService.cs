/*
 * Wraps a schedule repository and a unit of work to create, update, delete and query
 * FFVideoSchedule records, and also lists matching files from a folder on disk. Each write method
 * makes one repository call and then commits through SaveFFVideoSchedule, so every call saves its
 * own change and nothing is batched across calls. Queries filter by camera, company code, ID or
 * the numeric Status field. The ViewSchedule overloads reduce schedules to one row per camera that
 * carries the highest status found. VerificationStudyPost loads an existing schedule by its ID,
 * fills in counts and accuracy parsed from strings, sets Status to 3 and saves.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public class FFVideoScheduleService : IFFVideoScheduleService
    {

        /// <summary>
        /// Injected data access for schedules; every query and write in this class goes through it.
        /// </summary>
        private readonly IFFVideoScheduleRepository ffVideoScheduleRepository;
        /// <summary>
        /// Used only by SaveFFVideoSchedule, which commits the pending repository changes.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;


        public FFVideoScheduleService(IFFVideoScheduleRepository ffVideoScheduleRepository, IUnitOfWork unitOfWork)
        {
            this.ffVideoScheduleRepository = ffVideoScheduleRepository;
            this.unitOfWork = unitOfWork;
        }


        public void CreateVideoSchedule(FFVideoSchedule model)
        {
            ffVideoScheduleRepository.Add(model);
            SaveFFVideoSchedule();
        }
        public void CreateVideoSchedules(List<FFVideoSchedule> models)
        {
            ffVideoScheduleRepository.BulkInsert(models);
            SaveFFVideoSchedule();
        }

        public List<long> CreateVideoSchedulesReturnIDs(List<FFVideoSchedule> models)
        {
            ffVideoScheduleRepository.BulkInsert(models);
            SaveFFVideoSchedule();
            // Reads ID from the same instances that were passed in, after the insert and commit,
            // so the result has one entry per input in input order.
            return models.Select(s => s.ID).ToList();
        }

        public void UpdateVideoSchedule(FFVideoSchedule model)
        {
            ffVideoScheduleRepository.Update(model);
            SaveFFVideoSchedule();
        }

        public void UpdateVideoScheduleList(List<FFVideoSchedule> model)
        {
            ffVideoScheduleRepository.BulkUpdate(model);
            SaveFFVideoSchedule();
        }

        public void DeleteVideoSchedule(FFVideoSchedule model)
        {
            ffVideoScheduleRepository.Delete(model);
            SaveFFVideoSchedule();
        }

        public void DeleteVideoScheduleBulk(List<FFVideoSchedule> model)
        {
            ffVideoScheduleRepository.BulkDelete(model);
            SaveFFVideoSchedule();
        }

        public FFVideoSchedule GetVideoScheduleByKey(Guid key)
        {
            return ffVideoScheduleRepository.Get(w => w.SessionKey == key);
        }

        /// <summary>
        /// Called at the end of every write method in this class, so a write is committed as soon
        /// as its method returns.
        /// </summary>
        public void SaveFFVideoSchedule()
        {
            unitOfWork.BulkCommit();
        }

        public IEnumerable<FFVideoSchedule> GetVideoSchedule()
        {
            // Returns schedules whose Status is exactly 3, across all companies and cameras.
            return ffVideoScheduleRepository.GetMany(m => m.Status == 3);
        }

        public IEnumerable<FFVideoSchedule> GetVideoScheduleIncludedInReport()
        {
            // Status 4 here, unlike the status 3 used by GetVideoSchedule().
            return ffVideoScheduleRepository.GetMany(m => m.Status == 4);
        }
        public IEnumerable<FFVideoSchedule> GetVideoScheduleIncludedInReport(long cameraId)
        {
            return ffVideoScheduleRepository.GetMany(m => m.FFCamera.ID == cameraId && m.Status == 4);
        }

        public IEnumerable<FFVideoSchedule> GetAllVideoSchedule()
        {
            // Materialises all rows into a list, so later enumeration does not query again.
            List<FFVideoSchedule> model = ffVideoScheduleRepository.GetAll().ToList();
            return model;
        }

        public IEnumerable<FFVideoSchedule> GetVideoScheduleList(System.Linq.Expressions.Expression<Func<FFVideoSchedule, bool>> where)
        {
            return ffVideoScheduleRepository.GetMany(where);
        }

        public IEnumerable<FFVideoSchedule> GetVideoSchedule(List<long> videoID)
        {
            // Matches rows whose ID appears in the given list. An empty list yields an empty
            // result.
            var resData = ffVideoScheduleRepository.GetMany(v => videoID.Contains(v.ID)).ToList();
            return resData;
        }


        public IEnumerable<FFVideoSchedule> GetVideoScheduleByName(string cameraName)
        {
            // Goes through the FFCamera navigation to match the camera name, and leaves out
            // schedules whose own CompanyCode is "New".
            return ffVideoScheduleRepository.GetMany(m => m.FFCamera.CameraName == cameraName && m.CompanyCode != "New");
        }

        public IEnumerable<FFVideoSchedule> GetVideoSchedule(long cameraId)
        {
            return ffVideoScheduleRepository.GetMany(m => m.FFCamera.ID == cameraId);
        }


        public IEnumerable<FFVideoSchedule> GetVideoSchedule(long ffVideoScheduleId, int status)
        {
            // The status parameter is compared to the row's Status, so this returns the schedule
            // with the given ID only when its stored status matches, and nothing
            // otherwise.
            return ffVideoScheduleRepository.GetMany(m => m.ID == ffVideoScheduleId && m.Status == status);

        }


        /// <summary>
        /// Returns a single schedule for an arbitrary predicate, unlike GetVideoScheduleList, which
        /// returns every match.
        /// </summary>
        public FFVideoSchedule GetVideoSchedule(System.Linq.Expressions.Expression<Func<FFVideoSchedule, bool>> @where)
        {
            return ffVideoScheduleRepository.Get(where);
        }

        public IEnumerable<FFVideoSchedule> GetVideoSchedule(string companyCode)
        {
            // Combines the status 3 filter with an exact company code match.
            return ffVideoScheduleRepository.GetMany(m => m.Status == 3 && m.CompanyCode == companyCode);

        }

        public IEnumerable<FFVideoSchedule> GetVideoScheduleRecording(long cameraId, int take = 5)
        {
            // Latest schedules first by ScheduleDateTime, capped at take rows (5 by default). For
            // example, with 8 schedules and take = 5, only the 5 most recent are returned.
            return ffVideoScheduleRepository.GetMany(w => w.FFCameraId == cameraId).OrderByDescending(o => o.ScheduleDateTime).Take(take);
        }
        public IEnumerable<FFVideoSchedule> GetVideoScheduleCreateReport(long cameraId)
        {
            // Same ordering as GetVideoScheduleRecording but with no cap, and only status 3 rows.
            return ffVideoScheduleRepository.GetMany(w => w.FFCameraId == cameraId && w.Status == 3).OrderByDescending(o => o.ScheduleDateTime);
        }


        public void DeleteAction(System.Linq.Expressions.Expression<Func<FFVideoSchedule, bool>> where)
        {
            // Removes every row that matches the predicate, then commits.
            ffVideoScheduleRepository.Delete(where);
            SaveFFVideoSchedule();
        }

        public List<AccuracyAuditViewModel> ViewSchedule()
        {
            // Keeps schedules that have a camera, where neither the schedule nor its camera has
            // CompanyCode "New" and Status is at most 4. It groups them by camera and reports each
            // camera with its highest status. For example, a camera with schedules at status 2 and
            // 4 appears once, with Status 4. Rows are sorted by branch name, then camera name.
            var data = (ffVideoScheduleRepository.GetAll().Where(f => f.FFCamera != null
            && f.CompanyCode != "New"
            && f.FFCamera.CompanyCode != "New"
            && !(f.Status > 4))
                       .GroupBy(g => g.FFCamera.ID)
                       .Select(s => new AccuracyAuditViewModel()
                       {
                           FFCamera = s.First().FFCamera,
                           Status = s.Max(m => m.Status)
                       })).OrderBy(v => v.FFCamera.BranchName).ThenBy(s => s.FFCamera.CameraName);

            return data.ToList();
        }

        public async Task<GetCounterVerificationFilesResponse> GetCounterVerificationFileList(string serial)
        {
            // The directory scan runs on a task started with Task.Factory.StartNew, and the method
            // awaits it. Any exception thrown inside is turned into ErrorMessage on the result
            // instead of being rethrown.
            var filesListTask = Task.Factory.StartNew(() =>
            {
                var result = new GetCounterVerificationFilesResponse();
                result.CounterVerificationFiles = new List<CounterVerificationFile>();
                try
                {
                    // Files are looked up in a "Fensatix" folder directly under Utility.Root();
                    // the URL built for each file below uses the same folder name, so the two must
                    // change together.
                    DirectoryInfo di = new DirectoryInfo(Utility.Root() + "Fensatix\\");
                    // The pattern matches any file name that contains serial, looking only at the
                    // top level. A null or empty serial gives "**", which matches every file.
                    FileInfo[] files = di.GetFiles("*"+serial+"*", SearchOption.TopDirectoryOnly);
                    foreach (FileInfo file in files)
                    {
                        CounterVerificationFile cnvf = new CounterVerificationFile();
                        cnvf.FileName = file.Name;
                        cnvf.FilePath = "/Fensatix/" + file.Name;
                        result.CounterVerificationFiles.Add(cnvf);
                    }
                    // Reached only when the listing finishes, so IsSuccessful is never set when an
                    // exception is caught.
                    result.IsSuccessful = true;
                }
                catch (Exception e)
                {
                    result.ErrorMessage = Utility.ProcessExceptionDetails(e);
                }
                return result;
            });
            return await filesListTask;
        }

        public List<AccuracyAuditViewModel> ViewSchedule(string companyCode)
        {
            // Same grouping as the parameterless ViewSchedule, but limited to one company code. It
            // keeps only schedules whose camera has a non-null name.
            var data = (ffVideoScheduleRepository.GetMany(p => p.CompanyCode == companyCode
            && p.Status <= 4
            && p.FFCamera.CameraName != null)
                       .GroupBy(g => g.FFCamera.ID)
                       .Select(s => new AccuracyAuditViewModel()
                       {
                           FFCamera = s.First().FFCamera,
                           Status = s.Max(m => m.Status)
                       })).OrderBy(v => v.FFCamera.BranchName).ThenBy(s => s.FFCamera.CameraName);

            return data.ToList();
        }

        public List<AccuracyAuditViewModel> ViewSchedule(List<long> ids)
        {
            // Filters on the FFCameraId column but groups by FFCamera.ID. The result has at most
            // one row per requested camera that has schedules with status at most 4.
            var data = (ffVideoScheduleRepository.GetMany(p => ids.Contains(p.FFCameraId) && p.Status <= 4)
                      .GroupBy(g => g.FFCamera.ID)
                      .Select(s => new AccuracyAuditViewModel()
                      {
                          FFCamera = s.First().FFCamera,
                          Status = s.Max(m => m.Status)
                      })).OrderBy(v => v.FFCamera.BranchName).ThenBy(s => s.FFCamera.CameraName);

            return data.ToList();
        }

        public void VerificationStudyPost(string sys_countin, string sys_countout, string ml_countin, string ml_countout, string Hresult_in, string Hresult_out, string Hid, string Ovrallcomment)
        {
            FFVideoSchedule model = new FFVideoSchedule();
            // This temporary instance only carries the parsed ID into the lookup on the next line,
            // where it is replaced by the stored entity.
            model.ID = Convert.ToInt64(Hid);
            model = ffVideoScheduleRepository.Get(m => m.ID == model.ID);
            model.Status = 3;
            model.VerificationStudyTimestamp = Utility.GetServerTimestamp(0);
            // Each Convert call throws FormatException on non-numeric text and returns 0 for a
            // null string. The decimal parsing uses the current culture.
            model.SystemCountIn = Convert.ToInt32(sys_countin);
            model.SystemCountOut = Convert.ToInt32(sys_countout);
            model.ManualCountIn = Convert.ToInt32(ml_countin);
            model.ManualCountOut = Convert.ToInt32(ml_countout);
            model.AccuracyIn = Convert.ToDecimal(Hresult_in);
            model.AccuracyOut = Convert.ToDecimal(Hresult_out);
            model.OverallComment = Ovrallcomment;

            ffVideoScheduleRepository.Update(model);
            SaveFFVideoSchedule();
        }

        public List<FFVideoScheduleViewModelSB> GetSchedulesSB(List<string> serials)
        {
            // Both SB queries are delegated to the repository unchanged.
            return ffVideoScheduleRepository.GetSchedulesSB(serials);
        }
        public List<FFVideoScheduleViewModelSB> GetSchedulesInProgress(List<string> serials)
        {
            return ffVideoScheduleRepository.GetSchedulesInProgress(serials);
        }
    }
}
