using System;
using System.Linq;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The scheduled report mail just created, as handed back to the page: its plain fields
    /// without the entity's navigation collections.
    /// </summary>
    public class addScheduler
    {
        public long ID { get; set; }
        public long ReportID { get; set; }
        public long UserGroupID { get; set; }
        public long BranchID { get; set; }
        public DateTime SendTime { get; set; }
        public int Active { get; set; }
        public string Email { get; set; }

        public addScheduler Map(ScheduledEmail em)
        {
            ID = em.ID;
            ReportID = em.ReportID;
            UserGroupID = em.UserGroupID;
            BranchID = em.BranchID;
            SendTime = em.SendTime;
            Active = em.Active;
            Email = em.scheduledSingleMails?.Select(s => s.email).FirstOrDefault();
            return this;
        }
    }
}
