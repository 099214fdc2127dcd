using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// One allocation or de-allocation of a counter to a branch.
    /// </summary>
    public class CounterAllocationHistory
    {
        [Key]
        public long ID { get; set; }
        public string ServerGuid { get; set; }
        public long CompanyId { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public long BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CounterCompanySerial { get; set; }
        public string CounterSerial { get; set; }
        public int AllocationType { get; set; }
        public DateTime OccuredDateTime { get; set; }
        public bool IsMeta { get; set; }
        public long UserId { get; set; }
        public int AllocationSource { get; set; }
        public bool IsPatched { get; set; }
    }
}
