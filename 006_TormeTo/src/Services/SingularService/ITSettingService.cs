/*
 * Stores per-branch network settings as ITSetting rows, one row per IP, grouped under a generated
 * key code. It offers thin repository wrappers plus two higher-level routines. ProcessITSetting
 * turns a site form into rows, either under a fresh key code or by replacing the rows of an
 * existing one. ProcessITSettingList reconciles a batch sent from a client with the stored rows by
 * their BranchCode and KeyCode pair. Every write path ends in unitOfWork.BulkCommit, so a change
 * is stored only after that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Repositories;
using Z.EntityFramework.Extensions;
using System.Data.Entity;

namespace TormeTo.Services.SingularService
{
    public class ITSettingService : IITSettingService
    {
        private readonly IITSettingRepository itSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public ITSettingService(IITSettingRepository itSettingRepository, IUnitOfWork unitOfWork)
        {
            this.itSettingRepository = itSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        #region Basic
        public ITSetting GetITSetting(Expression<Func<ITSetting, bool>> where)
        {
            return itSettingRepository.Get(where);
        }
        public ITSetting GetITSetting(long id)
        {
            return itSettingRepository.GetById(id);
        }
        public IEnumerable<ITSetting> GetAllITSettings()
        {
            return itSettingRepository.GetAll();
        }
        /// <summary>
        /// Materializes the rows whose ID appears in ids; an empty list yields an empty result.
        /// </summary>
        public List<ITSetting> GetITSettings(List<long> ids)
        {
            return itSettingRepository.GetMany(b => ids.Contains(b.ID)).ToList();
        }
        public IEnumerable<ITSetting> GetITSettings(Expression<Func<ITSetting, bool>> where)
        {
            return itSettingRepository.GetMany(where);
        }
        public void CreateITSetting(ITSetting model)
        {
            itSettingRepository.Add(model);
            SaveITSetting();
        }
        /// <summary>
        /// Inserts the whole list through the bulk path and commits it at once; both
        /// ProcessITSetting and ProcessITSettingList add rows only through this method.
        /// </summary>
        public void CreateITSettingList(List<ITSetting> model)
        {
            itSettingRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Returns model.ID read after SaveITSetting has run.
        /// </summary>
        public long CreateNewITSetting(ITSetting model)
        {
            itSettingRepository.Add(model);
            SaveITSetting();
            return model.ID;
        }
        public void UpdateITSetting(ITSetting model)
        {
            itSettingRepository.Update(model);
            SaveITSetting();
        }
        public void UpdateITSettingList(List<ITSetting> model)
        {
            itSettingRepository.BulkUpdate(model);
            SaveITSetting();
        }
        /// <summary>
        /// Same write as UpdateITSetting, but hands back the row's ID.
        /// </summary>
        public long UpdateSite(ITSetting model)
        {
            itSettingRepository.Update(model);
            SaveITSetting();
            return model.ID;
        }
        public void DeleteITSetting(ITSetting model)
        {
            itSettingRepository.Delete(model);
            SaveITSetting();
        }
        public void DeleteITSettings(List<ITSetting> model)
        {
            itSettingRepository.BulkDelete(model);
            SaveITSetting();
        }
        #endregion


        /// <summary>
        /// Every write method except CreateITSettingList ends here, using the bulk commit even for
        /// single-row changes.
        /// </summary>
        public void SaveITSetting()
        {
            unitOfWork.BulkCommit();
        }


        /// <summary>
        /// The filter comes entirely from the caller, so this behaves exactly like
        /// GetITSettings(where).
        /// </summary>
        public IEnumerable<ITSetting> GetAllITSettingsByCompanyId(Expression<Func<ITSetting, bool>> where)
        {
            return itSettingRepository.GetMany(where);
        }

        #region Process Function

        /// <summary>
        /// Returns IsSuccessful false with an ErrorMessage unless createOrUpdate is exactly
        /// "create" or "update" (case-sensitive) and the branch name and code pass the file-name
        /// character check; on success KeyCode carries the key code shared by all rows written.
        /// </summary>
        public getProcessITSetting ProcessITSetting(SiteDetailsVM data, string createOrUpdate = "")
        {
            var returnMsg = new getProcessITSetting();
            returnMsg.IsSuccessful = false;

            // Both values are checked before any database work, so a rejected branch leaves stored
            // rows untouched.
            if (!Utility.CheckInvalidFileNameCharacter(data.branch.BranchName) || !Utility.CheckInvalidFileNameCharacter(data.branch.BranchCode))
            {
                returnMsg.ErrorMessage = "Invalid branch name or branch code";
                return returnMsg;
            }

            List<ITSetting> tempITSettingList = new List<ITSetting>();
            ITSettingViewModel newITSettingEntry = data.ITSettings;
            // loopint counts key-code collisions and counterStrLength is the length passed to
            // GUIDGenerator; both start fresh on each call.
            int loopint = 0;
            int counterStrLength = 5;
            string orderCode = "";
            int index = 0;

            if(createOrUpdate == "create")
            {
                bool found = true;
                string keycode = Utility.GUIDGenerator(counterStrLength);

                // Each candidate is looked up among stored rows; a collision draws a new code, and
                // the 10th collision raises the length, so the first 11 candidates have 5
                // characters and the 12th has 6. The code is not reserved until the rows are
                // inserted.
                while (found)
                {
                    var tempData = GetITSetting(w => w.KeyCode == keycode);
                    if (tempData == null)
                    {
                        found = false;
                    }
                    else
                    {
                        keycode = Utility.GUIDGenerator(counterStrLength);
                        loopint += 1;
                        if (loopint == 10)
                        {
                            counterStrLength += 1;
                            loopint = 0;
                        }
                    }
                }
                
                // One row per IPList entry, with the port taken from IPPortList at the same index,
                // so IPPortList must be at least as long as IPList; the shared fields are copied
                // to every row and ResellerCompanyCode is set empty.
                for (int i = 0; i < newITSettingEntry.IPList.Count; i++)
                {
                    index = i + 1;

                    if (index.ToString().Length > 1)
                        orderCode = index.ToString();
                    else
                        orderCode = "0" + index.ToString();

                    ITSetting tempITSettings = new ITSetting();
                    tempITSettings.DNS1 = newITSettingEntry.DNS1;
                    tempITSettings.DNS2 = newITSettingEntry.DNS2;
                    tempITSettings.Gateway = newITSettingEntry.Gateway;
                    tempITSettings.isProxy = newITSettingEntry.isProxy;
                    tempITSettings.IsStaticIP = newITSettingEntry.IsStaticIP;
                    tempITSettings.ProxyAddress = newITSettingEntry.ProxyAddress;
                    tempITSettings.ProxyPassword = newITSettingEntry.ProxyPassword;
                    tempITSettings.ProxyPort = newITSettingEntry.ProxyPort;
                    tempITSettings.ProxyUsername = newITSettingEntry.ProxyUsername;
                    tempITSettings.Subnet = newITSettingEntry.Subnet;
                    tempITSettings.IP = newITSettingEntry.IPList[i];
                    tempITSettings.Port = newITSettingEntry.IPPortList[i];
                    tempITSettings.KeyCode = keycode;
                    tempITSettings.BranchCode = data.branch.BranchCode;
                    tempITSettings.BranchName = data.branch.BranchName;
                    tempITSettings.ResellerCompanyCode = "";
                    tempITSettings.Server = newITSettingEntry.Server;
                    tempITSettings.MTU = newITSettingEntry.MTU;
                    tempITSettingList.Add(tempITSettings);
                }

                // An empty IPList still reports success with a new key code but stores no rows.
                CreateITSettingList(tempITSettingList);

                returnMsg.KeyCode = keycode;
                returnMsg.IsSuccessful = true;
                return returnMsg;
            }
            else if(createOrUpdate == "update")
            {
                string keycode = "";

                // A non-empty key code has its existing rows deleted and committed, then rebuilt
                // under the same code; a null or empty one gets a fresh code generated exactly as
                // in the create branch.
                if (data.branch.KeyCode != null && data.branch.KeyCode != "")
                {
                    var deleteList = GetITSettings(w => w.KeyCode == data.branch.KeyCode).ToList();
                    // This delete is committed on its own before the new rows are inserted, so if
                    // the insert throws, the key is left with no rows; an empty IPList likewise
                    // removes the rows and adds none.
                    DeleteITSettings(deleteList);
                    keycode = data.branch.KeyCode;
                }
                else
                {
                    bool found = true;
                    keycode = Utility.GUIDGenerator(counterStrLength);

                    while (found)
                    {
                        var tempData = GetITSetting(w => w.KeyCode == keycode);
                        if (tempData == null)
                        {
                            found = false;
                        }
                        else
                        {
                            keycode = Utility.GUIDGenerator(counterStrLength);
                            loopint += 1;
                            if (loopint == 10)
                            {
                                counterStrLength += 1;
                                loopint = 0;
                            }
                        }
                    }
                }

                // Same row construction as the create branch, so an update replaces the key's rows
                // wholesale instead of editing them in place.
                for (int i = 0; i < newITSettingEntry.IPList.Count; i++)
                {
                    index = i + 1;

                    if (index.ToString().Length > 1)
                        orderCode = index.ToString();
                    else
                        orderCode = "0" + index.ToString();

                    ITSetting tempITSettings = new ITSetting();
                    tempITSettings.DNS1 = newITSettingEntry.DNS1;
                    tempITSettings.DNS2 = newITSettingEntry.DNS2;
                    tempITSettings.Gateway = newITSettingEntry.Gateway;
                    tempITSettings.isProxy = newITSettingEntry.isProxy;
                    tempITSettings.IsStaticIP = newITSettingEntry.IsStaticIP;
                    tempITSettings.ProxyAddress = newITSettingEntry.ProxyAddress;
                    tempITSettings.ProxyPassword = newITSettingEntry.ProxyPassword;
                    tempITSettings.ProxyPort = newITSettingEntry.ProxyPort;
                    tempITSettings.ProxyUsername = newITSettingEntry.ProxyUsername;
                    tempITSettings.Subnet = newITSettingEntry.Subnet;
                    tempITSettings.IP = newITSettingEntry.IPList[i];
                    tempITSettings.Port = newITSettingEntry.IPPortList[i];
                    tempITSettings.KeyCode = keycode;
                    tempITSettings.BranchCode = data.branch.BranchCode;
                    tempITSettings.BranchName = data.branch.BranchName;
                    tempITSettings.ResellerCompanyCode = "";
                    tempITSettings.Server = newITSettingEntry.Server;
                    tempITSettings.MTU = newITSettingEntry.MTU;
                    tempITSettingList.Add(tempITSettings);
                }

                CreateITSettingList(tempITSettingList);

                returnMsg.KeyCode = keycode;
                returnMsg.IsSuccessful = true;
                return returnMsg;
            } 
            else
            {
                returnMsg.ErrorMessage = "No method was selected.";
                return returnMsg;
            }
        }

        /// <summary>
        /// Runs on a task-pool thread and returns 0 once all writes finish, or -1 after logging any
        /// exception. Incoming entries are matched to stored rows by the string BranchCode + "_" +
        /// KeyCode, for example "B01_AB12C".
        /// </summary>
        public async Task<int> ProcessITSettingList(List<ITSetting> ITSetttingList, string serverGuid = "")
        {
            return await Task.Factory.StartNew<int>(() =>
            {
                try
                {
                    var seperatedITSettingList = ITSetttingList.Select(s => s.KeyCode).Distinct().ToList();
                    var ClientServerITSettingList = ITSetttingList.Select(s => s.BranchCode + "_" + s.KeyCode).ToList();

                    List<ITSetting> CentraliTSetting;
                    // With a serverGuid, only stored rows whose ServerGuid equals it ignoring case
                    // count as existing, and a null ServerGuid compares as ""; without one, every
                    // stored row of the pair counts.
                    if (!serverGuid.IsNullOrEmpty())
                    {
                        CentraliTSetting = GetITSettings(w => (w.ServerGuid ?? "").ToLower() == serverGuid.ToLower()
                        && ClientServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode)).ToList();
                    }
                    else
                    {
                        CentraliTSetting = GetITSettings(w => ClientServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode)).ToList();
                    }

                    // Rows for the same branch and key with no ServerGuid are collected here and
                    // deleted at the end. Rows updated in this pass are kept.
                    var avai_itstring = GetITSettings(w => ClientServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode) && string.IsNullOrEmpty(w.ServerGuid)).ToList();

                    var CentralServerITSettingList = CentraliTSetting.Select(s => s.BranchCode + "_" + s.KeyCode).ToList();
                    // Incoming entries whose pair has no existing row are new; they are stamped
                    // with serverGuid and inserted. An entry whose pair already exists is never
                    // inserted, so if a pair arrives with 3 entries but has 2 stored rows, the
                    // third entry is dropped.
                    var notavailablelist = ITSetttingList.Where(w => !CentralServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode)).ToList();

                    notavailablelist.ForEach(newITSettingEntry =>
                    {
                        newITSettingEntry.ServerGuid = serverGuid;
                    });


                    var availablelist = CentraliTSetting.Where(w => ClientServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode)).ToList();
                    // For a pair stored as IDs 7 and 9 with incoming entries A and B, row 7 takes
                    // A and row 9 takes B; with only A incoming, ElementAtOrDefault yields null
                    // for row 9, which then keeps its old values.
                    availablelist.ForEach(x =>
                    {
                        // A pair holds one row per IP, so the n-th central row of the pair (by ID)
                        // takes the n-th incoming entry of the pair.
                        var ItSetting_IP = ITSetttingList.Where(f => f.BranchCode == x.BranchCode && f.KeyCode == x.KeyCode).ElementAtOrDefault(availablelist.Where(a => a.BranchCode == x.BranchCode && a.KeyCode == x.KeyCode).OrderBy(o => o.ID).ToList().IndexOf(x));

                        // Every field is copied from the matched entry, including KeyCode,
                        // BranchCode and ServerGuid, so the stored row takes the client's
                        // ServerGuid rather than the serverGuid argument.
                        if (!ItSetting_IP.IsNull())
                        {
                            x.IsStaticIP = ItSetting_IP.IsStaticIP;
                            x.IP = ItSetting_IP.IP;
                            x.Port = ItSetting_IP.Port;
                            x.Subnet = ItSetting_IP.Subnet;
                            x.Gateway = ItSetting_IP.Gateway;
                            x.DNS1 = ItSetting_IP.DNS1;
                            x.DNS2 = ItSetting_IP.DNS2;
                            x.isProxy = ItSetting_IP.isProxy;
                            x.ProxyAddress = ItSetting_IP.ProxyAddress;
                            x.ProxyPort = ItSetting_IP.ProxyPort;
                            x.ProxyUsername = ItSetting_IP.ProxyUsername;
                            x.ProxyPassword = ItSetting_IP.ProxyPassword;
                            x.KeyCode = ItSetting_IP.KeyCode;
                            x.CounterKeyCode = ItSetting_IP.CounterKeyCode;
                            x.CounterReplace = ItSetting_IP.CounterReplace;
                            x.BranchCode = ItSetting_IP.BranchCode;
                            x.BranchName = ItSetting_IP.BranchName;
                            x.ResellerCompanyCode = ItSetting_IP.ResellerCompanyCode;
                            x.Server = ItSetting_IP.Server;
                            x.MTU = ItSetting_IP.MTU;
                            x.ServerGuid = ItSetting_IP.ServerGuid;
                        }
                    });

                    var deletelist = CentraliTSetting.Where(w => !CentralServerITSettingList.Contains(w.BranchCode + "_" + w.KeyCode)).ToList();

                    // The writes run in this order: inserts, bulk update, then deletes, each
                    // committing on its own, so an exception midway leaves the earlier steps
                    // stored and returns -1.
                    CreateITSettingList(notavailablelist);
                    UpdateITSettingList(availablelist);
                    DeleteITSettings(deletelist);
                    // With serverGuid set, every row of the incoming pairs that has no ServerGuid
                    // is deleted, since none of them could match above; with serverGuid empty,
                    // those rows were all matched and updated, so none is deleted.
                    DeleteITSettings(avai_itstring.Where(w => !availablelist.Any(a => a.ID == w.ID)).ToList());
                }
                catch (Exception e)
                {
                    Utility.WriteExceptionLog(e);
                    return -1;
                }
                return 0;
            });
        }
        #endregion
    }
}
