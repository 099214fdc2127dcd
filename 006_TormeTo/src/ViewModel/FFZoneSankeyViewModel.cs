/*
 * Describes one path through the zones of a branch as three zone id and name pairs, with a batch
 * number, wifi count and percentage, and a list of linked zones each with its own percentage.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFZoneSankeyViewModel
    {
        /// <summary>
        /// Holds the branch entity while BranchId and BranchName repeat its values; nothing here
        /// keeps them in step.
        /// </summary>
        public FFBranch Branch { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        
        public long FirstZoneId { get; set; }
        public string FirstZoneName { get; set; }
        
        public long SecondZoneId { get; set; }
        public string SecondZoneName { get; set; }
        
        public long ThirdZoneId { get; set; }
        /// <summary>
        /// Pairs with ThirdZoneId; serialized output uses the property name exactly as written.
        /// </summary>
        public string ThirfZoneName { get; set; }

        public int Batch { get; set; }
        
        public int WifiCount { get; set; }
        public double WifiPercentage { get; set; }

        public List<LinkedSankey> LinkedSankeys { get; set; }

    }
    public class LinkedSankey
    {
        public long ZoneId { get; set; }
        public double WifiPercentage { get; set; }
        public string ZoneName { get; set; }
    }

}
