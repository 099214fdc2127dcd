/*
 * Holds an injected report-folder repository and unit of work, and exposes no operations besides
 * the constructor that stores them.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class ReportFolderService : IReportFolderService
    {
        private readonly IReportFolderRepository ReportFolderRepository;
        private readonly IUnitOfWork unitOfWork;

        public ReportFolderService(IReportFolderRepository ReportFolderRepository, IUnitOfWork unitOfWork)
        {
            this.ReportFolderRepository = ReportFolderRepository;
            this.unitOfWork = unitOfWork;
        }
    }
}
