/*
 * Turns daily zone-pair Wi-Fi counts into Sankey link data. Rows matching the caller's filter are
 * read from the repository, projected to view models, converted to each row's percentage share of
 * its batch total, then nested so each source zone in a batch lists its target zones.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFZoneSankeyService : IFFZoneSankeyService
    {
        private readonly IFFZoneSankeyDailyRepository repository;
        private readonly IUnitOfWork unitOfWork;
        public FFZoneSankeyService(IFFZoneSankeyDailyRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public List<FFZoneSankeyViewModel> GetMany(System.Linq.Expressions.Expression<Func<FFZoneSankeyDaily, bool>> where)
        {
            // Leading spaces make a zone's name differ by column. In batch 1 the source is "Name"
            // and the target " Name"; in later batches the source is " Name" and the target "
            // Name", so a batch 1 target string equals a batch 2 source string.
            var list = repository.GetMany(where).OrderBy(o => o.Batch)
                .Select(s => new FFZoneSankeyViewModel
                {
                    Batch = s.Batch,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    FirstZoneId = s.ZoneIdA,
                    FirstZoneName = s.Batch == 1 ? s.FFZoneA.Name : " " + s.FFZoneA.Name,
                    SecondZoneId = s.ZoneIdB,
                    SecondZoneName = s.Batch == 1 ? " " + s.FFZoneB.Name : "  " + s.FFZoneB.Name,
                    WifiCount = s.WifiCount
                }).ToList();

                // Per-batch Wi-Fi total. This query is deferred, so it is re-evaluated for each
                // row's lookup below.
                var totalList = list.GroupBy(g => g.Batch)
                    .Select(s => new FFZoneSankeyViewModel
                    {
                        Batch=s.Key,
                        WifiCount=s.Sum(t=>t.WifiCount)
                    });

            // Each row's share of its batch total, rounded to two places: counts 1 and 2 in one
            // batch give 33.33 and 66.67. The descending sort puts each group's links below
            // largest share first.
            list = list.Select(t => new FFZoneSankeyViewModel
                {
                    Batch = t.Batch,
                    BranchId = t.BranchId,
                    BranchName = t.BranchName,
                    FirstZoneId = t.FirstZoneId,
                    FirstZoneName =t.FirstZoneName,
                    SecondZoneId = t.SecondZoneId,
                    SecondZoneName = t.SecondZoneName,
                    WifiPercentage=Math.Round(Convert.ToDouble(t.WifiCount*1.0*100.0/ totalList.Where(w=>w.Batch==t.Batch).FirstOrDefault().WifiCount),2)
                }).OrderByDescending(o=>o.WifiPercentage).ToList();
            // One entry per source zone within a branch and batch; its links carry the target zone
            // id, name and share.
            var result = list.GroupBy(g => new { g.BranchName, g.FirstZoneName,g.Batch,g.FirstZoneId })
                .Select(s=>new FFZoneSankeyViewModel
                { 
                    Batch=s.Key.Batch,
                    BranchName=s.Key.BranchName,
                    FirstZoneName=s.Key.FirstZoneName,
                    LinkedSankeys=s.Where(w=>w.Batch==s.Key.Batch && w.FirstZoneId==s.Key.FirstZoneId).Select(x=>new LinkedSankey
                    { 
                        ZoneId=x.SecondZoneId,
                        ZoneName=x.SecondZoneName,
                        WifiPercentage=x.WifiPercentage
                    }).ToList()
                })
                .ToList();
            return result;
        }


    }
}
