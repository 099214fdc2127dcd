/*
 * Holds one category within an area profile and links it to many sankey rows. FFAreaSankey holds
 * the reverse list, so EF maps the pair as many-to-many.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFAreaProfileDetail
    {
        public long Id { get; set; }
        public string CategoryName { get; set; }
        public List<FFAreaSankey> AreaSankeys { get; set; }
        public long AreaProfileId { get; set; } // Foreign Key**
        [ForeignKey("AreaProfileId")]
        public FFAreaProfile FFAreaProfile { get; set; } //Navigation property
    }
}
