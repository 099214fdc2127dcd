/*
 * Wraps the Miscellaneous key/value table behind the repository and unit of work passed to the
 * constructor, and builds several settings and counters on top of it. Each single-row write calls
 * Add, Update or Delete on the repository and then commits at once through SaveMiscellaneous, so
 * nothing is batched across calls. The counter methods store an integer as text under a fixed key:
 * they create the row with "1" on first use and increment it afterwards. The settings readers fall
 * back to defaults when a row is missing, and their catch blocks leave the response as built so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Databases;
namespace TormeTo.Services.SingularService
{
    public class MiscellaneousService : IMiscellaneousService
    {
        #region Private
        private readonly IMiscellaneousRepository miscellaneousRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion
        #region Constructor
        public MiscellaneousService(IMiscellaneousRepository miscellaneousRepository, IUnitOfWork unitOfWork)
        {
            this.miscellaneousRepository = miscellaneousRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion
        #region GetBillingDetail
        public Miscellaneous GetMiscellaneous(Expression<Func<Miscellaneous, bool>> where)
        {
            var response = miscellaneousRepository.Get(where);
            return response;
        }
        public Miscellaneous GetMiscellaneous(long id)
        {
            var response = miscellaneousRepository.GetById(id);
            return response;
        }

        public IEnumerable<Miscellaneous> GetAllMiscellaneouss()
        {
            var response = miscellaneousRepository.GetAll();
            return response;
        }
        public IEnumerable<Miscellaneous> GetMiscellaneouss(Expression<Func<Miscellaneous, bool>> where)
        {
            var response = miscellaneousRepository.GetMany(where);
            return response;
        }
        /// <summary>
        /// Commits immediately and always returns an empty string. The counter methods below call
        /// it to insert their first row.
        /// </summary>
        public String CreateMiscellaneous(Miscellaneous model)
        {           
            miscellaneousRepository.Add(model);
            SaveMiscellaneous();
            return "";
        }
        /// <summary>
        /// The bulk insert is committed through BulkCommit, whereas the single-row paths and the
        /// bulk update commit through Commit.
        /// </summary>
        public void CreateMiscellaneousList(List<Miscellaneous> model)
        {
            miscellaneousRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        public void UpdateMiscellaneous(Miscellaneous model)
        {
            miscellaneousRepository.Update(model);
            SaveMiscellaneous();
        }
        public void UpdateMiscellaneousList(List<Miscellaneous> model)
        {
            miscellaneousRepository.BulkUpdate(model);
            SaveMiscellaneous();
        }
        public void DeleteMiscellaneous(Miscellaneous model)
        {
            miscellaneousRepository.Delete(model);
            SaveMiscellaneous();
        }
        public void SaveMiscellaneous()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Get database connection from Miscellaneous table
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetSupportPortalDBConnection()
        {
            // With no row under this key the connection string is empty. The connection is built
            // but not opened, and disposing it is left to the caller.
            var supportPortalDBResult = miscellaneousRepository.Get(w => w.Key == "SupportPortalDBConnection");
            var connectionStr = supportPortalDBResult != null ? supportPortalDBResult.Value : "";
            SqlConnection conn = new SqlConnection(connectionStr);
            return conn;
        }

        /// <summary>
        /// Get the number of time the CounterAllocationHistoryPatch code has been run on this control panel
        /// </summary>
        /// <returns></returns>
        public GetCounterAllocationHistoryPatchStatusResponse GetCounterAllocationHistoryPatchStatus() {

            GetCounterAllocationHistoryPatchStatusResponse response = new GetCounterAllocationHistoryPatchStatusResponse();

            // A missing row gives 0. A stored value that Convert.ToInt32 cannot parse throws, is
            // caught, and leaves RunCount at the response's initial value.
            try {
                Miscellaneous misc = miscellaneousRepository.Get(w => w.Key == "CounterAllocationHistoryPatchCount");

                if(misc.IsNull()) {
                    response.RunCount = 0;
                } else {
                    // Convert.ToInt32 returns 0 for a null Value rather than throwing.
                    response.RunCount = Convert.ToInt32(misc.Value);
                }
            } catch(Exception ex) {

            }

            return response;

        }

        /// <summary>
        /// Update the database that the CounterAllocationHistoryPatch code has been run on this control panel
        /// </summary>
        /// <returns></returns>
        public void UpdateCounterAllocationHistoryPatchStatusResponse() {

            try {
                // Example: a stored "4" becomes "5" and is committed; with no row, a new row
                // holding "1" is inserted. Any failure, including a non-numeric stored value, is
                // swallowed, and the method gives the caller no way to see it.
                Miscellaneous misc = miscellaneousRepository.Get(w => w.Key == "CounterAllocationHistoryPatchCount");
                if(misc.IsNull()) { // Record doesn't not exist, create new table record
                    Miscellaneous newMisc = new Miscellaneous();
                    newMisc.Key = "CounterAllocationHistoryPatchCount";
                    newMisc.Value = "1";

                    CreateMiscellaneous(newMisc);
                } else { // Table exist. update the run count

                    var currentCount = Convert.ToInt32(misc.Value);
                    currentCount++;
                    misc.Value = currentCount.ToString();
                    UpdateMiscellaneous(misc);
                }
            } catch(Exception ex) {

            }
        }


        /// <summary>
        /// Increments the GetCounterDetailsLog counter the same way the patch-count updater does,
        /// and returns the new count as text. For example, a stored "6" comes back as "7".
        /// </summary>
        public string LogGetCounterDetails() {

            Miscellaneous misc = new Miscellaneous();

            try {
                misc = miscellaneousRepository.Get(w => w.Key == "GetCounterDetailsLog");
                if(misc.IsNull()) { // Record doesn't not exist, create new table record
                    Miscellaneous newMisc = new Miscellaneous();
                    newMisc.Key = "GetCounterDetailsLog";
                    newMisc.Value = "1";
                    // misc is pointed at the new row so that the final return reports "1" on the
                    // first call.
                    misc = newMisc;

                    CreateMiscellaneous(newMisc);
                } else { // Table exist. update the run count
                         
                    var currentCount = Convert.ToInt32(misc.Value);
                    currentCount++;
                    misc.Value = currentCount.ToString();
                    UpdateMiscellaneous(misc);
                }
            } catch(Exception ex) {

            }

            // If Get throws, misc is still the blank instance created at the top, and that
            // instance's Value is what gets returned.
            return misc.Value;
        }


        /// <summary>
        /// Get the number of time the first Dalvitor allocation code has been run on this control panel
        /// </summary>
        /// <returns></returns>
        public GetDalvitorCounterFirstAllocationPatchStatusResponse GetDalvitorCounterFirstAllocationPatchStatus() {

            GetDalvitorCounterFirstAllocationPatchStatusResponse response = new GetDalvitorCounterFirstAllocationPatchStatusResponse();

            try {
                // The stored key differs from the Dalvitor name in the method; keep both this and
                // the update method on the same key or the count resets.
                Miscellaneous misc = miscellaneousRepository.Get(w => w.Key == "BBXCounterFirstAllocationPatchCount");

                if(misc.IsNull()) {
                    response.RunCount = 0;
                } else {
                    response.RunCount = Convert.ToInt32(misc.Value);
                }
            } catch(Exception ex) {

            }

            return response;

        }

        /// <summary>
        /// Update the database that the Dalvitor allocation code has been run on this control panel
        /// </summary>
        /// <returns></returns>
        public void UpdateDalvitorCounterFirstAllocationPatchStatusResponse() {

            try {
                Miscellaneous misc = miscellaneousRepository.Get(w => w.Key == "BBXCounterFirstAllocationPatchCount");
                if(misc.IsNull()) { // Record doesn't not exist, create new table record
                    Miscellaneous newMisc = new Miscellaneous();
                    newMisc.Key = "BBXCounterFirstAllocationPatchCount";
                    newMisc.Value = "1";
                    CreateMiscellaneous(newMisc);
                } else { // Table exist. update the run count

                    var currentCount = Convert.ToInt32(misc.Value);
                    currentCount++;
                    misc.Value = currentCount.ToString();
                    UpdateMiscellaneous(misc);
                }

            } catch(Exception ex) {

            }

        }

        #region Method-GetLiveServerAddressResponse
        /// <summary>
        /// Starts from a built-in default address (secure, port 443). On the first call, when no
        /// LiveServerAddress row exists, it stores that default in serialized form, so later calls
        /// return the stored value instead.
        /// </summary>
        public GetLiveServerAddressResponse GetLiveServerAddressResponse() {

            var response = new GetLiveServerAddressResponse();

            response.liveServerAddress = new LiveServerAddress();
            response.liveServerAddress.Domain = "live.counter-server.example";
            response.liveServerAddress.Port = 443;
            response.liveServerAddress.IsSecure = true;


            string thisKey = "LiveServerAddress";

            try {
                // GetMany followed by FirstOrDefault takes the first match if more than one row
                // carries this key.
                Miscellaneous miscellaneous = miscellaneousRepository.GetMany(w => w.Key == thisKey).FirstOrDefault();
                if(miscellaneous.IsNull()) { //4) Record doesn't not exist, create new table record
                    Miscellaneous newMisc = new Miscellaneous();
                    newMisc.Key = thisKey;
                    newMisc.Value = Utility.ConvertModelToString(response.liveServerAddress);
                    CreateMiscellaneous(newMisc);
                } else { // 5) Table exist. return the deserialized value
                    // A stored row always takes precedence over the default, so changing the live
                    // address means editing this row's serialized value.
                    response.liveServerAddress = miscellaneous.Value.Deserialize<LiveServerAddress>();
                }
            } catch(Exception ex) {
                // Only the failure path sets isSuccessful; on success it keeps whatever value the
                // response type starts with.
                response.isSuccessful = false;
            }

            return response;
        }
        #endregion Method-GetLiveServerAddressResponse

        /// <summary>
        /// Get the support portal access expiry settings
        /// </summary>
        /// <returns></returns>
        public GetSupportPortalAccessSettingResponse GetSupportPortalAccessSetting() {

            GetSupportPortalAccessSettingResponse response = new GetSupportPortalAccessSettingResponse();

            try {
                // Both keys are fetched in one query and then picked from the list with Find,
                // which returns null for a key that has no row.
                List<Miscellaneous> miscs = miscellaneousRepository.GetMany(w => w.Key == "SupportPortalExpiryUnit" || w.Key == "SupportPortalExpiryThreshold").ToList();
                // The unit is kept only when it is exactly "day", "minute" or "second", and the
                // comparison is case-sensitive. A missing row or any other text, such as "Day" or
                // "hour", gives "day".
                response.accessExpiryUnit = (miscs.Find(w => w.Key == "SupportPortalExpiryUnit").IsNull() || 
                                              (miscs.Find(w => w.Key == "SupportPortalExpiryUnit").Value != "day" && 
                                              miscs.Find(w => w.Key == "SupportPortalExpiryUnit").Value != "minute"  &&
                                              miscs.Find(w => w.Key == "SupportPortalExpiryUnit").Value != "second")) 
                          ? "day" : miscs.Find(w => w.Key == "SupportPortalExpiryUnit").Value;
                response.accessExpiryThreshold = (miscs.Find(w => w.Key == "SupportPortalExpiryThreshold").IsNull() 
                                                  || !(Convert.ToDouble(miscs.Find(w => w.Key == "SupportPortalExpiryThreshold").Value) > 1)) 
                                                  ? 1 :Convert.ToDouble(miscs.Find(w => w.Key == "SupportPortalExpiryThreshold").Value);               
            } catch(Exception ex) {
            }

            return response;
        }

        /// <summary>
        /// Static, so this one address is shared by every instance and caller.
        /// </summary>
        public static string CentralServerActionController = "http://localhost:11111/Api/Action/";
        #endregion
    }
}
