/*
 * Reports health for Magic Mirror branches and lists checksums of the Magic Mirror core files.
 * Both GetHealthCheck overloads take view-model rows from the repository, optionally filtered by
 * company. They pass the rows to the private MMHealthCheck, which keeps one entry per branch,
 * marks missing or stale reports as "Offline" and sets a status rank in ID.
 * GetMagicMirrorHealthCheckDetail returns one branch's rows without deduplication, converting
 * timestamps to seconds. The two core-file methods hash each file in a configured folder with a
 * single shared MD5 instance.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class MMHealthChecksService : IMMHealthChecksService
    {
        private readonly IMMHealthChecksRepository mmHealthCheckRepository;
        private readonly IUnitOfWork unitOfWork;
        public MMHealthChecksService(IMMHealthChecksRepository mmHealthCheckRepository,
                IUnitOfWork unitOfWork)
        {
            this.mmHealthCheckRepository = mmHealthCheckRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// The sort on ID puts rank 1 (not OK or Offline) before rank 2 (OK).
        /// </summary>
        public IEnumerable<MMHealthCheck> GetHealthCheck(string CompanyCode)
        {
            var magicMirrorHealthCheckList = new List<MMHealthCheck>();
            var mmHealthCheckQuery = mmHealthCheckRepository.GetMMHealthCheck(CompanyCode);
            magicMirrorHealthCheckList = MMHealthCheck(mmHealthCheckQuery);
            return magicMirrorHealthCheckList.AsEnumerable().OrderBy(m => m.ID);
        }
       
        public IEnumerable<MMHealthCheck> GetHealthCheck()
        {
            var magicMirrorHealthCheckList = new List<MMHealthCheck>();
            var mmHealthCheckQuery = mmHealthCheckRepository.GetMMHealthCheck();
            magicMirrorHealthCheckList = MMHealthCheck(mmHealthCheckQuery);
            return magicMirrorHealthCheckList.AsEnumerable().OrderBy(m => m.ID);
        }
        public IEnumerable<MMHealthCheck> GetMagicMirrorHealthCheckDetail(string name)
        {
            var magicMirrorHealthCheckList = new List<MMHealthCheck>();
            var magicMirrorHealthCheckQuery = mmHealthCheckRepository.GetMMHealthCheckByBranchName(name);
            long timeStampToday = Utility.ConvertToTimestamp(DateTime.Today);
            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-1));

            foreach (var item in magicMirrorHealthCheckQuery)
            {
                //Convert MilliSecond To Second
                item.Timestamp = item.Timestamp / 1000;

                // item.Timestamp is nullable here, since it is compared with null below. A null
                // value stays null after the division.
                var timestamp = item.Timestamp;


                var mmhc = new MMHealthCheck();
                mmhc.BranchId = item.BranchId;
                mmhc.BranchName = item.BranchName;
                mmhc.CompanyCode = item.CompanyCode;

                // Branches with no report get today's midnight as their timestamp and the
                // "Offline" message.
                if (timestamp != null)
                {

                    mmhc.Timestamp = Convert.ToInt64(item.Timestamp);
                    mmhc.Message = item.Message;
                    magicMirrorHealthCheckList.Add(mmhc);
                }
                else
                {

                    mmhc.Timestamp = timeStampToday;
                    mmhc.Message = "Offline";
                    magicMirrorHealthCheckList.Add(mmhc);
                }
                mmhc = null;
            }
            return magicMirrorHealthCheckList.AsEnumerable();
        }
        public void CreateMMHealthCheck(MMHealthCheck model)
        {
            mmHealthCheckRepository.Add(model);
            SaveMMHealthCheck();
        }
        public void SaveMMHealthCheck()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Turns raw rows into one MMHealthCheck per branch. The first dated row for each BranchId
        /// wins, and later rows for the same branch are skipped. Rows with a null Timestamp skip
        /// the duplicate check and are always added as Offline, so a branch can appear more than
        /// once.
        /// </summary>
        private List<MMHealthCheck> MMHealthCheck(IEnumerable<MMHealthChecks2ViewModel> mmHealthCheckList)
        {
            var newMMHealthCheckList = new List<MMHealthCheck>();
            long timestampToday = Utility.ConvertToTimestamp(DateTime.Today);
            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-1));

            foreach (var item in mmHealthCheckList)
            {
                var timestamp = item.Timestamp;
                var mmhc = new MMHealthCheck();
                mmhc.BranchId = item.BranchId;
                mmhc.BranchName = item.BranchName;
                mmhc.CompanyCode = item.CompanyCode;

                bool exist = false;
                if (timestamp != null)
                {

                    // Linear scan of the results built so far, keyed only on BranchId.
                    foreach (var selectedMMHC in newMMHealthCheckList)
                    {
                        if (selectedMMHC.BranchId == item.BranchId)
                        {
                            exist = true;
                            break;
                        }
                    }

                    if (!exist)
                    {
                        mmhc.Timestamp = Convert.ToInt64(item.Timestamp);
                        mmhc.Message = item.Message;

                        // A report is current if it is at or after yesterday's midnight. Otherwise
                        // it is replaced by an Offline entry stamped with today's midnight, so the
                        // stale time is not kept.
                        if (item.Timestamp >= timestampYesterday)
                        {
                            // A trimmed "OK" ranks 2, and any other message ranks 1.
                            if (item.Message.Trim() == "OK")
                                mmhc.ID = 2;
                            else
                                mmhc.ID = 1;

                            newMMHealthCheckList.Add(mmhc);
                        }
                        else
                        {
                            mmhc.ID = 1;
                            mmhc.Timestamp = timestampToday;
                            mmhc.Message = "Offline";
                            newMMHealthCheckList.Add(mmhc);
                        }
                    }
                }
                else
                {
                    mmhc.ID = 1;
                    mmhc.Timestamp = timestampToday;
                    mmhc.Message = "Offline";
                    newMMHealthCheckList.Add(mmhc);
                }
                mmhc = null;
            }
            return newMMHealthCheckList;
        }

        public MMCoreFiles getV5CoreFiles()
        {
            MMCoreFiles files = new MMCoreFiles();
            files.coreFiles = new List<MMFileDetail>();
            // The setting is expected to end with a path separator. For example, "D:\mm\" becomes
            // "D:\mm\v5\", and GetDirectoryName then gives "D:\mm\v5".
            var inputFilePath = ConfigurationManager.AppSettings["MagicMirrorDllFolder"] + "v5\\";
       
            var directory = Path.GetDirectoryName(inputFilePath);
            DirectoryInfo d = new DirectoryInfo(directory);
            // GetFiles returns only files at the top level of the folder. Subfolders are not
            // hashed.
            FileInfo[] infos = d.GetFiles();

            // One MD5 instance is reused for every file and disposed after the loop.
            using (MD5 md5Hash = MD5.Create())
            {

                foreach (FileInfo f in infos)
                {
                    var fileName = f.Name;
                    string checkSum = GetMd5Hash(md5Hash, f.FullName);
                    MMFileDetail fl = new MMFileDetail();
                    fl.fileName = fileName;
                    fl.checksum = checkSum;
                    files.coreFiles.Add(fl);
                }
            }

            return files;
        }
        public MMCoreFiles getCoreFiles()
        {
            MMCoreFiles files = new MMCoreFiles();
            files.coreFiles = new List<MMFileDetail>();
            var inputFilePath = ConfigurationManager.AppSettings["MagicMirrorDllFolder"];

            // GetDirectoryName drops whatever follows the last separator. With "D:\mm\" this gives
            // "D:\mm", but with "D:\mm" it gives "D:\", so the trailing separator matters.
            var directory = Path.GetDirectoryName(inputFilePath);
            DirectoryInfo d = new DirectoryInfo(directory);
            FileInfo[] infos = d.GetFiles();

            using (MD5 md5Hash = MD5.Create())
            {

                foreach (FileInfo f in infos)
                {
                    var fileName = f.Name;
                    string checkSum = GetMd5Hash(md5Hash, f.FullName);
                    MMFileDetail fl = new MMFileDetail();
                    fl.fileName = fileName;
                    fl.checksum = checkSum;
                    files.coreFiles.Add(fl);
                }
            }

            return files;
        }

        /// <summary>
        /// Streams the file into ComputeHash, so the file is never loaded whole, and returns the
        /// 16-byte digest as 32 lowercase hex characters.
        /// </summary>
        private string GetMd5Hash(MD5 md5Hash, string filename)
        {
            //Get file Hash  
            using (var stream = File.OpenRead(filename))
            {
                byte[] bHash = md5Hash.ComputeHash(stream);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bHash.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, padded with zero. For
                    // example, byte 10 becomes "0a".
                    sb.Append(bHash[i].ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }
}
