/*
 * Keeps a central table of per-server user records in step with the user lists that servers
 * upload, and writes this server's users to a file. Each write stages the change in the repository
 * and calls BulkCommit on the shared unit of work at once. GenerateAllActiveUserListFile matches
 * each user to a non-deleted company by CompanyCode and includes credentials and deletion state.
 * ProcessClientServerUserList compares an upload with the stored rows for the same server GUID,
 * stamps the sending server's ServerShortId, keeps stored credentials when the upload has none,
 * and saves inserts, updates and removals in that order. Both long-running methods run inside a
 * Task.Factory.StartNew task and are awaited.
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
    public class AllServerUserService : IAllServerUserService
    {
        /// <summary>
        /// Every read and write of AllServerUser rows goes through this repository and is committed
        /// through unitOfWork.
        /// </summary>
        private readonly IAllServerUserRepository allServerUserRepository;
        /// <summary>
        /// Provides the non-deleted companies used to resolve each exported user's CompanyID.
        /// </summary>
        private readonly ICompanyService companyService;
        /// <summary>
        /// Provides the users that GenerateAllActiveUserListFile exports.
        /// </summary>
        private readonly IUserService userService;
        private readonly IITSettingService itSettingService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFVerificationStudyReportService ffVideoStudyReportService;
        /// <summary>
        /// Shared commit point: every write method here ends with BulkCommit on it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Finds the uploading server's record, whose ServerShortId is stamped on new and updated
        /// users.
        /// </summary>
        private readonly IFFServerService ffServerService;
        public AllServerUserService(
            IAllServerUserRepository allServerUserRepository,
            ICompanyService companyService,
            IUserService userService,
            IITSettingService itSettingService,
            IServerIdentificationService serverIdentificationService,
            IFFCameraService ffCameraService,
            IFFVerificationStudyReportService ffVideoStudyReportService,
            IUnitOfWork unitOfWork,
            IFFServerService ffServerService)
        {
            this.allServerUserRepository = allServerUserRepository;
            this.userService = userService;
            this.companyService = companyService;
            this.itSettingService = itSettingService;
            this.serverIdentificationService = serverIdentificationService;
            this.ffCameraService = ffCameraService;
            this.ffVideoStudyReportService = ffVideoStudyReportService;
            this.unitOfWork = unitOfWork;
            this.ffServerService = ffServerService;
        }


        /// <summary>
        /// Gets all AllServerUser based on filter expression
        /// </summary>
        /// <param name="where">Lambda expression for filtering</param>
        /// <returns>Return an AllServerUser</returns>
        public AllServerUser GetAllServerUser(Expression<Func<AllServerUser, bool>> where)
        {
            // Returns the single entity that the repository's Get yields for the filter.
            AllServerUser allServerUser = allServerUserRepository.Get(where);
            return allServerUser;
        }

        /// <summary>
        /// Get AllServerUser by id
        /// </summary>
        /// <param name="id">AllServerUser Id</param>
        /// <returns>Return AllServerUser</returns>
        public AllServerUser GetAllServerUser(long id)
        {
            AllServerUser allServerUser = allServerUserRepository.GetById(id);
            return allServerUser;
        }

        /// <summary>
        /// Get all AllServerUsers or based on filter expression
        /// </summary>
        /// <returns>return AllServerUser list</returns>
        public IEnumerable<AllServerUser> GetAllServerUsers()
        {
            // Returned as the repository yields it, with no ToList, so the caller enumerates it.
            IEnumerable<AllServerUser> query = allServerUserRepository.GetAll();
            return query;
        }


        /// <summary>
        /// Get All AllServerUsers list from ids
        /// </summary>
        /// <returns>return AllServerUser list</returns>
        public List<AllServerUser> GetAllServerUsers(List<long> ids)
        {
            // Returns the rows whose ID is in ids, collected at once with ToList; an empty ids
            // list matches no rows.
            List<AllServerUser> query = allServerUserRepository.GetMany(b => ids.Contains(b.ID)).ToList();
            return query;
        }

        /// <summary>
        /// Get all AllServerUsers or based on filter expression
        /// </summary>
        /// <returns>return AllServerUser list</returns>
        public IEnumerable<AllServerUser> GetAllServerUsers(Expression<Func<AllServerUser, bool>> where)
        {
            // Same as GetAllAllServerUsersByCompanyId: the filter alone decides which rows are
            // returned.
            IEnumerable<AllServerUser> query = allServerUserRepository.GetMany(where);
            return query;
        }

        /// <summary>
        /// Create only new AllServerUser
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void CreateAllServerUser(AllServerUser model)
        {
            allServerUserRepository.Add(model);
            // Commits at once, so each created user is saved on its own.
            SaveAllServerUser();
        }

        /// <summary>
        /// Create AllServerUser List
        /// </summary>
        /// <param name="model"></param>
        public void CreateAllServerUserList(List<AllServerUser> model)
        {
            allServerUserRepository.BulkInsert(model);
            // Calls BulkCommit directly, which is the same as SaveAllServerUser.
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Create new AllServerUser with ID return
        /// </summary>
        /// <param name="model"></param>
        /// <returns>Returns New allServerUser ID</returns>
        public long CreateNewAllServerUser(AllServerUser model)
        {
            allServerUserRepository.Add(model);
            SaveAllServerUser();
            // ID is read after the commit, so it returns the value the entity holds once it has
            // been saved.
            return model.ID;
        }

        /// <summary>
        /// Update AllServerUser
        /// </summary>
        /// <param name="model"></param>
        public void UpdateAllServerUser(AllServerUser model)
        {
            allServerUserRepository.Update(model);
            SaveAllServerUser();
        }

        /// <summary>
        /// Update AllServerUser List
        /// </summary>
        /// <param name="model"></param>
        public void UpdateAllServerUserList(List<AllServerUser> model)
        {
            allServerUserRepository.BulkUpdate(model);
            // Receives stored entities that ProcessClientServerUserList has edited in place, then
            // commits.
            SaveAllServerUser();
        }

        /// <summary>
        /// Update AllServerUser and return AllServerUser ID
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public long UpdateSite(AllServerUser model)
        {
            // Works like UpdateAllServerUser but also returns the entity's ID after the commit.
            allServerUserRepository.Update(model);
            SaveAllServerUser();
            return model.ID;
        }

        /// <summary>
        /// Delete AllServerUser from database
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void DeleteAllServerUser(AllServerUser model)
        {
            allServerUserRepository.Delete(model);
            SaveAllServerUser();
        }

        /// <summary>
        /// Delete AllServerUser from database
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void DeleteAllServerUsers(List<AllServerUser> model)
        {
            allServerUserRepository.BulkDelete(model);
            // Removes the whole list in one bulk call and then commits.
            SaveAllServerUser();
        }

        

        /// <summary>
        /// Save AllServerUser to database
        /// </summary>
        public void SaveAllServerUser()
        {
            // BulkCommit is the only commit used in this class.
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Passes the caller's filter straight to GetMany; nothing in this method restricts the
        /// rows to one company.
        /// </summary>
        public IEnumerable<AllServerUser> GetAllAllServerUsersByCompanyId(Expression<Func<AllServerUser, bool>> where)
        {
            IEnumerable<AllServerUser> query = allServerUserRepository.GetMany(where);
            return query;
        }

        
        public async Task<GenerateAllActiveUserListFileResponse> GenerateAllActiveUserListFile()
        {
            // Runs the queries, the mapping and the file write on a separate task; there is no
            // catch, so failures reach the caller at the await.
            Task<GenerateAllActiveUserListFileResponse> task = Task.Factory.StartNew(() =>
            {
                GenerateAllActiveUserListFileResponse output = new GenerateAllActiveUserListFileResponse();
                List<AllServerUser> allServerUserList = new List<AllServerUser>();


                // This server's GUID is stamped on each exported user so the receiver can match
                // rows to their source.
                ServerIdentification thisServer = serverIdentificationService.ThisServer();

                // Only non-deleted companies are loaded, so a user whose company is deleted cannot
                // be matched to it below.
                List<Company> companyList = companyService.GetCompanies().Where(w => w.IsDeleted == false).ToList();

                // Every user that GetAllFFUsers returns is exported, deleted ones included, with
                // IsDeleted copied. CompanyID is the ID of the first company whose CompanyCode
                // equals the user's, or 0 if none matches. A null DeleteDate becomes
                // Utility.DefaultDateTime(), and PasswordHashed and Salt are carried along.
                allServerUserList = userService.GetAllFFUsers()
                    .Select(s =>
                        new AllServerUser
                        {
                            ServerGUID = thisServer.GUID,
                            CompanyID = !(companyList.Find(f => f.CompanyCode == s.CompanyCode).IsNull())
                                ? companyList.Find(f => f.CompanyCode == s.CompanyCode).ID
                                : 0,

                            UserName = s.UserName,
                            UserID = s.ID,
                            Name = s.Name,
                            Email = s.Email,
                            UserRole = s.UserRole,


                            IsDeleted = s.IsDeleted,
                            DeleteDate = s.DeleteDate == null ? Utility.DefaultDateTime() : s.DeleteDate,


                            PasswordHashed = s.PasswordHashed,
                            Salt = s.Salt

                        }).ToList();

               
                string jsonString = Utility.ConvertModelToString(allServerUserList, false);
                // The file name is a fourteen-digit UTC timestamp, so two exports in the same
                // second share a name.
                string fileName = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
                // The file is written with a json extension under the UserList folder below
                // Utility.Root(), and its path is returned in the response.
                string filePath = Utility.WriteToFile(fileName, jsonString, "json", Utility.Root() + "UserList\\");

                output.UserListFilePath = filePath;
                output.IsSuccessful = true;

                return output;
            });

            return await task;
        }



        /// <summary>
        /// Merges one server's uploaded user list into the stored rows for that server; users are
        /// matched by UserID, not by row ID.
        /// </summary>
        public async Task<UploadClientServerUserListResponse> ProcessClientServerUserList(List<AllServerUser> ClientServerUserList)
        {
            Task<UploadClientServerUserListResponse> task = Task.Factory.StartNew(() =>
            {
                UploadClientServerUserListResponse output = new UploadClientServerUserListResponse();
                
                try
                {
                    // The first entry's GUID is used as the sender for the whole list. An empty
                    // list makes First throw, which the catch turns into ErrorMessage.
                    string thisServerGUID = ClientServerUserList.First().ServerGUID;
                    List<long> ClientServerUserIDList = ClientServerUserList.Select(s => s.UserID).ToList();
                    List<AllServerUser> CentralServerUserList = GetAllServerUsers(w => w.ServerGUID == thisServerGUID).ToList();

                    // Example: stored UserIDs {5,6} and uploaded UserIDs {6,7} give 7 as new, 6 as
                    // an update, and 5 as a removal.
                    List<long> CentralServerUserIDList = CentralServerUserList.Select(s => s.UserID).ToList();

                    // The server record matching the GUID supplies the ServerShortId written to
                    // new and updated users.
                    FFServer tmpServer = ffServerService.GetFFServer(w => w.ServerGUID == thisServerGUID);

                    //NEW
                    List<AllServerUser> CentralServernewUsers = ClientServerUserList.Where(w => !CentralServerUserIDList.Contains(w.UserID)).ToList();
                    // New users are the uploaded objects whose UserID has no stored row for this
                    // GUID, inserted with the server's ServerShortId added.
                    CentralServernewUsers.ForEach(x =>
                    {
                        x.ServerShortId = tmpServer.ServerShortId;
                    });

                    //UPDATE
                    List<AllServerUser> CentralServerUpdateUsers = CentralServerUserList.Where(w => ClientServerUserIDList.Contains(w.UserID)).ToList();
                    // Stored rows whose UserID is in the upload are edited in place, so BulkUpdate
                    // keeps their keys.
                    CentralServerUpdateUsers.ForEach(x =>
                    {
                        // Find takes the first uploaded entry with this UserID, so if UserIDs
                        // repeat in the upload, the first one wins.
                        AllServerUser tmp = ClientServerUserList.Find(f => f.UserID == x.UserID);

                        if (tmp != null)
                        {
                            x.ServerGUID = tmp.ServerGUID;
                            x.UserName = tmp.UserName;
                            x.UserID = tmp.UserID;
                            x.Name = tmp.Name;
                            x.CompanyID = tmp.CompanyID;
                            x.Email = tmp.Email;
                            x.UserRole = tmp.UserRole;
                            x.IsDeleted = tmp.IsDeleted;
                            x.DeleteDate = tmp.DeleteDate;
                            // A null uploaded hash or salt keeps the stored value, so an upload
                            // without credentials does not blank them. The cast to object makes
                            // this a plain reference check.
                            x.PasswordHashed = (((object)tmp.PasswordHashed) == null) ? x.PasswordHashed : tmp.PasswordHashed;
                            x.Salt = (((object)tmp.Salt) == null) ? x.Salt : tmp.Salt;
                            x.ServerShortId = tmpServer.ServerShortId;
                        }

                    });
                    
                    //REMOVE
                    List<AllServerUser> CentralServerRemoveUsers = CentralServerUserList.Where(w => !ClientServerUserIDList.Contains(w.UserID)).ToList();


                    //SAVE
                    CreateAllServerUserList(CentralServernewUsers);
                    // Each list method commits separately, so inserts are already saved before
                    // updates and removals run.
                    UpdateAllServerUserList(CentralServerUpdateUsers);
                    DeleteAllServerUsers(CentralServerRemoveUsers);


                    // Set only after all three saves have returned.
                    output.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    // Any exception becomes ErrorMessage, and the task still completes normally
                    // for the awaiting caller.
                    output.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }
                
                return output;
            });

            return await task;
        }

    }
}
