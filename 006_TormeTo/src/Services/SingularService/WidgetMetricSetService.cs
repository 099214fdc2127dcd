/*
 * Holds an injected widget-metric-set repository and unit of work, and exposes no operations
 * besides the constructor that stores them.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class WidgetMetricSetService: IWidgetMetricSetService
    {
        private readonly IWidgetMetricSetRepository WidgetMetricSetRepository;
        private readonly IUnitOfWork unitOfWork;

        public WidgetMetricSetService(IWidgetMetricSetRepository WidgetMetricSetRepository, IUnitOfWork unitOfWork)
        {
            this.WidgetMetricSetRepository = WidgetMetricSetRepository;
            this.unitOfWork = unitOfWork;
        }
    }
}
