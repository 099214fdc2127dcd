/*
 * Holds one product category: a Guid id, its name and owning company id, optional created and
 * update times with a string form of the update time, a paired-product flag and count, and action
 * log fields.
 */
using System;
using System.Web;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class ProductCategoryViewModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public long CompanyId { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }
        public string LastUpdateDateTimeString { get; set; }

        public bool linkedToProduct { get; set; }
        public DateTime? CreatedDateTime { get; set; }

        public int ESLActionLogID { get; set; }
        public string UpdatedBy { get; set; }

        public long NumberOfPairedProduct { get; set; }
    }
}
