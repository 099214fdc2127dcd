/*
 * Declares dashboard chart queries that each return a ChartViewModel, plus one archive call for
 * verification files.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IGlobalVerificationService
    {
        ChartViewModel GetVerificationSLAGraph();
        ChartViewModel GetCompletedVerificationLast7Days();
        ChartViewModel GetUncertifiedCountersByCustomer();
        ChartViewModel GetTunersOutstanding();
        ChartViewModel GetNewVerificationReverificationCounter();
        /// <summary>
        /// Takes a verification result view model plus string paths, the ZIP file name, the counter
        /// serial and version, and remarks. It returns a CounterParamArchiveResult.
        /// </summary>
        CounterParamArchiveResult ArchiveVerificationFiles(OfflineSimVerificationResultVM verificationResult,
            string uploadedZIPFilePath, string ZIPFilename, string counterSerial, string counterServiceVersion,
            string tunerRemarks);
    }
}
