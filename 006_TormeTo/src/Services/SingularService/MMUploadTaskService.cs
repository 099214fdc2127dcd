/*
 * Reads, creates, updates and deletes upload tasks for a company code; several tasks can share one
 * Data value at different versions. Most list queries filter in the repository and then keep only
 * the highest-version task for each Data value. The view-model query also hashes each kept task's
 * file and rewrites its path into a download URL. Creation, status changes and deletion commit
 * through SaveMMUploadTask on the shared unit of work.
 */
using System;
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using TormeTo.ViewModel;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class MMUploadTaskService : IMMUploadTaskService
    {
        private readonly IMMUploadTaskRepository mmUploadTaskRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMUploadTaskService(IMMUploadTaskRepository mmModuleRepository, IUnitOfWork unitOfWork)
        {
            this.mmUploadTaskRepository = mmModuleRepository;
            this.unitOfWork = unitOfWork;
        }

        public void SaveMMUploadTask()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Keeps one task for each Data value, the one with the highest Version; on a tie, the task
        /// read first stays. For example, tasks read as (a, 1), (b, 2), (a, 3) give [(b, 2), (a,
        /// 3)], because a replaced task is removed and the newer one is added at the end.
        /// </summary>
        public List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string status)
        {
            List<MMUploadTask> result = new List<MMUploadTask>();
            var tasks = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.Status == status).ToList();
            foreach (var task in tasks)
            {
                var resultTask = result.Find(t => t.Data == task.Data);
                if (resultTask == null)
                {
                    result.Add(task);
                }
                else
                {
                    if (resultTask.Version < task.Version)
                    {
                        result.Remove(resultTask);
                        result.Add(task);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same highest-version-per-Data rule, but to view models from the repository's
        /// own company-code query. A single MD5 instance is reused for every file and disposed once
        /// the loop ends.
        /// </summary>
        public List<MMUploadTaskViewModel> GetMMUploadTaskViewModelByCompanyCode(string companyCode, string status)
        {
            List<MMUploadTaskViewModel> result = new List<MMUploadTaskViewModel>();
            var tasks = mmUploadTaskRepository.GetMMUploadTaskByCompanyCode(companyCode, status);
            using (MD5 md5Hash = MD5.Create())
            {
                foreach (var task in tasks)
                {
                    bool added = false;
                    var resultTask = result.Find(t => t.Data == task.Data);
                    if (resultTask == null)
                    {
                        added = true;
                    }
                    else
                    {
                        if (resultTask.Version < task.Version)
                        {
                            result.Remove(resultTask);
                            added = true;
                        }
                    }
                    if (added)
                    {
                        // Only tasks whose Data names an existing file get a checksum and a
                        // download URL; the other tasks are still returned, with those fields as
                        // the repository supplied them. Backslashes are turned into forward
                        // slashes first, so that the prefix match in the second Replace sees
                        // forward slashes.
                        if (File.Exists(task.Data))
                        {
                            var checksum = GetMd5Hash(md5Hash, task.Data);
                            task.FileChecksum = checksum;
                            task.HttpUrl = task.Data.Replace(@"\", "/").Replace(@"C:/Projects/IxroLin/TormeTo/TormeTo", "//downloads.example");
                        }
                        result.Add(task);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Removes duplicates the same way as the two-argument overload, and also requires
        /// Description to contain the given description text.
        /// </summary>
        public List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string description, string status)
        {
            List<MMUploadTask> result = new List<MMUploadTask>();
            var tasks = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.Status == status && m.Description.Contains(description)).ToList();
            foreach (var task in tasks)
            {
                var resultTask = result.Find(t => t.Data == task.Data);
                if (resultTask == null)
                {
                    result.Add(task);
                }
                else
                {
                    if (resultTask.Version < task.Version)
                    {
                        result.Remove(resultTask);
                        result.Add(task);
                    }
                }
            }
            return result;
        }

        public double GetLatestUploadTaskVersion(string companyCode)
        {
            var tasks = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode);

            // An empty match returns 0 before any ordering, so the FirstOrDefault that follows
            // always has a task to read.
            if (tasks.Count() == 0) return 0;

            var task = tasks.OrderByDescending(o => o.Version).FirstOrDefault();

            return task.Version;
        }

        public List<MMUploadTask> GetLatestUploadTask(string companyCode, string description)
        {
            List<MMUploadTask> result = new List<MMUploadTask>();
            try
            {
                // The highest version is found first, then every matching task at that version is
                // returned, so several tasks can come back. Any exception, such as Max finding no
                // matching rows, makes the method return null instead of an empty list.
                var maxVersion = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.Description.Contains(description)).Max(m => m.Version);
                result = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.Description.Contains(description) && m.Version == maxVersion).ToList();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
            
        }

        public void CreateUploadTask(MMUploadTask task)
        {
            this.mmUploadTaskRepository.Add(task);
            SaveMMUploadTask();
        }

        /// <summary>
        /// Moves each task in oldStatus to newStatus and stages the update, then saves all the
        /// changes in one commit. The commit still runs when no task matches.
        /// </summary>
        public void UpdateTaskStatus(string companyCode, string oldStatus, string newStatus)
        {
            var tasks = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.Status == oldStatus).ToList();
            foreach(var t in tasks)
            {
                t.Status = newStatus;
                this.mmUploadTaskRepository.Update(t);
            }
            SaveMMUploadTask();
        }

        public void DeleteTaskByData(string data, string companyCode)
        {
            // Removes the single task that Get finds for this data and company code. When none is
            // found, the commit still runs.
            var task = this.mmUploadTaskRepository.Get(r => r.Data == data && r.CompanyCode == companyCode);
            if (task != null) this.mmUploadTaskRepository.Delete(task);
            this.SaveMMUploadTask();
        }

        /// <summary>
        /// Removes duplicates the same way again, with an added filter on AppId.
        /// </summary>
        public List<MMUploadTask> GetMMUploadTaskByCompanyCode(string companyCode, string appId, string description, string status)
        {
            List<MMUploadTask> result = new List<MMUploadTask>();
            var tasks = mmUploadTaskRepository.GetMany(m => m.CompanyCode == companyCode && m.AppId == appId && m.Status == status && m.Description.Contains(description)).ToList();
            foreach (var task in tasks)
            {
                var resultTask = result.Find(t => t.Data == task.Data);
                if (resultTask == null)
                {
                    result.Add(task);
                }
                else
                {
                    if (resultTask.Version < task.Version)
                    {
                        result.Remove(resultTask);
                        result.Add(task);
                    }
                }
            }
            return result;
        }

        public MMUploadTask GetMMUploadTaskById(long taskId)
        {
            return mmUploadTaskRepository.Get(t => t.ID == taskId);
        }

        /// <summary>
        /// Hashes the file through a stream instead of reading it whole first. Each hash byte is
        /// written as two lowercase hex digits, so MD5's 16 bytes give a 32-character string.
        /// </summary>
        private string GetMd5Hash(MD5 md5Hash, string filename)
        {
            using (FileStream fs = File.OpenRead(filename))
            {
                byte[] hash = md5Hash.ComputeHash(fs);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

    }
}
