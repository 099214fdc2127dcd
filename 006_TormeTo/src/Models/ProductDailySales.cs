using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// Sales of one product in one branch on one day.
    /// </summary>
    public class ProductDailySales
    {
        [Key]
        public long ID { get; set; }
        public Guid ProductId { get; set; }
        [ForeignKey("ProductId")]
        public virtual Product Product { get; set; }
        public long BranchId { get; set; }
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }
        public DateTime Date { get; set; }
        public int TotalQuantity { get; set; }
        public double TotalSales { get; set; }
    }
}
