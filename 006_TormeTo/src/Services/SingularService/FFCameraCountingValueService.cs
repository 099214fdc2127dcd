/*
 * Reads and writes camera counting values, each tied to a camera and stamped with ValueDateTime.
 * Single creates and updates commit the unit of work at once. The Bulk variants only stage the
 * change, so a caller can stage many values and then call SaveFFCameraCountingValue once. The
 * time-range queries filter by camera id, branch name or branch code, include both ends of the
 * range and sort by ValueDateTime ascending. The camera-list overload of GetCountingQuarterAllHour
 * hands the whole query to the repository and returns its view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;
using System.Data.Entity;

namespace TormeTo.Services.SingularService
{
    public class FFCameraCountingValueService : IFFCameraCountingValueService
    {
        private readonly IFFCameraCountingValueRepository ffCameraCountingValueRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraCountingValueService(IFFCameraCountingValueRepository ffCameraCountingValueRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraCountingValueRepository = ffCameraCountingValueRepository;
            this.unitOfWork = unitOfWork;
        }

        //Get camera Counting value data
        public FFCameraCountingValue GetCameraCountingValue(Expression<Func<FFCameraCountingValue, bool>> where)
        {
            return ffCameraCountingValueRepository.Get(where);
        }

        //Get camera Counting value list
        public IEnumerable<FFCameraCountingValue> GetCameraCountingValues(Expression<Func<FFCameraCountingValue, bool>> where)
        {
            return ffCameraCountingValueRepository.GetMany(where);
        }

        //Create camera Counting value
        public void CreateCameraCountingValue(FFCameraCountingValue model)
        {
            ffCameraCountingValueRepository.Add(model);
            SaveFFCameraCountingValue();
        }

        //Create camera Counting value bulk
        public void CreateCameraCountingValueBulk(FFCameraCountingValue model)
        {
            // No commit here: the value stays pending until SaveFFCameraCountingValue is called,
            // so a loop of bulk adds followed by one save writes them all in a single commit.
            ffCameraCountingValueRepository.Add(model);
        }

        //Update camera Counting value
        public void UpdateCameraCountingValue(FFCameraCountingValue model)
        {
            ffCameraCountingValueRepository.Update(model);
            SaveFFCameraCountingValue();
        }

        //Update camera Counting value bulk
        public void UpdateCameraCountingValueBulk(FFCameraCountingValue model)
        {
            // Like the bulk add, the update is only staged and needs a later
            // SaveFFCameraCountingValue call to be saved.
            ffCameraCountingValueRepository.Update(model);
        }

        //Get camera counting by quarterhour
        public IEnumerable<FFCameraCountingValue> GetCountingQuarterHour(long cameraId, DateTime date, int fromHour, int toHour)
        {
            // The window is built from hour offsets on date: if date is a midnight, fromHour 8 and
            // toHour 10 give 08:00 to 10:00, and since both ends are inclusive a value stamped
            // exactly 10:00 is returned.
            DateTime fromDate = date.AddHours(fromHour);
            DateTime toDate = date.AddHours(toHour);
            return ffCameraCountingValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= fromDate && w.ValueDateTime <= toDate).OrderBy(o => o.ValueDateTime);
        }

        //Get camera counting data
        public IEnumerable<FFCameraCountingValue> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            return ffCameraCountingValueRepository.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= dateFrom && w.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);
        }

        //Get camera counting data by branch
        public IEnumerable<FFCameraCountingValue> GetCounting(string branch, DateTime dateFrom, DateTime dateTo)
        {
            // Matches on the related camera's BranchName, so values from every camera of that
            // branch come back mixed together in time order.
            return ffCameraCountingValueRepository.GetMany(w => w.Camera.BranchName == branch && w.ValueDateTime >= dateFrom && w.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);
        }

        //Get camera counting data by branchcode
        public IEnumerable<FFCameraCountingValue> GetCountingByBranch(string branchCode, DateTime dateFrom, DateTime dateTo)
        {
            return ffCameraCountingValueRepository.GetMany(w => w.Camera.BranchCode == branchCode && w.ValueDateTime >= dateFrom && w.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);
        }

        //Save camera counting value changes
        public void SaveFFCameraCountingValue()
        {
            unitOfWork.Commit();
        }

        //Get camera Counting value by quarterhour for all hour
        public IEnumerable<FFCameraCountingValue> GetCountingQuarterAllHour(long cameraId, DateTime dateFrom, DateTime dateTo)
        {
            // TruncateTime drops the time of day on both sides, so whole days match: any value
            // from the start of dateFrom's day to the end of dateTo's day, whatever times the two
            // arguments hold.
            return ffCameraCountingValueRepository.GetMany(w => w.CameraId == cameraId && DbFunctions.TruncateTime(w.ValueDateTime) >= DbFunctions.TruncateTime(dateFrom) && DbFunctions.TruncateTime(w.ValueDateTime) <= DbFunctions.TruncateTime(dateTo)).OrderBy(o => o.ValueDateTime);
        }

        //Get camera Counting value by quarterhour for all hour for a camera list
        public List<FFCameraCountingValueViewModel> GetCountingQuarterAllHour(List<long> cameraIds, DateTime dateFrom, DateTime dateTo)
        {
            return ffCameraCountingValueRepository.GetCountingQuarterAllHour(cameraIds, dateFrom, dateTo);
        }

        public List<FFCameraCountingValue> GetMany(Expression<Func<FFCameraCountingValue, bool>> where)
        {
            // ToList runs the query now and hands back a list, unlike the other getters, which
            // return the repository's sequence as is.
            return ffCameraCountingValueRepository.GetMany(where).ToList();
        }
    }
}
