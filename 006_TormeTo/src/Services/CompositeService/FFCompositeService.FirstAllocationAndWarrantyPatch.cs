/*
 * Rewrites the warranty expiry and first allocation dates on counter health-check records, and on
 * the camera records that share their Serial, in six fixed bands of company serials. Each band
 * builds a LinqKit predicate with the same exclusions plus its own serial range. It loads the
 * matching counters and stamps a band-specific expiry date, with a first allocation date one year
 * earlier. It then loads the cameras whose Serial matches a loaded counter, stamps the same dates,
 * and saves the cameras before the counters. The bands run in sequence and share only the two
 * exclusion lists; a template async method returns an AsyncServiceResponse with a success flag or
 * an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqKit;
using log4net;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService :IFFCompositeService
    {
        /// <summary>
        /// Runs the six bands in ascending serial order. Each band fetches, mutates and saves its
        /// own lists, so an exception in one band leaves earlier bands' saves in place and skips
        /// the bands after it.
        /// </summary>
        public void PatchCounterFirstAllocationAndWarrantyDate()
        {
            // Server GUIDs whose counters are left untouched in every band. The predicates compare
            // ServerGUID ?? "" against this list, so a null ServerGUID is treated as empty and is
            // not excluded by it.
            List<string> watsonsServerGUIDList = new List<string>();
            watsonsServerGUIDList.Add("6E90DF4D-7C99-40DD-9EAD-B39AFDFD4E07");
            watsonsServerGUIDList.Add("F554B837-E828-490D-BB52-6E52BB4B4877");
            watsonsServerGUIDList.Add("0577ABD1-78BC-4DEC-994F-1A910A2EB88D");
            watsonsServerGUIDList.Add("E6FEC311-AED2-46B6-A7A8-180DC5B1D573");
            watsonsServerGUIDList.Add("380621C3-69C1-478B-AF4F-4BB4085E3FD8");
            watsonsServerGUIDList.Add("78C0F567-02B6-4CE2-9263-B167E2551EFB");
            watsonsServerGUIDList.Add("B7C7BE89-AB15-4BC3-99EC-D175B5A2432B");

            // Company codes excluded by exact match in every band. The lower-cased checks for
            // "rma1234" and "new" in each predicate are applied separately.
            List<string> toIgnoreCompanyCode = new List<string>();
            toIgnoreCompanyCode.Add("RalberenHK");
            toIgnoreCompanyCode.Add("RalberenHKGIT");
            toIgnoreCompanyCode.Add("RalberenWineHK");
            toIgnoreCompanyCode.Add("RalberenFortressHK");
            toIgnoreCompanyCode.Add("BraraNex");

            // A fresh ExpressionStarter combined with a single And holds just that one expression,
            // so the predicate is exactly the lambda below.
            ExpressionStarter<CounterHealthCheck> predicate0_1000 = PredicateBuilder.New<CounterHealthCheck>();
            // A counter qualifies only with a non-empty CompanySerial, non-zero CompanyID and
            // BranchID, and no excluded server or company code. Its CompanySerial must also fall
            // lexically between the two bounds. The equality checks make both ends inclusive, so
            // "15F010200000", "15F010200500" and "15F010201000" all match this band.
            predicate0_1000 = predicate0_1000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010200000") > 0 && String.Compare(w.CompanySerial, @"15F010201000") < 0)
            || w.CompanySerial == @"15F010200000" || w.CompanySerial == @"15F010201000"));
            // ToList materialises the counters so that the ForEach below changes the same
            // instances that are later passed to UpdateCounterHealthCheckList.
            List<CounterHealthCheck> countersToBeUpdated0_1000 = counterHealthCheckService.GetCounterHealthChecks(predicate0_1000).ToList();
            // Both dates are fixed per band, and first allocation is one year before expiry:
            // 2017-04-10 gives 2016-04-10.
            countersToBeUpdated0_1000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2017, 4, 10); f.CounterFirstAllocationDateTime = new DateTime(2017, 4, 10).AddYears(-1); });
            // Cameras are linked through the counter's Serial, not CompanySerial. An empty band
            // yields an empty list, so no camera matches.
            IEnumerable<string> serial0_1000List = countersToBeUpdated0_1000.Select(s => s.Serial);

            // The same dates are copied onto each camera whose Serial appears among this band's
            // counters, so a camera and its counter end up with identical values.
            List<FFCamera> camerasToBeUpdated0_1000 = ffCameraService.GetCameras(w => serial0_1000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated0_1000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2017, 4, 10); f.CounterFirstAllocationDateTime = new DateTime(2017, 4, 10).AddYears(-1); });
                
            // Within a band, the cameras are saved before their counters.
            ffCameraService.UpdateCameraList(camerasToBeUpdated0_1000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated0_1000);

            // The second band starts at "15F010201001", one step past the first band's inclusive
            // upper bound "15F010201000". Because of this the ranges do not overlap, and each
            // serial matches at most one band.
            ExpressionStarter<CounterHealthCheck> predicate1001_2000 = PredicateBuilder.New<CounterHealthCheck>();
            predicate1001_2000 = predicate1001_2000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010201001") > 0 && String.Compare(w.CompanySerial, @"15F010202000") < 0)
            || w.CompanySerial == @"15F010201001" || w.CompanySerial == @"15F010202000"));
            List<CounterHealthCheck> countersToBeUpdated1001_2000 = counterHealthCheckService.GetCounterHealthChecks(predicate1001_2000).ToList();
            // Expiry 2017-11-15 gives first allocation 2016-11-15 for this band.
            countersToBeUpdated1001_2000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2017, 11, 15); f.CounterFirstAllocationDateTime = new DateTime(2017, 11, 15).AddYears(-1); });
            IEnumerable<string> serial1001_2000List = countersToBeUpdated1001_2000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated1001_2000 = ffCameraService.GetCameras(w => serial1001_2000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated1001_2000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2017, 11, 15); f.CounterFirstAllocationDateTime = new DateTime(2017, 11, 15).AddYears(-1); });
                
            ffCameraService.UpdateCameraList(camerasToBeUpdated1001_2000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated1001_2000);

            // The third band covers "15F010202001" through "15F010203000" inclusive, with the same
            // exclusions as the first band.
            ExpressionStarter<CounterHealthCheck> predicate2001_3000 = PredicateBuilder.New<CounterHealthCheck>();
            predicate2001_3000 = predicate2001_3000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010202001") > 0 && String.Compare(w.CompanySerial, @"15F010203000") < 0)
            || w.CompanySerial == @"15F010202001" || w.CompanySerial == @"15F010203000"));
            List<CounterHealthCheck> countersToBeUpdated2001_3000 = counterHealthCheckService.GetCounterHealthChecks(predicate2001_3000).ToList();
            // Expiry 2018-01-11 gives first allocation 2017-01-11.
            countersToBeUpdated2001_3000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 1, 11); f.CounterFirstAllocationDateTime = new DateTime(2018, 1, 11).AddYears(-1); });
            IEnumerable<string> serial2001_3000List = countersToBeUpdated2001_3000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated2001_3000 = ffCameraService.GetCameras(w => serial2001_3000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated2001_3000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 1, 11); f.CounterFirstAllocationDateTime = new DateTime(2018, 1, 11).AddYears(-1); });
                
            ffCameraService.UpdateCameraList(camerasToBeUpdated2001_3000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated2001_3000);

            // The fourth band covers "15F010203001" through "15F010204000" inclusive.
            ExpressionStarter<CounterHealthCheck> predicate3001_4000 = PredicateBuilder.New<CounterHealthCheck>();
            predicate3001_4000 = predicate3001_4000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010203001") > 0 && String.Compare(w.CompanySerial, @"15F010204000") < 0)
            || w.CompanySerial == @"15F010203001" || w.CompanySerial == @"15F010204000"));
            List<CounterHealthCheck> countersToBeUpdated3001_4000 = counterHealthCheckService.GetCounterHealthChecks(predicate3001_4000).ToList();
            // Expiry 2018-02-08 gives first allocation 2017-02-08.
            countersToBeUpdated3001_4000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 2, 8); f.CounterFirstAllocationDateTime = new DateTime(2018, 2, 8).AddYears(-1); });
            IEnumerable<string> serial3001_4000List = countersToBeUpdated3001_4000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated3001_4000 = ffCameraService.GetCameras(w => serial3001_4000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated3001_4000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 2, 8); f.CounterFirstAllocationDateTime = new DateTime(2018, 2, 8).AddYears(-1); });
                
            ffCameraService.UpdateCameraList(camerasToBeUpdated3001_4000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated3001_4000);

            // The fifth band covers "15F010204001" through "15F010205000" inclusive.
            ExpressionStarter<CounterHealthCheck> predicate4001_5000 = PredicateBuilder.New<CounterHealthCheck>();
            predicate4001_5000 = predicate4001_5000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010204001") > 0 && String.Compare(w.CompanySerial, @"15F010205000") < 0)
            || w.CompanySerial == @"15F010204001" || w.CompanySerial == @"15F010205000"));
            List<CounterHealthCheck> countersToBeUpdated4001_5000 = counterHealthCheckService.GetCounterHealthChecks(predicate4001_5000).ToList();
            // Expiry 2018-05-11 gives first allocation 2017-05-11.
            countersToBeUpdated4001_5000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 5, 11); f.CounterFirstAllocationDateTime = new DateTime(2018, 5, 11).AddYears(-1); });
            IEnumerable<string> serial4001_5000List = countersToBeUpdated4001_5000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated4001_5000 = ffCameraService.GetCameras(w => serial4001_5000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated4001_5000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 5, 11); f.CounterFirstAllocationDateTime = new DateTime(2018, 5, 11).AddYears(-1); });
                
            ffCameraService.UpdateCameraList(camerasToBeUpdated4001_5000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated4001_5000);

            // The sixth band covers "15F010205001" through "15F010206000" inclusive.
            ExpressionStarter<CounterHealthCheck> predicate5001_6000 = PredicateBuilder.New<CounterHealthCheck>();
            predicate5001_6000 = predicate5001_6000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010205001") > 0 && String.Compare(w.CompanySerial, @"15F010206000") < 0)
            || w.CompanySerial == @"15F010205001" || w.CompanySerial == @"15F010206000"));
            List<CounterHealthCheck> countersToBeUpdated5001_6000 = counterHealthCheckService.GetCounterHealthChecks(predicate5001_6000).ToList();
            // Expiry 2018-06-23 gives first allocation 2017-06-23.
            countersToBeUpdated5001_6000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 6, 23); f.CounterFirstAllocationDateTime = new DateTime(2018, 6, 23).AddYears(-1); });
            IEnumerable<string> serial5001_6000List = countersToBeUpdated5001_6000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated5001_6000 = ffCameraService.GetCameras(w => serial5001_6000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated5001_6000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 6, 23); f.CounterFirstAllocationDateTime = new DateTime(2018, 6, 23).AddYears(-1); });
                
            ffCameraService.UpdateCameraList(camerasToBeUpdated5001_6000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated5001_6000);

            ExpressionStarter<CounterHealthCheck> predicate6001_7000 = PredicateBuilder.New<CounterHealthCheck>();
            // The last band covers "15F010206001" through "15F010207000" inclusive but also drops
            // the single serial "15F010206332". That counter, and any camera matched only through
            // it, keeps its existing dates.
            predicate6001_7000 = predicate6001_7000.And(w => !String.IsNullOrEmpty(w.CompanySerial) && !watsonsServerGUIDList.Contains(w.ServerGUID ?? "")
            && !toIgnoreCompanyCode.Contains(w.CompanyCode) && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.CompanyCode ?? "").ToLower() != "new" && (w.BranchCode ?? "").ToLower() != "rma1234"
            && w.CompanyID != 0 && w.BranchID != 0
            && ((String.Compare(w.CompanySerial, @"15F010206001") > 0 && String.Compare(w.CompanySerial, @"15F010207000") < 0)
            || w.CompanySerial == @"15F010206001" || w.CompanySerial == @"15F010207000") && w.CompanySerial != @"15F010206332");
            List<CounterHealthCheck> countersToBeUpdated6001_7000 = counterHealthCheckService.GetCounterHealthChecks(predicate6001_7000).ToList();
            // Expiry 2018-09-21 gives first allocation 2017-09-21.
            countersToBeUpdated6001_7000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 9, 21); f.CounterFirstAllocationDateTime = new DateTime(2018, 9, 21).AddYears(-1); });
            IEnumerable<string> serial6001_7000List = countersToBeUpdated6001_7000.Select(s => s.Serial);

            List<FFCamera> camerasToBeUpdated6001_7000 = ffCameraService.GetCameras(w => serial6001_7000List.Contains(w.Serial)).ToList();
            camerasToBeUpdated6001_7000.ForEach(f => { f.CounterWarrantyExpiryDateTime = new DateTime(2018, 9, 21); f.CounterFirstAllocationDateTime = new DateTime(2018, 9, 21).AddYears(-1); });
                
            // This is the last save pair. After it returns, all six bands have been written in
            // order.
            ffCameraService.UpdateCameraList(camerasToBeUpdated6001_7000);
            counterHealthCheckService.UpdateCounterHealthCheckList(countersToBeUpdated6001_7000);
        }
        /// <summary>
        /// Returns a response whose IsSuccessful is true when the body completes, or whose
        /// ErrorMessage holds the processed exception when it throws. The caller gets a result
        /// object instead of an exception.
        /// </summary>
        public async Task<AsyncServiceResponse> TemplateAsyncServiceMethod()
        {
            // Task.Factory.StartNew queues the lambda to the default scheduler, so the work runs
            // off the caller's thread until the await below.
            Task<AsyncServiceResponse> asyncTask = Task.Factory.StartNew<AsyncServiceResponse>(() =>
            {
                AsyncServiceResponse asyncServiceResponse = new AsyncServiceResponse();
                try
                {
                    // The success flag is set only after the work in the try block finishes, so an
                    // exception leaves it at its default.
                    asyncServiceResponse.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    // The exception is turned into text by Utility.ProcessExceptionDetails and
                    // stored on the response; it is not rethrown.
                    asyncServiceResponse.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }

                return asyncServiceResponse;
            });

            // Awaiting the started task hands back the response built inside the lambda, whether
            // that is the success case or the error case.
            return await asyncTask;
        }
    }
}
