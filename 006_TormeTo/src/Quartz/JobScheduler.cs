using System.IO;
using System.Web;
using Quartz;
using Quartz.Impl;
using Quartz.Spi;

[assembly: WebActivator.PostApplicationStartMethod(typeof(TormeTo.Quartz.JobScheduler), nameof(TormeTo.Quartz.JobScheduler.Start), Order = 1)]
namespace TormeTo.Quartz
{
    /// <summary>
    /// Starts, after the Bootstrapper's container (Order 0), the scheduler that ImportController and
    /// FensaTix find through StdSchedulerFactory.GetAllSchedulers, holding the durable "importJob"
    /// their import triggers are for (ForJob("importJob", "importJobGroup")). The jobs take services
    /// in their constructors, so the container makes them.
    /// </summary>
    public class JobScheduler : IJobFactory
    {
        public static void Start()
        {
            IScheduler scheduler = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
            scheduler.JobFactory = new JobScheduler();
            scheduler.AddJob(JobBuilder.Create<ImportJob>().WithIdentity("importJob", "importJobGroup").StoreDurably().Build(), true).GetAwaiter().GetResult();
            scheduler.Start().GetAwaiter().GetResult();
        }

        public IJob NewJob(TriggerFiredBundle bundle, IScheduler scheduler)
        {
            // The services live per web request: the job gets a request of its own, as the jobs
            // themselves make one before they reach a controller.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            return (IJob)MvcApplication.container.GetInstance(bundle.JobDetail.JobType);
        }

        public void ReturnJob(IJob job)
        {
        }
    }
}
