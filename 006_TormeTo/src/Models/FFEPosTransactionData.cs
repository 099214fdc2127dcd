/*
 * Stores one transaction snapshot for a branch at a long Timestamp. It holds three parallel sets
 * of transaction count, sales amount and average amount, plus a PatchStatus string.
 */
namespace TormeTo.Models
{
    public class FFEPosTransactionData
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        public string BranchCode { get; set; }

        /// <summary>
        /// This has no foreign-key attribute, so the model does not tie it to an FFBranch row.
        /// </summary>
        public long BranchId { get; set; }

        public long Timestamp { get; set; }

        public int TransactionCount { get; set; }

        public double SalesAmount { get; set; }

        public double AverageAmount { get; set; }

        public int TransactionCount2 { get; set; }

        public double SalesAmount2 { get; set; }

        public double AverageAmount2 { get; set; }

        public int TransactionCount3 { get; set; }

        public double SalesAmount3 { get; set; }

        public double AverageAmount3 { get; set; }

        public string PatchStatus { get; set; }
    }
}
