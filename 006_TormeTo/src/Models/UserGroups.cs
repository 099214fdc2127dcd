/*
 * Stores email distribution groups. A UserGroups row belongs to a company through CompanyID and
 * holds its userGroupsEmail rows, each linked back through UserGroupID, plus related
 * ScheduledNotifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class UserGroups
    {
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public long CompanyID { get; set; }
        public DateTime Date_Changed { get; set; }

        public virtual ICollection<ScheduledNotifications> ScheduledNotifications { get; set; }
        public virtual ICollection<userGroupsEmail> UserGroupsEmails { get; set; }
    }
    public class userGroupsEmail
    {
        [Key]
        public long ID { get; set; }
        public long UserGroupID { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// The navigation back to the group is named UserGroupsEmails, the same name as the
        /// collection on UserGroups. The ForeignKey attribute ties it to UserGroupID.
        /// </summary>
        [ForeignKey("UserGroupID")]
        public virtual UserGroups UserGroupsEmails { get; set; }
    }
}
