/*
 * Log row for one action on an ESL item: item type and ID, action and user IDs, optional time and
 * free-text details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class ESLActionLog
    {
		[Key]
		public long ID { get; set; }
		public int EslItemType { get; set; }
		public string ItemID { get; set; }
		public int ActionID { get; set; }
		public int UserID { get; set; }
		public DateTime? OccurredDateTime { get; set; }
        public string ActionDetails { get; set; }
	}
}
