/*
 * Keeps a central table of per-server company records in step with the company lists that servers
 * upload, and writes this server's qualifying companies to a file. Each single and list write
 * stages the change in the repository and then calls BulkCommit on the shared unit of work, so
 * every write method is its own save. ProcessClientServerCompanyList compares an upload with the
 * stored rows that carry the same server GUID, sorts it into inserts, updates and removals, and
 * saves them in that order through the list methods. Both long-running methods do their
 * synchronous work inside a Task.Factory.StartNew task and await it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Service for AllServerCompany rows: plain repository reads, writes that commit at once, and
    /// the file export and upload merge.
    /// </summary>
    public class AllServerCompanyService: IAllServerCompanyService
    {
        /// <summary>
        /// Every read and write of AllServerCompany rows in this class goes through this
        /// repository; nothing is saved until unitOfWork is committed.
        /// </summary>
        private readonly IAllServerCompanyRepository allServerCompanyRepository;
        /// <summary>
        /// Provides the company rows that GenerateAllActiveCompanyListFile turns into
        /// AllServerCompany records.
        /// </summary>
        private readonly ICompanyService companyService;
        /// <summary>
        /// Supplies this server's GUID, which is stamped on each exported row.
        /// </summary>
        private readonly IServerIdentificationService serverIdentificationService;
        /// <summary>
        /// Finds the server record behind an upload's GUID, which decides how ResellerId is set
        /// during the merge.
        /// </summary>
        private readonly IFFServerService ffServerService;
        /// <summary>
        /// Shared commit point: each write method ends with BulkCommit on it, either directly or
        /// through SaveAllServerCompany.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;


        public AllServerCompanyService(
            IAllServerCompanyRepository allServerCompanyRepository,
            ICompanyService companyService,
            IServerIdentificationService serverIdentificationService,
            IFFServerService ffServerService,
            IUnitOfWork unitOfWork)
        {
            this.allServerCompanyRepository = allServerCompanyRepository;
            this.serverIdentificationService = serverIdentificationService;
            this.companyService = companyService;
            this.ffServerService = ffServerService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Gets all AllServerCompany based on filter expression
        /// </summary>
        /// <param name="where">Lambda expression for filtering</param>
        /// <returns>Return an AllServerCompany</returns>
        public AllServerCompany GetAllServerCompany(Expression<Func<AllServerCompany, bool>> where)
        {
            // Returns the single entity that the repository's Get yields for the filter.
            AllServerCompany allServerCompany = allServerCompanyRepository.Get(where);
            return allServerCompany;
        }


        /// <summary>
        /// Get AllServerCompany by id
        /// </summary>
        /// <param name="id">AllServerCompany Id</param>
        /// <returns>Return AllServerCompany</returns>
        public AllServerCompany GetAllServerCompany(long id)
        {
            AllServerCompany allServerCompany = allServerCompanyRepository.GetById(id);
            return allServerCompany;
        }


        /// <summary>
        /// Get all AllServerCompanys or based on filter expression
        /// </summary>
        /// <returns>return AllServerCompany list</returns>
        public IEnumerable<AllServerCompany> GetAllServerCompanies()
        {
            // The repository's result is returned as it is, with no ToList here, so the caller
            // does the enumerating.
            IEnumerable<AllServerCompany> query = allServerCompanyRepository.GetAll();
            return query;
        }

        

        /// <summary>
        /// Get all AllServerCompanys or based on filter expression
        /// </summary>
        /// <returns>return AllServerCompany list</returns>
        public IEnumerable<AllServerCompany> GetMany(Expression<Func<AllServerCompany, bool>> where)
        {
            IEnumerable<AllServerCompany> query = allServerCompanyRepository.GetMany(where);
            return query;
        }

        /// <summary>
        /// Create only new AllServerCompany
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void CreateAllServerCompany(AllServerCompany model)
        {
            allServerCompanyRepository.Add(model);
            // Commits at once, so each created record is saved on its own before the method
            // returns.
            SaveAllServerCompany();
        }


        public void CreateAllServerCompanyList(List<AllServerCompany> model)
        {
            // Calls BulkCommit directly; this has the same effect as SaveAllServerCompany, which
            // does nothing else.
            allServerCompanyRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }


        /// <summary>
        /// Create new AllServerCompany with ID return
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Returns New allServerCompany ID</returns>
        public long CreateNewAllServerCompany(AllServerCompany model)
        {
            allServerCompanyRepository.Add(model);
            SaveAllServerCompany();
            // ID is read after the commit, so it returns whatever value the entity holds once the
            // save is done.
            return model.ID;
        }

        /// <summary>
        /// Update AllServerCompany
        /// </summary>
        /// <param name="model"></param>
        public void UpdateAllServerCompany(AllServerCompany model)
        {
            allServerCompanyRepository.Update(model);
            SaveAllServerCompany();
        }

        /// <summary>
        /// Update AllServerCompany List
        /// </summary>
        /// <param name="model"></param>
        public void UpdateAllServerCompanyList(List<AllServerCompany> model)
        {
            // Commits after the bulk update; ProcessClientServerCompanyList passes in stored
            // entities that it has edited in place.
            allServerCompanyRepository.BulkUpdate(model);
            SaveAllServerCompany();
        }

        
        /// <summary>
        /// Delete AllServerCompany from database
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void DeleteAllServerCompany(AllServerCompany model)
        {
            allServerCompanyRepository.Delete(model);
            SaveAllServerCompany();
        }


        public void DeleteAllServerCompanies(List<AllServerCompany> model)
        {
            // Removes the whole list in one bulk call and then commits.
            allServerCompanyRepository.BulkDelete(model);
            SaveAllServerCompany();
        }



        public async Task<GenerateAllActiveCompanyListFileResponse> GenerateAllActiveCompanyListFile()
        {
            // Runs the query, the serialization and the file write on a separate task; this method
            // has no catch, so any exception comes back to the caller at the await.
            Task<GenerateAllActiveCompanyListFileResponse> task = Task.Factory.StartNew(() =>
            {
                GenerateAllActiveCompanyListFileResponse output = new GenerateAllActiveCompanyListFileResponse();


                ServerIdentification ThisServer = serverIdentificationService.ThisServer();


                // Only companies that are not deleted, have a non-zero ID, have FensaTix set and
                // have both a code and a name are exported; a null or empty InstallationPin is
                // written as an empty string.
                List<AllServerCompany> allServerCompanyList = companyService
                    .GetMany(w => w.IsDeleted == false && w.ID != 0 &&  w.FensaTix && !string.IsNullOrEmpty(w.CompanyCode) && !string.IsNullOrEmpty(w.CompanyName))
                    .Select(s =>
                        new AllServerCompany
                        {
                            ServerGUID = ThisServer.GUID,

                            CompanyID = s.ID,
                            CompanyName = s.CompanyName,
                            CompanyCode = s.CompanyCode,
                            InstallationPin = !string.IsNullOrEmpty(s.InstallationPin) ? s.InstallationPin : "",
                            ParentCompanyId = s.ParentCompanyId,
                            OdooPartnerId = s.OdooPartnerId,
                            ResellerId = s.ResellerId

                        }).ToList();


                string jsonString = Utility.ConvertModelToString(allServerCompanyList, false);
                // The file name is a fourteen-digit UTC timestamp with one-second resolution, so
                // two exports in the same second get the same name.
                string fileName = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
                // The file is written with a txt extension under the CompanyList folder below
                // Utility.Root(), and its returned path is passed back in the response.
                string filePath = Utility.WriteToFile(fileName, jsonString, "txt", Utility.Root() + "CompanyList\\");

                output.CompanyListFilePath = filePath;
                output.IsSuccessful = true;

                return output;
            });

            return await task;

        }


        /// <summary>
        /// Merges one server's uploaded company list into the stored rows for that server and
        /// reports success or an error message.
        /// </summary>
        public async Task<UploadClientServerCompanyListResponse> ProcessClientServerCompanyList(List<AllServerCompany> ClientServerCompanyList)
        {
            
            Task<UploadClientServerCompanyListResponse> task = Task.Factory.StartNew(() =>
            {
                UploadClientServerCompanyListResponse output = new UploadClientServerCompanyListResponse();
                try
                {
                    // The first entry's GUID is taken as the sender for the whole list. An empty
                    // list makes First throw, the catch fills in ErrorMessage, and IsSuccessful is
                    // never set.
                    string thisServerGUID = ClientServerCompanyList.First().ServerGUID;
                    int thisServerResellerId = 0;

                    var thisServer = ffServerService.GetFFServer(w => w.ServerGUID == thisServerGUID);
                    bool isCentralServer = (thisServer.IsCentralServer());

                    // ResellerID is a string. TryParse turns "42" into 42, while a value that is
                    // not a number leaves thisServerResellerId at 0.
                    if (!thisServer.IsNull() && !thisServer.ResellerID.IsNullOrEmpty())
                    {
                        int.TryParse(thisServer.ResellerID, out thisServerResellerId);
                    }

                    // Example: stored CompanyIDs {1,2,3} and uploaded CompanyIDs {2,3,4} give 4 as
                    // new, 2 and 3 as updates, and 1 as a removal.
                    List<long> ClientServerCompanyIDList = ClientServerCompanyList.Select(s => s.CompanyID).ToList();
                    List<AllServerCompany> CentralServerCompanyList = GetMany(w => w.ServerGUID == thisServerGUID).ToList();

                    List<long> CentralServerCompanyIDList = CentralServerCompanyList.Select(s => s.CompanyID).ToList();

                    //NEW companies
                    List<AllServerCompany> CentralServernewCompanies = ClientServerCompanyList.Where(w => !CentralServerCompanyIDList.Contains(w.CompanyID)).ToList();
                    // New companies are the uploaded entries with no stored row for this GUID. The
                    // uploaded objects themselves are inserted.
                    CentralServernewCompanies.ForEach(x =>
                    {
                       
                        // A server that is not central stamps its own parsed reseller id on the
                        // company, while a central server keeps the ResellerId that was uploaded.
                        x.ResellerId = !isCentralServer ? thisServerResellerId : x.ResellerId;
                    });

                    //UPDATE companies
                    List<AllServerCompany> CentralServerUpdateCompanies = CentralServerCompanyList.Where(w => ClientServerCompanyIDList.Contains(w.CompanyID)).ToList();

                    // Updates edit the stored entities in place, so BulkUpdate writes back rows
                    // that keep their existing keys.
                    CentralServerUpdateCompanies.ForEach(x =>
                    {
                        // Find returns the first uploaded entry with this CompanyID. One always
                        // exists because the update set was filtered to uploaded IDs.
                        AllServerCompany tmp = ClientServerCompanyList.Find(f => f.CompanyID == x.CompanyID);
                        x.CompanyName = tmp.CompanyName;
                        x.CompanyCode = tmp.CompanyCode;
                        x.InstallationPin = tmp.InstallationPin;
                        x.ParentCompanyId = tmp.ParentCompanyId;
                        // Here x is the stored row, so a central server keeps the stored
                        // ResellerId. ServerGUID and OdooPartnerId are not copied and keep their
                        // stored values.
                        x.ResellerId = !isCentralServer ? thisServerResellerId : x.ResellerId;
                    });


                    //REMOVE companies
                    List<AllServerCompany> CentralServerRemoveCompanies = CentralServerCompanyList.Where(w => !ClientServerCompanyIDList.Contains(w.CompanyID)).ToList();


                    //SAVE
                    CreateAllServerCompanyList(CentralServernewCompanies);
                    // Each list method commits separately. If a later step throws, the catch is
                    // reached after the earlier steps have already been saved.
                    UpdateAllServerCompanyList(CentralServerUpdateCompanies);
                    DeleteAllServerCompanies(CentralServerRemoveCompanies);


                    // Set only after all three saves have returned without an exception.
                    output.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    // Any exception is turned into ErrorMessage, so the task still completes
                    // normally and the await does not throw.
                    output.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }

                return output;
            });

            return await task;
        }


        /// <summary>
        /// Save AllServerCompany to database
        /// </summary>
        public void SaveAllServerCompany()
        {
            // BulkCommit is the only commit used in this class, for single writes as well as
            // lists.
            unitOfWork.BulkCommit();
        }

    }
}
