/*
 * Holds an injected report-subscriber repository and unit of work, and exposes no operations
 * besides the constructor that stores them.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class ReportSubscriberService: IReportSubscriberService
    {
        private readonly IReportSubscriberRepository ReportSubscriberRepository;
        private readonly IUnitOfWork unitOfWork;

        public ReportSubscriberService(IReportSubscriberRepository ReportSubscriberRepository, IUnitOfWork unitOfWork)
        {
            this.ReportSubscriberRepository = ReportSubscriberRepository;
            this.unitOfWork = unitOfWork;
        }
    }
}
