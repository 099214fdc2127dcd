/*
 * Stores MacCount for the flow from one area to another on a date. Both area keys point at FFArea,
 * and the rows can be grouped into profile details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFAreaSankey
    {
        public long Id { get; set; } // PK
        public long FromAreaId { get; set; } // FK
        public long ToAreaId { get; set; } // FK
        public DateTime Date { get; set; }

        [ForeignKey("FromAreaId")]
        public FFArea FromArea { get; set; }// navigation property

        [ForeignKey("ToAreaId")]
        public FFArea ToArea { get; set; }// navigation property

        public int MacCount { get; set; }
        /// <summary>
        /// This list pairs with AreaSankeys on FFAreaProfileDetail and forms the other side of that
        /// many-to-many link.
        /// </summary>
        public List<FFAreaProfileDetail> AreaProfileDetails { get; set; }
    }
}
