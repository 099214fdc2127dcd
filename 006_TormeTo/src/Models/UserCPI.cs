/*
 * Records a page visit. The constructor stamps the local time and the user name from MyHelper, so
 * callers set only PageName before saving.
 */
using TormeTo.Helper;
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class UserCPI
    {
        public UserCPI()
        {
            DateTime = DateTime.Now;
            UserName = MyHelper.UserName;
        }

        [Key]
        public long Id { get; set; }
        public DateTime DateTime { get; set; }

        [MaxLength(128)]
        public string UserName { get; set; }

        [MaxLength(128)]
        public string PageName { get; set; }
    }
}
