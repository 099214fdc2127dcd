/*
 * Declares operations on MMUploadTask records per company code: filtered lists, creation, the
 * latest version and tasks, a status change, deletion by a data string, and lookup by long id.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMUploadTaskService
    {
        /// <summary>
        /// Takes the same arguments as the next overload but returns MMUploadTaskViewModel items
        /// instead of entities.
        /// </summary>
        List<MMUploadTaskViewModel> GetMMUploadTaskViewModelByCompanyCode(string companyCode, string status);
        List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string status);
        /// <summary>
        /// The three entity overloads add filters step by step: status, then description, then app
        /// id.
        /// </summary>
        List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string description, string status);
        List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string appId, string description, string status);

        void CreateUploadTask(MMUploadTask task);

        /// <summary>
        /// The version comes back as a double, matching the double version argument in
        /// IMMVersionService.UpdateStatus.
        /// </summary>
        double GetLatestUploadTaskVersion(string companyCode);
        List<MMUploadTask> GetLatestUploadTask(string companyCode, string description);

        /// <summary>
        /// Takes an old and a new status string for one company code, so one call can touch every
        /// matching task, not a single task.
        /// </summary>
        void UpdateTaskStatus(string companyCode, string oldStatus, string newStatus);

        void DeleteTaskByData(string data, string companyCode);
        MMUploadTask GetMMUploadTaskById(long taskId);
    }
}
