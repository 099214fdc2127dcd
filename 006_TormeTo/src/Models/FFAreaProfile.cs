/*
 * Holds a named, dated profile for a branch, with a comment. Its details group sankey flow rows by
 * category through FFAreaProfileDetail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFAreaProfile
    {
        public long Id { get; set; } // Primary Key

        public DateTime Date { get; set; }

        public long BranchId { get; set; } // Foreign Key**
        [ForeignKey("BranchId")]
        public FFBranch Branch { get; set; } //Navigation property
        public string Comment { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// This list is not virtual, so EF does not lazy-load it; it has to be loaded explicitly or
        /// included in the query.
        /// </summary>
        public List<FFAreaProfileDetail> AreaProfileDetails { get; set; }
    }
}
