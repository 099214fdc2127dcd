using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class ProductCategory
    {
        [Key]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public DateTime? CreatedDateTime { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }
        public long? ESLActionLogID { get; set; }
        public virtual ICollection<Product> Products { get; set; }
    }
}
