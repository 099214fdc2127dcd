namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController.ReceiptScanner): a scanned receipt, whose
    /// transaction the endpoint stamps with the branch and company it was scanned at.
    /// </summary>
    public class WTransactionItemData
    {
        public TransactionData Transaction { get; set; }

        public class TransactionData
        {
            public string CompanyCode { get; set; }
            public long BranchCode { get; set; }
            public long RefBranchId { get; set; }
        }
    }
}
