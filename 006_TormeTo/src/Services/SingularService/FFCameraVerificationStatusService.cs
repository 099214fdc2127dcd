/*
 * Keeps camera verification status records looked up by serial, and commits each create or update
 * as soon as it is made. It also adds extension methods on string and CounterHealthCheck that read
 * verification state.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFCameraVerificationStatusService : IFFCameraVerificationStatusService
    {
        private readonly IFFCameraVerificationStatusRepository ffCameraVerificationStatusRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraVerificationStatusService(IFFCameraVerificationStatusRepository ffCameraVerificationStatusRepository,IUnitOfWork unitOfWork)
        {
            this.ffCameraVerificationStatusRepository = ffCameraVerificationStatusRepository;
            this.unitOfWork = unitOfWork;
        }
        public List<FFCameraVerificationStatus> GetCameraVerificationStatuses(string companyCode)
        {
            return ffCameraVerificationStatusRepository.GetAll().ToList();
        }

        public FFCameraVerificationStatus GetCameraVerificationStatus(string serial)
        {
            var cameraVerificationStatus = ffCameraVerificationStatusRepository.Get(w => w.Serial == serial);
            return cameraVerificationStatus;
        }

        public void CreateCameraVerificationStatus(FFCameraVerificationStatus status)
        {
            ffCameraVerificationStatusRepository.Add(status);
            SaveCameraVerificationStatus();
        }

        public void UpdateCameraVerificationStatus(FFCameraVerificationStatus status)
        {
            ffCameraVerificationStatusRepository.Update(status);
            SaveCameraVerificationStatus();
        }

        public void SaveCameraVerificationStatus()
        {
            unitOfWork.Commit();
        }
    }
    public static class CounterVerificationService
    {
        /// <summary>
        /// Parses a status string made of three parts separated by '|': a status flag, a middle
        /// part that is not used, and a timestamp. For "1|x|T", where T is a parseable date-time,
        /// Status is "Uploaded" and the time is returned both as a DateTime and as text formatted
        /// with dateFormat. A first part other than "1", such as "0", gives "Failed".
        /// </summary>
        public static ViewModel.CounterParamUpdateStatus GetTunedStatus(this string paramStatusDetails, string dateFormat = "yyyy-MM-dd HH:mm")
        {
            ViewModel.CounterParamUpdateStatus result = new ViewModel.CounterParamUpdateStatus();
            // Null, an empty string, "0", a string with no '|', or any count of parts other than
            // three all return null; for example "a|b" and "a|b|c|d" are rejected here.
            if (string.IsNullOrEmpty(paramStatusDetails) || paramStatusDetails == "0" || !paramStatusDetails.Contains("|") || paramStatusDetails.Split('|').Length != 3)
            {
                return null;
            }
            var statusSplit = paramStatusDetails.Split('|');
            // TryParse always overwrites this out value, so the default assigned here never
            // reaches the result.
            var outDate = Helper.Utility.DefaultDateTime();

            // DateTime.TryParse uses the current culture, so which date layouts are accepted
            // depends on the machine's culture settings. An unparseable third part returns null,
            // not a result with an empty date.
            if (DateTime.TryParse(statusSplit[2].ToString(), out outDate))
            {
                result.Status = statusSplit[0] == "1" ? "Uploaded" : "Failed";
                result.ParamUpdatedDateTime = outDate;
                result.ParamUpdatedDateTimeString = outDate.ToString(dateFormat);


            }
            else
            {
                return null;
            }

            return result;
        }
        /// <summary>
        /// Returns true only when Reverify is exactly "1"; null, "0" and "1" with surrounding
        /// spaces all give false. Calling it on a null entry throws, because Reverify is read
        /// without a check.
        /// </summary>
        public static bool IsReverifying(this CounterHealthCheck chcEntry)
        {
            if (chcEntry.Reverify == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
