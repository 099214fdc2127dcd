using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its callers (ActionController.ReceiptScanner, NightProcessingScanner): the
    /// transaction layer they open with <c>using (new TransactionService())</c>. A scanned receipt
    /// is kept as one EPOS transaction of its branch in the hour it was scanned (through
    /// IFFEPosTransactionDataService from the container); a scan that can't be kept waits in the
    /// broken queue for ProcessBrokenQueue. The night worksheet and the commission calculation are
    /// plain stand-ins: their data model is declared nowhere, so they only log what they were sent.
    /// </summary>
    public class TransactionService : IDisposable
    {
        private static readonly ConcurrentQueue<WTransactionItemData> brokenQueue = new ConcurrentQueue<WTransactionItemData>();
        private readonly IFFEPosTransactionDataService eposTransactionDataService = MvcApplication.container.GetInstance<IFFEPosTransactionDataService>();
        private readonly IFFBranchService ffBranchService = MvcApplication.container.GetInstance<IFFBranchService>();

        public string ProcessScanner2(WTransactionItemData data, string username, bool server)
        {
            try
            {
                FFBranch branch = ffBranchService.GetBranch(data.Transaction.BranchCode.ToString());
                DateTime now = DateTime.UtcNow;
                eposTransactionDataService.InsertTransactionData(new FFEPosTransactionData
                {
                    BranchCode = branch.BranchCode,
                    BranchId = branch.ID,
                    Timestamp = Utility.ConvertToTimestamp(now.Date.AddHours(now.Hour)),
                    TransactionCount = 1
                });
                return "Result Processed";
            }
            catch (Exception ex)
            {
                brokenQueue.Enqueue(data);
                ex.WriteExceptionLog(username, server);
                return "Result Queued";
            }
        }

        /// <summary>Tries once more each scan that was waiting when it started.</summary>
        public void ProcessBrokenQueue()
        {
            for (int n = brokenQueue.Count; n > 0 && brokenQueue.TryDequeue(out WTransactionItemData data); n--)
                ProcessScanner2(data, "BrokenQueue", true);
        }

        public string CalculateCommission(JArray rows, long branchCode)
        {
            ProgramLog.Log("CalculateCommission branch " + branchCode + ": " + rows?.Count + " rows (stand-in, nothing calculated)");
            return "Result Processed";
        }

        public string NightProcessingScanner(JArray rows, DateTime date)
        {
            ProgramLog.Log("NightProcessingScanner " + date.ToString("yyyy-MM-dd") + ": " + rows?.Count + " rows (stand-in, no worksheet kept)");
            return "Result Processed";
        }

        public void Dispose()
        {
        }
    }
}
