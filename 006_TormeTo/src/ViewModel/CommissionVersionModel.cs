/*
 * Holds the record for one commission version file: its storage location and name, release date,
 * description, build number and active flag.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CommissionVersionModel
    {
        public String FileLocation { get; set; }
        public String FileName { get; set; }
        public DateTime ReleaseDate { get; set; }
        public Boolean Active { get; set; }
        public String Description { get; set; }
        public Int32 BuiltNumber { get; set; }
    }
}
