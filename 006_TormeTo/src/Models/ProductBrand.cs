/*
 * Brand owned by one company: name, server domain path and logo path, creation time, optional last
 * update time and product count, and an optional ESL action log id.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class ProductBrand
    {
        [Key]
        public long Id { get; set; }
        public string BrandName { get; set; }
        public string ServerDomainPath { get; set; }
        public string LogoPath { get; set; }
        public DateTime CreatedDateTime { get; set; }
        /// <summary>
        /// Nullable, so a brand that was never updated or counted can leave these null.
        /// </summary>
        public DateTime? LastUpdateDateTime { get; set; }
        public int? NumberOfProducts { get; set; }
        public long CompanyId { get; set; }
        
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public long? ESLActionLogID { get; set; }
    }
}
