/*
 * Stores FFOutsideTraffic rows and sets them up to be processed again, matching rows by camera,
 * ValueDateTime and MAC. Batches go in through BulkInsert or BulkUpsert. GetUnprocessMac reads
 * rows with status 0 for a set of cameras, and UpdateStatus or ChangeStatus then set the status of
 * matching stored rows. Both status methods take the camera from the first list element only.
 * Every write except BulkDelete ends with a commit on the unit of work; BulkDelete only stages its
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class FFOutsideTrafficService : IFFOutsideTrafficService
    {
        private readonly FFOutsideTrafficRepository ffOutsideTrafficRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFOutsideTrafficService(FFOutsideTrafficRepository ffOutsideTrafficRepository, IUnitOfWork unitOfWork)
        {
            this.ffOutsideTrafficRepository = ffOutsideTrafficRepository;
            this.unitOfWork = unitOfWork;

        }
        /// <summary>
        /// Each item is staged and then one BulkCommit follows, so an empty list still triggers one
        /// commit.
        /// </summary>
        public void BulkInsert(List<FFOutsideTraffic> list)
        {
            foreach (var item in list)
            {
                ffOutsideTrafficRepository.Add(item);
            }
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// CAMERA YE GHELE DATA DATA BASE DE VARSA O SAATE AIT MACLARIN STATUS UNU 0 YAPAR YANI REPROCESS EDER
        /// </summary>
        public void ChangeStatus(List<FFOutsideTraffic> list)
        {
            if (list == null || list.Count == 0) return;
            // Only this camera's rows are matched. Items for other cameras in the list add only
            // their ValueDateTime values to the match.
            var camId = list.FirstOrDefault().CameraId;
            var hour = list.Select(s => s.ValueDateTime).ToList();
            // Matches on hour values and ignores MAC, so one item for 14:00 resets the status of
            // every MAC stored at 14:00 for that camera.
            var temp = ffOutsideTrafficRepository.GetMany(o => o.CameraId == camId && hour.Contains(o.ValueDateTime)).ToList();
            foreach (var item in temp)
            {
                item.status = 0;
                ffOutsideTrafficRepository.Update(item);
            }
            unitOfWork.Commit();
        }
        /// <summary>
        /// Returns one entry for each distinct ValueDateTime, MAC and camera among status-0 rows of
        /// the given cameras, so three stored rows that share those values come back as one. The
        /// entries are new objects that copy camera, Day, ValueDateTime, HashMac and MAC from the
        /// first row of each group. Changing them stores nothing, which is why UpdateStatus looks
        /// the stored rows up again by the same keys.
        /// </summary>
        public List<FFOutsideTraffic> GetUnprocessMac(List<long> cameraIds)
        {

            var temp = ffOutsideTrafficRepository.GetMany(o => cameraIds.Contains(o.CameraId) && o.status == 0).ToList();
            if (temp == null) return null;

            var result = temp.GroupBy(g => new { g.ValueDateTime, g.MAC, g.CameraId }).Select(s => new FFOutsideTraffic
            {
                CameraId = s.FirstOrDefault().CameraId,
                Day = s.FirstOrDefault().Day,
                ValueDateTime = s.FirstOrDefault().ValueDateTime,
                HashMac = s.FirstOrDefault().HashMac,
                MAC = s.FirstOrDefault().MAC,

            }).ToList();
            return result;
        }
        public void UpdateStatus(List<FFOutsideTraffic> list, int status)
        {
            if (list == null || list.Count == 0) return;
            var camid = list.FirstOrDefault().CameraId;
            // The distinct hours of the list, together with the first element's camera, define one
            // lookup that loads all candidate rows before matching.
            var hours = list.GroupBy(g => g.ValueDateTime).Select(s => s.Key).ToList();
            var temp = GetMany(camid, hours);
            foreach (var item in list)
            {
                // Each item is matched on camera, MAC and ValueDateTime. Find returns the first
                // match only, and items with no stored match are skipped.
                var forUpdate = temp.Find(w => w.CameraId == item.CameraId && w.MAC == item.MAC && w.ValueDateTime == item.ValueDateTime);
                if (forUpdate != null)
                {
                    forUpdate.status = status;
                    ffOutsideTrafficRepository.Update(forUpdate);
                }
            }
            unitOfWork.BulkCommit();
        }

        public FFOutsideTraffic Get(long cameraId, DateTime valueDateTime, string mac)
        {
            var result = ffOutsideTrafficRepository.Get((v) => v.CameraId == cameraId && v.ValueDateTime == valueDateTime && v.MAC == mac);
            return result;
        }
        /// <summary>
        /// Loads, through GetManyRaw, the rows for one camera whose ValueDateTime appears in the
        /// list. UpdateStatus uses this to fetch its candidates in one call.
        /// </summary>
        public List<FFOutsideTraffic> GetMany(long cameraId, List<DateTime> valueDateTime)
        {
            var result = ffOutsideTrafficRepository.GetManyRaw(v => v.CameraId == cameraId && valueDateTime.Contains(v.ValueDateTime)).ToList();
            return result;


        }
        /// <summary>
        /// Stages the delete only. It reaches the store at the next commit, such as SaveChanges.
        /// </summary>
        public void BulkDelete(FFOutsideTraffic temp)
        {
            ffOutsideTrafficRepository.Delete(temp);
        }
        /// <summary>
        /// Takes the same steps as BulkInsert: each item is added, then a single BulkCommit
        /// follows.
        /// </summary>
        public void BulkUpsert(List<FFOutsideTraffic> list)
        {
            foreach (var item in list)
            {
                ffOutsideTrafficRepository.Add(item);
            }
            unitOfWork.BulkCommit();
        }
        public void SaveChanges()
        {
            unitOfWork.Commit();
        }
    }
}
