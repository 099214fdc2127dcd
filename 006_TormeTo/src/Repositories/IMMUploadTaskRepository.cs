/*
 * Declares the MMUploadTask repository contract, listing tasks by company code and status.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IMMUploadTaskRepository : IRepository<MMUploadTask>
    {
        List<MMUploadTaskViewModel> GetMMUploadTaskByCompanyCode(string companyCode, string status);
    }
}
