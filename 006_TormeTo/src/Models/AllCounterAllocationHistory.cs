using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// Central-server copy of a client server's CounterAllocationHistory row
    /// (CounterAllocationHistoryId on server ServerGuid).
    /// </summary>
    public class AllCounterAllocationHistory
    {
        [Key]
        public long ID { get; set; }
        public long CounterAllocationHistoryId { get; set; }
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
    }
}
